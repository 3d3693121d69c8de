/*
 * Holds click settings that NewButton reads instead of its own fields: sound ids, where 0 or less
 * means none, and event names with parameter strings for interactable and disabled clicks.
 */
using UnityEngine;
using UnityEngine.Serialization;


public class OnclickEvent : MonoBehaviour
{
    //新的点击逻辑
    [FormerlySerializedAs("normalClickAudio")] [SerializeField] public int normalClickAudio;
    [FormerlySerializedAs("disabledClickAudio")] [SerializeField] public int disabledClickAudio;
    [FormerlySerializedAs("eventType")] [SerializeField] public string eventType;
    [FormerlySerializedAs("eventParam")] [SerializeField] public string eventParam;
    
    [FormerlySerializedAs("disabledEventType")] [SerializeField] public string disabledEventType;
    [FormerlySerializedAs("disabledEventParam")] [SerializeField] public string disabledEventParam;
}
