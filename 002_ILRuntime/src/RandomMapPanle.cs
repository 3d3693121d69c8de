/*
 * A UI panel that drives the random map generator. Start hands the panel's config to
 * RandomMapTool.curCf, so later generation and the obstacle overlay read that same object. The
 * create button clears and regenerates the map, and the A key removes a single road. Both then
 * rebuild the road, park and obstacle overlays. The area toggle shows or hides those overlays, and
 * they are rebuilt only while it is on.
 */
using System.IO;
using DG.Tweening;
using Hotfix.Level;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using xy;

public class RandomMapPanle : MonoBehaviour {

    public Hotfix.Level.RandomSceneConfig cf = new Hotfix.Level.RandomSceneConfig();
    public Button btn_create;


    public Toggle toggle_area;
    public DrawRoadRect drawRoadRect;
    public DrawPackRect drawPackRect;
    public DrawObsRect drawObsRect;

    void Start() {

        btn_create.onClick.AddListener(OnclickCreate);
        toggle_area.onValueChanged.AddListener(OnclickAreaToggle);

        Hotfix.Level.RandomMapTool.curCf = cf;

        // This applies the toggle's starting state, because onValueChanged fires only when the
        // value changes.
        OnclickAreaToggle(toggle_area.isOn);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.A)) {
            Hotfix.Level.RandomMapTool.RemoveSingleRoad();
            RefreshRect();
        }
    }


    /// <summary>
    /// The map is cleared before it is generated again, and the overlays are redrawn afterward from
    /// the new data.
    /// </summary>
    void OnclickCreate() {
        Hotfix.Level.RandomMapTool.Clear();
        Hotfix.Level.RandomMapTool.Create();

        RefreshRect();
    }

    void OnclickAreaToggle(bool isVal) {
        if (isVal) {

            if (drawRoadRect != null) {
                drawRoadRect.gameObject.SetActive(true);
            }
            if (drawPackRect != null) {
                drawPackRect.gameObject.SetActive(true);
            }
            if (drawObsRect != null) {
                drawObsRect.gameObject.SetActive(true);
            }
            RefreshRect();

        } else {
            if (drawRoadRect != null) {
                drawRoadRect.gameObject.SetActive(false);
            }
            if (drawPackRect != null) {
                drawPackRect.gameObject.SetActive(false);
            }
            if (drawObsRect != null) {
                drawObsRect.gameObject.SetActive(false);
            }
        }

    }

    void RefreshRect() {
        // While the toggle is off, the overlays keep stale meshes. Turning it on again goes
        // through OnclickAreaToggle, which calls this method to bring them up to date.
        if (!toggle_area.isOn) {
            return;
        }
        if (drawRoadRect != null) {
            drawRoadRect.CreateRect();
        }
        if (drawPackRect != null) {
            drawPackRect.CreateRect();
        }
        if (drawObsRect != null) {
            drawObsRect.CreateRect();
        }
    }


}
