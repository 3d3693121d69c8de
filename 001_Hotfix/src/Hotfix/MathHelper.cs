/*
 * Geometry helpers for gameplay code: signed and unsigned angles between 2D directions, sector hit
 * tests, rotations of offsets, float comparisons with a fixed tolerance, conversion between world
 * positions and ground, area and grid cell coordinates, and 2D segment intersection tests. All
 * methods are stateless statics. Some build on others: ToOffsetPos uses VectorToAngle and
 * RotatePos, and LineIntersectLine combines QuickReject with Straddle. The cell conversions share
 * ConstDefine's scene offsets, so each position-to-cell function and its cell-to-position
 * counterpart work over the same grid.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Hotfix.Battle;

namespace Hotfix
{
    public static class MathHelper
    {
        #region 角度计算
        public static float Vector2Angle(Vector2 from, Vector2 to)
        {
            // The z of the cross product is positive when to lies counterclockwise from from; the
            // unsigned angle is then negated, so counterclockwise turns give negative results
            // within -180..180.
            Vector3 angleByCross = Vector3.Cross(from, to);
            float unsignAngle = Vector2.Angle(from, to);
            return angleByCross.z > 0 ? -unsignAngle : unsignAngle;
        }
        /// <summary>
        /// 获取从from_到to_的夹角（0——360度）
        /// </summary>
        public static float Vector3Angle(Vector3 from_, Vector3 to_)
        {
            // Same cross-product test as Vector2Angle, but counterclockwise turns keep
            // Vector3.Angle and all others become 360 minus it, giving 0..360; only the cross's z
            // is checked, so this is meant for vectors in the xy plane.
            Vector3 angleByCross = Vector3.Cross(from_, to_);
            return angleByCross.z > 0 ? Vector3.Angle(from_, to_) : 360 - Vector3.Angle(from_, to_);
        }

        public static float VectorToAngle(Vector2 from , Vector2 to)
        {
            // Each vector gets a signed angle from +x: Vector2.Angle gives 0..180 and vectors
            // below the x axis are negated. The difference is not wrapped, so it can span
            // -360..360; e.g. from=(0,1), to=(1,0) gives 90 - 0 = 90.
            float angle1 = Vector2.Angle(Vector2.right , from);
            float angle2 = Vector2.Angle(Vector2.right, to);
            if (from.y < 0)
                angle1 = -angle1;
            if (to.y < 0)
                angle2 = -angle2;
            return angle1 - angle2;
        }

        public static bool PointInFanShape(Vector2 direction, float range, float fanShapeAngle, Vector2 orientation)
        {
            // direction is the offset from the sector's apex to the tested point; squared lengths
            // avoid a square root, and a point exactly at range still passes.
            if (direction.sqrMagnitude > Math.Pow(range, 2)) //距离大于半径则不在扇形范围内
            {
                return false;
            }
            fanShapeAngle = fanShapeAngle % 360;
            double radius = Math.Sqrt(Math.Pow(direction.x, 2) + Math.Pow(direction.y, 2));
            double agr_oir = Math.Sqrt(Math.Pow((double)orientation.x, 2) + Math.Pow((double)orientation.y, 2));
            // Acos of the normalized dot product is the unsigned angle in radians between
            // orientation and the point, so the sector is symmetric about orientation.
            double temp = Math.Acos(Vector2.Dot(orientation, direction) / (radius * agr_oir));
            // The angle is converted to degrees and compared with half the width; e.g. a 90-degree
            // sector accepts a point 30 degrees off orientation (30 <= 45) and rejects one at 50.
            return temp / (3.1415926f * 2 / 360) <= fanShapeAngle / 2;
        }
        //方向偏移（角度以Y正轴为起点）
        public static Vector2 Deflection(Vector2 casterOri, float angle)
        {
            // Rotation is about the z axis, so a positive angle turns casterOri counterclockwise
            // in the xy plane, e.g. 90 degrees maps (0,1) to (-1,0).
            return Quaternion.AngleAxis(angle, Vector3.forward) * casterOri;
        }
        public static Vector3 RotateDir(Vector3 dir, Vector3 axis, float angle)
        {
            Vector3 rotateDir = Quaternion.AngleAxis(angle, axis) * dir;
            return rotateDir;
        }

        #endregion

        #region 判断

        /// <summary>
        /// 方向坐标专修为偏移能力判断坐标
        /// </summary>
        /// <param name="cur">方向坐标</param>
        /// <param name="dir">方向</param>
        /// <param name="offset">能力偏移坐标[0]:前，[1]X轴上下,[2]:右</param>
        public static Vector3 ToOffsetPos(Vector3 cur, Vector2 dir, int[] offset)
        {
            // This is dir's signed angle minus 90, i.e. how far dir is turned from +y; for dir
            // (0,1) it is 0 and the offsets pass through unrotated.
            float dirAngle = MathHelper.VectorToAngle(dir, Vector2.up);
            // offset needs at least three entries: [0] goes on local x, [2] on local y, and each
            // is scaled by Helper.dis001.
            Vector2 localPos = new Vector2(offset[0] * Battle.Helper.dis001, offset[2] * Battle.Helper.dis001);
            Vector2 rotPos = MathHelper.RotatePos(dirAngle, localPos);
            // The rotated 2D y becomes world z, while offset[1] is added straight to height and is
            // never rotated.
            Vector3 radPos = new Vector3(cur.x + rotPos.x, cur.y + offset[1] * Battle.Helper.dis001, cur.z + rotPos.y);
            return radPos;
        }

        //比较两个浮点数大小，numA大于numB
        public static bool Great(float numA, float numB)
        {
            // Great, Equal and Less share a 0.0001 tolerance: Great and Less need the difference
            // to pass it, and Equal accepts differences strictly inside ±0.0001. IsZero, GreatZero
            // and LessZero are the same tests against 0.
            return numA - numB > 0.0001f;
        }

        public static bool Equal(float numA, float numB)
        {
            float val = numA - numB;
            return val < 0.0001f && val > -0.0001f;
        }

        public static bool Less(float numA, float numB)
        {
            return numA - numB < -0.0001f;
        }

        public static bool IsZero(float val)
        {
            return val < 0.0001f && val > -0.0001f;
        }

        public static bool GreatZero(float val)
        {
            return val > 0.0001f;
        }

        public static bool LessZero(float val)
        {
            return val < -0.0001f;
        }

        #endregion

        /// <summary>
        /// 获取垂直方向
        /// </summary>
        public static Vector3 GetVerticalDir(Vector3 _dir)
        {
            // Crossing with world up gives a horizontal axis perpendicular to _dir; turning _dir
            // 90 degrees about it gives a unit direction perpendicular to _dir in the vertical
            // plane that contains it.
            var up = Vector3.Cross(_dir, Vector3.up);
            return (Quaternion.AngleAxis(90, up) * _dir).normalized;
        }
        public static Vector2 RotatePos(float eAngle, Vector2 localPos)
        {
            // Standard 2D rotation matrix; a positive eAngle turns counterclockwise, e.g. 90
            // degrees maps (1,0) to (0,1).
            float eAngleInRadian = eAngle * Mathf.Deg2Rad;
            float sin = (float)Math.Sin(eAngleInRadian);
            float cos = Mathf.Cos(eAngleInRadian);
            var position = new Vector2();
            position.x = localPos.x * cos - localPos.y * sin;
            position.y = localPos.x * sin + localPos.y * cos;
            return position;
        }

        public static Vector3 ToPos(string str1, string str2, string str3)
        {
            // Each string must hold an integer, or int.Parse throws; the parsed values are scaled
            // by ConstDefine.min001.
            return new Vector3(int.Parse(str1) * ConstDefine.min001, int.Parse(str2) * ConstDefine.min001, int.Parse(str3) * ConstDefine.min001);
        }

        /// <summary>
        /// 3D=>Coord_xz
        /// </summary>
        public static Vector2 CalculateGroundCoord_XZ(Vector3 pos)
        {
            // The shift by the scene offsets puts the map origin at cell 0, and the division by
            // cell size then gives the cell; the int cast truncates toward zero, e.g. a shifted x
            // of 2.7 cell widths gives column 2.
            Vector2 coord = new Vector2((int)((pos.x + ConstDefine.sceneOffsetX) / ConstDefine.groundSizeX),
                (int)((pos.z + ConstDefine.sceneOffsetZ) / ConstDefine.groundSizeZ));
            return coord;
        }

        /// <summary>
        /// Coord_xz=>3D
        /// </summary>
        public static Vector3 CalculateGroundPos_XZ(Vector2 coord)
        {
            // Inverse of CalculateGroundCoord_XZ for whole-number coordinates: it returns the
            // cell's minimum corner at height 0.
            Vector3 pos = new Vector3(coord.x * ConstDefine.groundSizeX - ConstDefine.sceneOffsetX, 0,
                coord.y * ConstDefine.groundSizeZ - ConstDefine.sceneOffsetZ);
            return pos;
        }
		
        /// <summary>
        /// Coord_xz=>3D_center
        /// </summary>
        public static Vector3 CalculateGroundCenterPos_XZ(Vector2 coord)
        {
            // The added 0.5 moves the result from the cell's corner to its center.
            Vector3 pos = new Vector3((coord.x + 0.5f) * ConstDefine.groundSizeX - ConstDefine.sceneOffsetX, 0,
                (coord.y + 0.5f) * ConstDefine.groundSizeZ - ConstDefine.sceneOffsetZ);
            return pos;
        }

        /// <summary>
        /// 3D=>Coord_xz
        /// </summary>
        public static Vector2 CalculateCoord_XZ(Vector3 pos)
        {
            // Same mapping as CalculateGroundCoord_XZ but with the area size, so one position has
            // separate ground and area coordinates; CoordToPos_XZ maps back to the area's corner.
            Vector2 coord = new Vector2((int)((pos.x + ConstDefine.sceneOffsetX) / ConstDefine.areaSizeX),
                (int)((pos.z + ConstDefine.sceneOffsetZ) / ConstDefine.areaSizeZ));
            return coord;
        }

        /// <summary>
        /// Coord_xz=>3D
        /// </summary>
        public static Vector3 CoordToPos_XZ(Vector2 coord)
        {
            Vector3 pos = new Vector3(coord.x * ConstDefine.areaSizeX - ConstDefine.sceneOffsetX, 0,
                coord.y * ConstDefine.areaSizeZ - ConstDefine.sceneOffsetZ);
            return pos;
        }

        /// <summary>
        /// 3D=>Grid_xz
        /// </summary>
        public static Vector2 CalculateGridCoord_XZ(Vector3 pos)
        {
            Vector2 coord = new Vector2((int)((pos.x + ConstDefine.sceneOffsetX) / ConstDefine.gridSize),
                (int)((pos.z + ConstDefine.sceneOffsetZ) / ConstDefine.gridSize));
            return coord;
        }

        public static Vector3 ToPos_XZ(int x, int z)
        {
            Vector3 result = new Vector3(x * ConstDefine.dis001, 0, z * ConstDefine.dis001);
            return result;
        }


        /// <summary>
        /// 判断坐标1和坐标2的距离是否在9宫格内
        /// </summary>
        public static bool IsIn9Grid(Vector2 coord1, Vector2 coord2)
        {
            // Both differences must lie strictly between -2 and 2, giving the 3×3 block around
            // coord2; e.g. (5,5) and (6,4) pass, (7,5) fails.
            float dis1 = coord1.x - coord2.x;
            float dis2 = coord1.y - coord2.y;
            if (dis1 < 2 && dis1 > -2)
                if (dis2 < 2 && dis2 > -2)
                    return true;
            return false;
        }

        #region 线段相交

        /// <summary>
        /// 线段相交
        /// </summary>
        public static bool IsSegmentIntersectionWithSegment(Vector2 segment0Start, Vector2 segment0End, Vector2 segment1Start, Vector2 segment1End)
        {
            var direction0 = segment0End - segment0Start;
            var direction1 = segment1End - segment1Start;
            var directionBetweenStarts = segment1Start - segment0Start;
            // Both are 2D cross products. crossOfDirections is zero for parallel segments, and
            // crossBetweenStartDirection is zero when segment1's start lies on segment0's line.
            var crossOfDirections = direction0.x * direction1.y - direction0.y * direction1.x;
            var crossBetweenStartDirection = directionBetweenStarts.x * direction0.y - directionBetweenStarts.y * direction0.x;
            if (IsApproximately(crossOfDirections, 0d))
            {
                // Parallel segments count as intersecting only when segment1's start lies on
                // segment0's line, within 0.0001, and their spans along it overlap.
                if (IsApproximately(crossBetweenStartDirection, 0d))
                {
                    float projStart = Vector2.Dot(directionBetweenStarts, direction0);
                    float projEnd = Vector2.Dot(segment1End - segment0Start, direction0);
                    return Mathf.Max(projStart, projEnd) >= 0 && Mathf.Min(projStart, projEnd) <= direction0.sqrMagnitude;
                }
                return false;
            }
            else
            {
                // s and t are the parameters of the lines' meeting point along segment0 and
                // segment1; both within 0..1 put it on both segments, endpoints included.
                float s = (directionBetweenStarts.x * direction1.y - directionBetweenStarts.y * direction1.x) / crossOfDirections;
                float t = crossBetweenStartDirection / crossOfDirections;
                return (s >= 0 && s <= 1 && t >= 0 && t <= 1);
            }
        }

        public static bool IsApproximately(double a, double b)
        {
            return IsApproximately(a, b, 0.0001f);
        }

        public static bool IsApproximately(double a, double b, double dvalue)
        {
            var d = a - b;
            return d >= -dvalue && d <= dvalue;
        }

        #endregion

        #region 线段和矩形相交

        /// <summary>
        /// 线段和矩形相交
        /// </summary>
        public static bool LineInRect(Vector2 lineStart, Vector2 lineEnd, Rect rect)
        {
            // Only the two endpoints are tested; the result is true when either one lies inside
            // rect.
            return rect.Contains(lineStart) || rect.Contains(lineEnd);
        }

        #endregion

        #region 矩形相交

        //判断两线段是否相交  
        public static bool LineIntersectLine(Vector3 l1Start, Vector3 l1End, Vector3 l2Start, Vector3 l2End)
        {
            // Only x and y are used. The result is true when the bounding boxes overlap and
            // neither segment has both endpoints strictly on one side of the other's line.
            return (QuickReject(l1Start, l1End, l2Start, l2End) && Straddle(l1Start, l1End, l2Start, l2End));
        }

        //快速排斥实验  
        public static bool QuickReject(Vector3 l1Start, Vector3 l1End, Vector3 l2Start, Vector3 l2End)
        {
            float maxL1X = Mathf.Max(l1Start.x, l1End.x);
            float maxL1Y = Mathf.Max(l1Start.y, l1End.y);
            float minL1X = Mathf.Min(l1Start.x, l1End.x);
            float minL1Y = Mathf.Min(l1Start.y, l1End.y);
            float maxL2X = Mathf.Max(l2Start.x, l2End.x);
            float maxL2Y = Mathf.Max(l2Start.y, l2End.y);
            float minL2X = Mathf.Min(l2Start.x, l2End.x);
            float minL2Y = Mathf.Min(l2Start.y, l2End.y);

            // Separation on either axis rules the pair out, so true means the boxes overlap or
            // touch.
            if (maxL1X < minL2X || maxL1Y < minL2Y || maxL2X < minL1X || maxL2Y < minL1Y)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //跨立实验
        public static bool Straddle(Vector3 l1Start, Vector3 l1End, Vector3 l2Start, Vector3 l2End)
        {
            float l1xStart = l1Start.x;//b.x  
            float l1xEnd = l1End.x;//c.x  
            float l1yStart = l1Start.y;//b.y  
            float l1yEnd = l1End.y;//c.y  
            float l2xStart = l2Start.x;//d.x  
            float l2xEnd = l2End.x;//e.x  
            float l2yStart = l2Start.y;//d.y  
            float l2yEnd = l2End.y;//e.y  

            // Each pair below forms the cross product of one segment's direction with the vector
            // from its start to an endpoint of the other; the sign gives the side.
            float l2_l1s_X = (l1xStart - l2xStart) * (l2yEnd - l2yStart);
            float l2_l1e_X = (l1xEnd - l2xStart) * (l2yEnd - l2yStart);
            float l2_l1_Y = (l1yStart - l2yStart) * (l2xEnd - l2xStart);
            float l2_l1e_Y = (l1yEnd - l2yStart) * (l2xEnd - l2xStart);

            float l1_l2s_X = (l2xStart - l1xStart) * (l1yEnd - l1yStart);
            float l1_l2e_X = (l2xEnd - l1xStart) * (l1yEnd - l1yStart);
            float l1_l2_Y = (l2yStart - l1yStart) * (l1xEnd - l1xStart);
            float l1_l2e_Y = (l2yEnd - l1yStart) * (l1xEnd - l1xStart);

            // A positive product puts both endpoints strictly on one side, so the segments cannot
            // cross; an endpoint lying on the line gives zero and counts as straddling.
            if (((l2_l1s_X - l2_l1_Y) * (l2_l1e_X - l2_l1e_Y) > 0) || ((l1_l2s_X - l1_l2_Y) * (l1_l2e_X - l1_l2e_Y) > 0))
            {
                return false;
            }
            else
            { 
                return true;
            }
        }
        #endregion

        #region 线段的交点
        public static Vector3 detectIntersection(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
        {
            // k1 and k2 are the absolute cross products for d and c against line ab, which are
            // proportional to their distances from it; z is ignored.
            double k1 = System.Math.Abs(((b.y - a.y) * d.x + (a.x - b.x) * d.y + a.x * (a.y - b.y) + a.y * (b.x - a.x)));
            double k2 = System.Math.Abs(((b.y - a.y) * c.x + (a.x - b.x) * c.y + a.x * (a.y - b.y) + a.y * (b.x - a.x)));

            // The point splits cd in the ratio of those distances, which is where line ab crosses
            // cd when c and d lie on opposite sides of it; e.g. c at distance 1 and d at 3 gives
            // the point a quarter of the way from c to d, with z 0.
            double x = k1 / (k2 + k1) * c.x + k2 / (k2 + k1) * d.x;
            double y = k1 / (k2 + k1) * c.y + k2 / (k2 + k1) * d.y;

            return new Vector3((float)x, (float)y);
        }

        #endregion
    }
}
