/*
 * One straight road segment on a grid, with inclusive start and end cells, a width and a
 * direction.
 */
using UnityEngine;

namespace Hotfix.Level
{
    public struct Road
    {
        public Vector2 start;
        public Vector2 end;
        public int size;
        public int dir;

        public bool IsRoad()
        {
            // A segment whose start equals its end counts as no road, so a default Road returns
            // false.
            return start != end;
        }

        public int Length
        {
            get
            {
                // dir 1 measures along x and any other value along y, counting both ends; e.g.
                // start (2,0), end (5,0), dir 1 gives 4.
                if (dir == 1)
                {
                    return (int)(end.x - start.x + 1);
                }

                return (int)(end.y - start.y + 1);
            }
        }
    }

}
