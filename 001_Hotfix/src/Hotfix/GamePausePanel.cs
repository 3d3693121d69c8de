/*
 * A pause menu that lists items picked up in the current battle and offers resume or end.
 * PlayerInputManager.getItems is read as flat pairs of id and count. RefreshItme reuses existing
 * children of ItemContent, clones the first child when more rows are needed, and hides any
 * leftover rows. Init keeps that first child as the template, so ItemContent must contain at least
 * one child before Init runs.
 */
using Hotfix.Battle;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GamePausePanel : Frame, IReferenceCollector
    {
        public Transform ItemContent;
        GameObject itemPrefab;
        #region IReferenceCollector
        public ReferenceCollector Rc { get; set; }


        public Button btn_go;
        public Button btn_end;
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            ItemContent = Rc.Get<GameObject>( "ItemContent" ).transform;
            btn_go = Rc.Get<GameObject>("btn_go").GetComponent<Button>();
            btn_end = Rc.Get<GameObject>("btn_end").GetComponent<Button>();
        }

        public void ClearData()
        {
            ItemContent = null;
            if (btn_go != null)
                btn_go.onClick.RemoveAllListeners();

            btn_go = null;
            if (btn_end != null)
                btn_end.onClick.RemoveAllListeners();

            btn_end = null;
        }
        #endregion

        public override void Init(  )
        {
            base.Init(  );
            // The template is also the first visible row and is filled with data like any other
            // row.
            itemPrefab = ItemContent.GetChild( 0 ).gameObject;
            btn_go.onClick.AddListener( OnclickGo );
            btn_end.onClick.AddListener( OnclickEnd );
        }

        public override void Show(object[] arg)
        {
            base.Show( arg );
            RefreshItme(  );
        }
        void RefreshItme()
        {
            int index = 0;
            Transform tf = null;
            // i steps over odd indices, so getItems[i-1] is the id and getItems[i] is the count.
            // For example, [10, 3, 20, 1] gives two rows. In an odd-length list, the last value is
            // ignored.
            for (int i = 1; i < PlayerInputManager.getItems.Count; i+=2)
            {
                if (index < ItemContent.childCount)
                {
                    tf = ItemContent.GetChild(index);
                }else
                {
                    tf = Object.Instantiate(itemPrefab, ItemContent).transform;
                }
                tf.gameObject.SetActive( true );
                tf.Find( "sp_icon" ).GetComponent<Image>().sprite = Helper.GetIcon( PlayerInputManager.getItems[i - 1] );
                tf.Find( "txt_count" ).GetComponent<Text>().text = PlayerInputManager.getItems[i].ToString(  );
                index++;
            }
            // Hides rows left over from an earlier, longer list; children are never destroyed, so
            // later calls can reuse them.
            for (; index < ItemContent.childCount; index++)
            {
                ItemContent.GetChild( index ).gameObject.SetActive( false );
            }
        }

        void OnclickGo()
        {
            // Both buttons close the panel first and then hand control back to BattleManager.
            Close();
            BattleManager.Instance.ResumeGame();
        }

        void OnclickEnd()
        {
            Close();
            BattleManager.Instance.End();
        }
    }
}
