using UnityEngine;

namespace Hotfix.Level
{
    /// <summary>What a random-map cell holds, on its ground layer and as its resource.</summary>
    public enum GridType
    {
        None,
        Road,
        Fence,
        Park,
        Decoration,
        Build,
        Wall,
    }

    /// <summary>One cell of RandomMapTool's grid.</summary>
    public class Grid
    {
        public GridType ground;
        public GridType res;
        public bool obstacle;
    }

    /// <summary>A rectangle of grid cells from start to end, both inclusive.</summary>
    public struct Rect
    {
        public Vector2 start;
        public Vector2 end;
    }
}
