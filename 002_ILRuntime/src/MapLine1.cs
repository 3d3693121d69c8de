/*
 * Scrolls the texture of the RawImage's default material sideways every frame. Awake sets the
 * material up and calls SetLine, which turns scrolling on, so movement starts as soon as the
 * component wakes.
 */
using UnityEngine;

public class MapLine1 : MonoBehaviour {
    private Material material;

    private bool isMove;
    private Vector2 moveDir;

    private Vector2 resetOffset;

    public Material sourceMaterial;  

    // Use this for initialization
    void Awake() {
        isMove = false;
        moveDir = new Vector2(-0.01f, 0);
        resetOffset = new Vector2(0, 100);

        material = GetComponent<UnityEngine.UI.RawImage>().defaultMaterial;
        SetLine(Vector3.zero, new Vector3(0, 0, 100));  
    }

    void Update() {
        if (isMove) {
            // The offset moves by -0.01 on x per frame, so the scroll speed depends on frame rate.
            material.mainTextureOffset += moveDir;
        }
    }

    public void SetLine(Vector3 startPos, Vector3 endPos) {
        // The texture repeats 20 times across x, matching the 20x x-scale set on the transform
        // below.
        material.mainTextureScale = new Vector2(20, 1);
        transform.localScale = new Vector3(20, 1, 1);
        isMove = true;
    }

    private Vector3 startPos = Vector3.one;
    private Vector3 endPos = Vector3.one;
    private Vector3 rotation = Vector3.zero;
}
