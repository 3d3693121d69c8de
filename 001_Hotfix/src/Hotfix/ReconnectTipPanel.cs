using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    /// <summary>
    /// 断线重连提示面板
    /// </summary>
    public class ReconnectTipPanel : Frame
    {
    }
}
