using UnityEngine;

namespace Hotfix.Battle
{
    /// <summary>
    /// 任务场景上的标记物体
    /// </summary>
    public class MarkEntity : Entity
    {
    }
}
