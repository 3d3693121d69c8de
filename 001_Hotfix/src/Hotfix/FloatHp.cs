/*
 * A pooled floating number for damage or healing. Refresh sets the text and shows the icon only
 * for head shots. It plays the animator state named for the damage type, waits for the length of
 * the matching clip, then hands itself back to its FloatHpManager pool. GetClipLength finds that
 * length by searching the controller's clips by name.
 */
using DG.Tweening;
using Hotfix.Battle;
using Hotfix.Config;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class FloatHp : ItemElem, IReferenceCollector
    {
        /// <summary>
        /// Maps damage types to animator state and clip names. Head shots reuse the crit animation
        /// and add the icon. A type missing from this table makes the dictionary lookup in Refresh
        /// throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<Battle.DamageType, string> dic = new Dictionary<Battle.DamageType, string>
        {
            [DamageType.CommonDamage] = "CommonDamage",
            [DamageType.CritDamage] = "CritDamage",
            [DamageType.HeadShotDamage] = "CritDamage",
            [DamageType.CommonCure] = "CommonCure",
        };
        #region IReferenceCollector

        public ReferenceCollector Rc { get; set; }
        public Animator animator;
        public Text txt_hp;
        public Image sp_icon;
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            animator = Rc.Get<GameObject>("animator").GetComponent<Animator>();
            txt_hp = Rc.Get<GameObject>("txt_hp").GetComponent<Text>();
            sp_icon = Rc.Get<GameObject>("sp_icon").GetComponent<Image>();
        }

        public void ClearData()
        {
            animator = null;
            txt_hp = null;
            sp_icon = null;
        }

        public override void Clear()
        {
            base.Clear();

        }

        /// <summary>
        /// Being async void, callers cannot await it; the pool reset runs on its own after the
        /// delay. The delay is the clip length in seconds times 1000, so a 0.8 s clip waits 800 ms.
        /// A length of 0 returns the element to the pool at once.
        /// </summary>
        public async void Refresh(int val, DamageType damageType)
        {
            txt_hp.text = val.ToString();
            if (damageType == DamageType.HeadShotDamage)
            {
                // Checking activeSelf first skips SetActive when the icon is already in the wanted
                // state.
                if (!sp_icon.gameObject.activeSelf)
                {
                    sp_icon.gameObject.SetActive(true);
                }
            }
            else if (sp_icon.gameObject.activeSelf)
            {
                sp_icon.gameObject.SetActive(false);
            }
            animator.Play(dic[damageType]);
           await Task.Delay((int)( GetClipLength( animator, dic[damageType] ) * 1000 ));
            // An element with no pool stays where it is after the animation ends.
            if (itemPool!=null)
            {
                ((FloatHpManager)itemPool).Reset(this);
            }
        }

        /// <summary>
        /// Returns the length of the first clip whose name matches exactly. It returns 0 when the
        /// animator, controller, name or clip array is missing, or when no clip matches. Only clip
        /// names are compared, so a state whose clip has a different name yields 0.
        /// </summary>
        public static  float GetClipLength(Animator animator, string clipName)
        {

            if (null == animator || string.IsNullOrEmpty(clipName) || null == animator.runtimeAnimatorController)
            {

                return 0;

            }

            var clips = animator.runtimeAnimatorController.animationClips;

            if (null == clips || 0 == clips.Length)
            {

                return 0;

            }

            AnimationClip clip;

            var clipCount = clips.Length;

            for (int i = 0; i < clipCount; ++i)
            {

                clip = clips[i];

                // Skips null entries in the clip array.
                if (null == clip)
                {

                    continue;

                }

                if (clip.name == clipName)
                {

                    return clip.length;

                }

            }

            return 0f;

        }
        #endregion
    }
}
