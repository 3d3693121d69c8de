/*
 * Extends Button so a click also raises a named game event and plays a sound, with separate
 * settings for the interactable and non-interactable states. If an OnclickEvent component sits on
 * the same object, its values are used and this button's own fields are ignored; otherwise the
 * serialized fields here apply. Events go to Begin.Instance.onclickEven_actiont when it exists and
 * are only logged otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class NewButton : Button
{
    private OnclickEvent clickEvent; //得到点击后的响应
    [Header("可点击声音(填名称)")] [SerializeField] private string normalClickAudio;
    [Header("无法点击声音(填名称)")] [SerializeField] private string disabledClickAudio;
    [Header("可点击事件")] [SerializeField] private string eventType;
    [Header("事件参数，以竖线分割")] [SerializeField] private string eventParam;
    [Header("无法点击事件")] [SerializeField] private string disabledEventType;
    [Header("无法点击事件参数，以竖线分割")] [SerializeField] private string disabledEventParam;
    protected override void Awake()
    {
        base.Awake();

        // Looked up once, so an OnclickEvent added after Awake is not seen.
        clickEvent = GetComponent<OnclickEvent>();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Base handling runs first, so onClick listeners fire before the event and sound below.
        base.OnPointerClick(eventData); //调用父类的方法，执行按钮的点击。

        //使用的新方法
        if (clickEvent != null)
        {
            // Non-interactable buttons still reach this point, which is what lets the disabled
            // event and sound play.
            if (interactable)
            {
                if (!string.IsNullOrEmpty(clickEvent.eventType))
                {
                    if (Begin.Instance != null && Begin.Instance.onclickEven_actiont != null)
                    {
                        // The parameter string is passed as a single string and is not split here.
                        Begin.Instance.onclickEven_actiont(clickEvent.eventType, clickEvent.eventParam);
                    }
                    else
                    {
                        Debug.Log(clickEvent.eventType + " " + clickEvent.eventParam);
                    }
                }

                // Component sounds are numeric ids, and 0 or less means no sound.
                if (clickEvent.normalClickAudio > 0)
                {
                    Singleton<SoundManager>.Instance.soundController.Play(clickEvent.normalClickAudio);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(clickEvent.disabledEventType))
                {
                    if (Begin.Instance != null && Begin.Instance.onclickEven_actiont != null)
                    {
                        Begin.Instance.onclickEven_actiont(clickEvent.disabledEventType, clickEvent.disabledEventParam);
                    }
                    else
                    {
                        Debug.Log(clickEvent.disabledEventType + " " + clickEvent.disabledEventParam);
                    }
                }

                if (clickEvent.disabledClickAudio > 0)
                {
                    Singleton<SoundManager>.Instance.soundController.Play(clickEvent.disabledClickAudio);
                }
            }
        }
        else
        {
            // Same interactable split as above, using this button's own serialized fields.
            if (interactable)
            {
                if (!string.IsNullOrEmpty(eventType))
                {
                    if (Begin.Instance != null && Begin.Instance.onclickEven_actiont != null)
                    {
                        Begin.Instance.onclickEven_actiont(eventType, eventParam);
                    }
                    else
                    {
                        Debug.Log(eventType + " " + eventParam);
                    }
                }

                // Here sounds are given by name, and an empty name means no sound.
                if (!string.IsNullOrEmpty(normalClickAudio))
                {
                    Singleton<SoundManager>.Instance.soundController.Play(normalClickAudio);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(disabledEventType))
                {
                    if (Begin.Instance != null && Begin.Instance.onclickEven_actiont != null)
                    {
                        Begin.Instance.onclickEven_actiont(disabledEventType, disabledEventParam);
                    }
                    else
                    {
                        Debug.Log(disabledEventType + " " + disabledEventParam);
                    }
                }

                if (!string.IsNullOrEmpty(disabledClickAudio))
                {
                    Singleton<SoundManager>.Instance.soundController.Play(disabledClickAudio);
                }
            }
        }
    }
}
