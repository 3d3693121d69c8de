/*
 * Item tooltip frame. Init seeds the text and line pools with the template objects txtObj and
 * lineObj, and hooks up the three buttons. Show expects an item config id in arg[0] and an anchor
 * RectTransform in arg[1]. It first fills the tooltip through RefreshContent, which hands out
 * pooled texts and lines through two cursors and hides any left over. Then RefreshPos measures the
 * finished layout and places the tooltip beside the anchor, moving it left or up to keep it inside
 * the screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class ObjTipPanel :Frame, IReferenceCollector
    {
        public ContentSizeFitter contentSizeFitter;
        public VerticalLayoutGroup verticalLayoutGroup;
        public RectTransform Tips;
        public GameObject txtObj;
        public GameObject lineObj;
        public GameObject btns;
        public NewButton btn_sell;
        public NewButton btn_use;
        public NewButton btn_equip;

        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.contentSizeFitter = this.Rc.Get<GameObject>("contentSizeFitter").GetComponent<ContentSizeFitter>();
            this.verticalLayoutGroup = this.Rc.Get<GameObject>("verticalLayoutGroup").GetComponent<VerticalLayoutGroup>();
            this.Tips = this.Rc.Get<GameObject>("Tips").transform as RectTransform;
            this.txtObj = this.Rc.Get<GameObject>("txtObj");
            this.lineObj = this.Rc.Get<GameObject>("lineObj");
            this.btns = this.Rc.Get<GameObject>("btns");
            this.btn_sell = this.Rc.Get<GameObject>("btn_sell").GetComponent<NewButton>();
            this.btn_use = this.Rc.Get<GameObject>("btn_use").GetComponent<NewButton>();
            this.btn_equip = this.Rc.Get<GameObject>("btn_equip").GetComponent<NewButton>();
        }
        public void ClearData()
        {
            this.contentSizeFitter = null;
            this.verticalLayoutGroup = null;
            this.Tips = null;
            this.txtObj = null;
            this.lineObj = null;
            this.btns = null;
            if(btn_sell!=null)
            {
                this.btn_sell.onClick.RemoveAllListeners();
            }
            this.btn_sell = null;
            if(btn_use!=null)
            {
                this.btn_use.onClick.RemoveAllListeners();
            }
            this.btn_use = null;
            if(btn_equip != null)
            {
                this.btn_equip.onClick.RemoveAllListeners();
            }
            this.btn_equip = null;
        }

        /// <summary>
        /// Pools of reusable rows. Entry 0 of each pool is the template object itself, and clones
        /// are appended as they are needed.
        /// </summary>
        List<Text> txts = new List<Text>();
        List<GameObject> lines = new List<GameObject>();

        public override void Init()
        {
            base.Init();
            this.txts.Add(this.txtObj.GetComponent<Text>());
            this.lines.Add(this.lineObj);
            this.btn_sell.onClick.AddListener(OnclickSell);
            this.btn_use.onClick.AddListener(OnclickUse);
            this.btn_equip.onClick.AddListener(OnclickEquip);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            // arg[0] must be a boxed int, or the unboxing throws. If arg[1] is not a
            // RectTransform, the as cast gives null.
            this.cid = (int)arg[0];
            var parent = arg[1] as RectTransform;
            // The content must be filled first, because RefreshPos measures the size of Tips.
            RefreshContent();
            RefreshPos(parent);
            
        }

        void RefreshPos(RectTransform parent)
        {
            // The layout is rebuilt immediately so that Tips.rect reflects the texts set this
            // frame and not the previous layout.
            LayoutRebuilder.ForceRebuildLayoutImmediate(Tips);
            verticalLayoutGroup.CalculateLayoutInputVertical();
            contentSizeFitter.SetLayoutVertical();

            //计算坐标
            var canvas = GetCanvas();
            var sceneRect = UIManager.Instance.SceneRect(canvas);
            // The target spot is 20 units right of the anchor's right edge and half its height up.
            // The panel is briefly parented to the anchor so this offset is applied in the
            // anchor's space. Reparenting to the canvas keeps the world position, so localPosition
            // can then be compared with the scene rect.
            float x = parent.rect.width + 20;
            float y = parent.rect.height/2;
            panel.transform.SetParent(parent);
            var rt = panel.transform as RectTransform;
            rt.anchoredPosition3D = new Vector3(x, y, 0);
            panel.transform.SetParent(canvas.transform);
            // If the right edge would pass the scene width, the tooltip moves to the anchor's left
            // side. For example, an anchoredPosition x of 900, an offset x of 120 and a Tips width
            // of 300 give 900 - 120 - 300 - 20 = 460.
            if (panel.transform.localPosition.x + Tips.rect.width > sceneRect.width)
            {
                x = rt.anchoredPosition3D.x - x - Tips.rect.width-20;
            }
            else
            {
                x = rt.anchoredPosition3D.x;
            }

            // If the bottom edge would drop below 0, the tooltip is raised by the shortfall. For
            // example, a local y of 50 and a Tips height of 200 move it up by 150.
            if(panel.transform.localPosition.y - Tips.rect.height < 0)
            {
                y = rt.anchoredPosition3D.y + Tips.rect.height - panel.transform.localPosition.y;
            }else
            {
                y = rt.anchoredPosition3D.y;
            }
            rt.anchoredPosition3D = new Vector3(x, y,0);
            // Finally the tooltip is parented under the owning frame's panel, keeping the world
            // position just computed.
            panel.transform.SetParent(parentFrame.panel.transform);
        }
        /// <summary>
        /// The config id of the item being shown.
        /// </summary>
        int cid;
        /// <summary>
        /// These cursors count how many pooled texts and lines the current content has used.
        /// </summary>
        int txt_index;
        int line_index;

        /// <summary>
        /// GetText and GetLine move each object to the last sibling, so the order of the calls is
        /// the display order: name, type, description, a separator line, then price.
        /// </summary>
        void RefreshContent()
        {
            txt_index = 0;
            line_index = 0;
            var type = Helper.GetItemType(cid);
            var itemconfig = ConfigManager.Instance.Get<ItemConfig>(cid);
            //物品名称
            GetText().text = Helper.GetItemName(itemconfig);
            //类型
            GetText().text = type.ToString();
            //物品描述
            GetText().text = Helper.GetItemDes(itemconfig.Id);
            GetLine();
            //售价
            GetText().text = "售价 "+itemconfig.gold.ToString();
            if(!btns.activeSelf)
            {
                btns.SetActive(true);
            }
            btn_use.gameObject.SetActive(false);
            btn_sell.gameObject.SetActive(true);
            btn_equip.gameObject.SetActive(false);
            // The button row is moved last so it always sits below every text and line.
            btns.transform.SetAsLastSibling();
            // Texts from the cursor onward are hidden, stopping at the first one that is already
            // hidden. This relies on the active texts forming an unbroken run from the start of
            // the pool, which GetText maintains.
            while(txt_index< (txts.Count))
            {
                if(!txts[txt_index].gameObject.activeSelf)
                {
                    break;
                }
                txts[txt_index].gameObject.SetActive(false);
                txt_index++;
            }
            // Every unused line is checked and hidden, with no early stop.
            while (line_index < lines.Count)
            {
                if (lines[line_index].activeSelf)
                {
                    lines[line_index].SetActive(false);
                }
                line_index++;
            }
            
        }
        

        /// <summary>
        /// Reuses the pooled text at the cursor, or clones the template under Tips and adds the
        /// clone to the pool. The cursor advances either way, and the text is activated and moved
        /// to the end.
        /// </summary>
        Text GetText()
        {
            Text text = null;
            if(txt_index < txts.Count)
            {
                text = txts[txt_index];
            }
            else
            {
                text = UnityEngine.Object.Instantiate(txtObj,Tips).GetComponent<Text>();
                txts.Add(text);
            }
            txt_index++;
            text.gameObject.SetActive(true);
            text.transform.SetAsLastSibling();
            return text;
        }

        GameObject GetLine()
        {
            GameObject line = null;
            if (line_index < lines.Count)
            {
                line = lines[line_index];
            }
            else
            {
                line = UnityEngine.Object.Instantiate(lineObj, Tips);
                lines.Add(line);
            }
            line_index++;
            line.SetActive(true);
            line.transform.SetAsLastSibling();
            return line;
        }

        
        void OnclickSell()
        {
            
        }

        void OnclickUse()
        {

        }

        void OnclickEquip()
        {

        }
    }
}
