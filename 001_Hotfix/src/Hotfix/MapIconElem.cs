/*
 * Shows one map object as an icon with one of four layouts: the player's own city, a capital, an
 * ordinary NPC city, or any other object. InitData fills the widget fields from the prefab's
 * ReferenceCollector, and it must run before Init, because Init adds a listener to each button
 * field. All four buttons share OnClick, which hands this element to the owning
 * MapIconElemManager's ac1 callback. Refresh binds a MapElemInfo and switches the layouts on or
 * off. ClearData removes the listeners and drops the references, and Clear forgets the bound map
 * data.
 */
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class MapIconElem : ItemElem, IReferenceCollector
    {
        public Image self_icon;
        public Image other_icon;
        public Image sp_city;
        public Image sp_maincity;
        public Button btn_self;
        public Button btn_other;
        public Button btn_city;
        public Button btn_maincity;
        public Text txt_cityname;
        public Text txt_mainname;
        public GameObject self;
        public GameObject common;
        public GameObject commoncity;
        public GameObject maincity;
        public Text txt_citycoord;
        public Text txt_maincoord;
        /// <summary>
        /// The map data last passed to Refresh. OnClick receivers can read it to tell which object
        /// was clicked, and Clear sets it back to null.
        /// </summary>
        public Data.MapElemInfo elem;
        
        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Each key must match a name registered in this prefab's ReferenceCollector.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.self_icon = this.Rc.Get<GameObject>("self_icon").GetComponent<Image>();
            this.other_icon = this.Rc.Get<GameObject>("other_icon").GetComponent<Image>();
            this.sp_city = this.Rc.Get<GameObject>("sp_city").GetComponent<Image>();
            this.sp_maincity = this.Rc.Get<GameObject>("sp_maincity").GetComponent<Image>();
            this.btn_self = this.Rc.Get<GameObject>("btn_self").GetComponent<Button>();
            this.btn_other = this.Rc.Get<GameObject>("btn_other").GetComponent<Button>();
            this.btn_city = this.Rc.Get<GameObject>("btn_city").GetComponent<Button>();
            this.btn_maincity = this.Rc.Get<GameObject>("btn_maincity").GetComponent<Button>();
            this.txt_cityname = this.Rc.Get<GameObject>("txt_cityname").GetComponent<Text>();
            this.txt_mainname = this.Rc.Get<GameObject>("txt_mainname").GetComponent<Text>();
            this.self = this.Rc.Get<GameObject>("self");
            this.common = this.Rc.Get<GameObject>("common");
            this.commoncity = this.Rc.Get<GameObject>("commoncity");
            this.maincity = this.Rc.Get<GameObject>("maincity");
            this.txt_citycoord = this.Rc.Get<GameObject>("txt_citycoord").GetComponent<Text>();
            this.txt_maincoord = this.Rc.Get<GameObject>("txt_maincoord").GetComponent<Text>();
            
        }

        /// <summary>
        /// Listeners are removed before the references are dropped, so the button objects stop
        /// calling OnClick on this element. The null checks let this run even when InitData never
        /// ran.
        /// </summary>
        public void ClearData()
        {
            this.self_icon = null;
            this.other_icon = null;
            this.sp_city = null;
            this.sp_maincity = null;
            if(btn_self != null)
            {
                this.btn_self.onClick.RemoveAllListeners();
            }
            this.btn_self = null;
            if(btn_other != null)
            {
                this.btn_other.onClick.RemoveAllListeners();
            }
            this.btn_other = null;
            if(btn_city != null)
            {
                this.btn_city.onClick.RemoveAllListeners();
            }
            this.btn_city = null;
            if(btn_maincity != null)
            {
                this.btn_maincity.onClick.RemoveAllListeners();
            }
            this.btn_maincity = null;
            this.txt_cityname = null;
            this.txt_mainname = null;
            this.self = null;
            this.common = null;
            this.commoncity = null;
            this.maincity = null;
            this.txt_citycoord = null;
            this.txt_maincoord = null;
            
        }
        
        /// <summary>
        /// All four buttons call the same OnClick, so a receiver can't tell which button was
        /// pressed. Calling Init twice on one instance adds each listener twice, and OnClick then
        /// fires twice per press.
        /// </summary>
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            this.btn_city.onClick.AddListener(OnClick);
            this.btn_maincity.onClick.AddListener(OnClick);
            this.btn_other.onClick.AddListener(OnClick);
            this.btn_self.onClick.AddListener(OnClick);
        }

        public override void Clear()
        {
            base.Clear();
            elem = null;
        }

        void OnClick()
        {
            // itemPool is typed as object. Any non-null pool that is not a MapIconElemManager
            // makes this cast throw InvalidCastException.
            if(itemPool!=null&&((MapIconElemManager)itemPool).ac1 != null)
            {
                ((MapIconElemManager)itemPool).ac1(this);
            }
            
        }

        /// <summary>
        /// index takes the map object's Uid, which ties this element to that object. isCoord is
        /// only read for NPC cities, where it chooses the coordinate label over the name label.
        /// </summary>
        public void Refresh(Data.MapElemInfo elem,bool isCoord)
        {
            index = elem.Uid;
            this.elem = elem;
            // The player's own city shows only the self group, with a fixed map icon sprite.
            if(elem.ObjType == Data.FieldObjType.FieldCity)
            {
                // Each SetActive call is guarded by activeSelf, so a group is only toggled when
                // its state actually changes. The same pattern repeats below.
                if (!this.self.activeSelf)
                {
                    this.self.SetActive(true);
                }
                if (this.common.activeSelf)
                {
                    this.common.SetActive(false);
                }
                if (this.commoncity.activeSelf)
                {
                    this.commoncity.SetActive(false);
                }
                if (this.maincity.activeSelf)
                {
                    this.maincity.SetActive(false);
                }
                this.self_icon.sprite = Helper.GetMapElemIcon(1002);
            }
            else if(elem.ObjType == Data.FieldObjType.FieldNpcCity)
            {
                if (this.self.activeSelf)
                {
                    this.self.SetActive(false);
                }
                if (this.common.activeSelf)
                {
                    this.common.SetActive(false);
                }
                // One particular config id selects the maincity layout, and every other NPC city
                // uses the commoncity layout.
                var cityconfig = ConfigManager.Instance.Get<NpcCityConfig>(elem.Cfid);
                
                if(cityconfig.Id == 111401)
                {
                    if (this.commoncity.activeSelf)
                    {
                        this.commoncity.SetActive(false);
                    }
                    if (!this.maincity.activeSelf)
                    {
                        this.maincity.SetActive(true);
                    }
                    this.sp_maincity.sprite = Helper.GetIcon(cityconfig.Id);
                    if (isCoord)
                    {
                        // The name and coordinate labels are shown or hidden through their parent
                        // objects, so whatever surrounds each Text hides with it.
                        if (this.txt_mainname.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_mainname.transform.parent.gameObject.SetActive(false);
                        }
                        if (!this.txt_maincoord.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_maincoord.transform.parent.gameObject.SetActive(true);
                        }
                        // The world Posx/Posz are turned into a position and then into display
                        // coordinates. A result of (12, 34) is shown as "(12,34)".
                        var xz = Helper.CalculateCoord(MathHelper.ToPos_XZ(elem.Posx, elem.Posz));
                        this.txt_maincoord.text = string.Format("({0},{1})", xz.x, xz.y);
                    }
                    else
                    {
                        if (!this.txt_mainname.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_mainname.transform.parent.gameObject.SetActive(true);
                        }
                        if (this.txt_maincoord.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_maincoord.transform.parent.gameObject.SetActive(false);
                        }
                        this.txt_mainname.text = Helper.GetItemName(cityconfig.Id);
                    }

                }
                else
                {
                    if (!this.commoncity.activeSelf)
                    {
                        this.commoncity.SetActive(true);
                    }
                    if (this.maincity.activeSelf)
                    {
                        this.maincity.SetActive(false);
                    }
                    this.sp_city.sprite = Helper.GetIcon(cityconfig.Id);
                    if (isCoord)
                    {
                        if (this.txt_cityname.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_cityname.transform.parent.gameObject.SetActive(false);
                        }
                        if (!this.txt_citycoord.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_citycoord.transform.parent.gameObject.SetActive(true);
                        }
                        var xz = Helper.CalculateCoord(MathHelper.ToPos_XZ(elem.Posx, elem.Posz));
                        this.txt_citycoord.text = string.Format("({0},{1})", xz.x, xz.y);
                    }
                    else
                    {
                        if (!this.txt_cityname.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_cityname.transform.parent.gameObject.SetActive(true);
                        }
                        if (this.txt_citycoord.transform.parent.gameObject.activeSelf)
                        {
                            this.txt_citycoord.transform.parent.gameObject.SetActive(false);
                        }
                        this.txt_cityname.text = Helper.GetItemName(cityconfig.Id);
                    }
                }
            }
            else
            {
                // Any other type shows both the self group and the common group.
                if(!this.self.activeSelf)
                {
                    this.self.SetActive(true);
                }
                if (!this.common.activeSelf)
                {
                    this.common.SetActive(true);
                }
                if (this.commoncity.activeSelf)
                {
                    this.commoncity.SetActive(false);
                }
                if (this.maincity.activeSelf)
                {
                    this.maincity.SetActive(false);
                }
                if(elem.ObjType == Data.FieldObjType.PaoShangCity)
                {
                    this.self_icon.sprite = Helper.GetMapElemIcon(1003);
                }
                else
                {
                    // Clearing the sprite keeps an icon left over from an earlier Refresh from
                    // showing when this element is reused for a different type.
                    this.self_icon.sprite = null;
                }
            }
        }
    }
}
