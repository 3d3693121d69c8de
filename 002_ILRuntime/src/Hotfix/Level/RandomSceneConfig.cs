/*
 * Serializable inspector data for a random town-scene generator. It holds grid size in cells, cell
 * size and offset; names, as strings, for ground types, fence, walls, buildings and decorations;
 * and counts, sizes, gaps and integer percentages for main roads, side roads, blocking walls,
 * parks and decoration density. Nothing here enforces ranges, so each min/max pair and percentage
 * is whatever the inspector holds.
 */
using UnityEngine;
namespace Hotfix.Level
{
    [System.Serializable]
    public class RandomSceneConfig
    {
        /// <summary>
        /// size_length counts cells along x and size_width along z.
        /// </summary>
        [Header("场景x轴格子数")]
        public int size_length;
        [Header("场景z轴格子数")]
        public int size_width;
        [Header("格子大小")]
        public int grid_size;
        [Header("格子偏移")]
        public Vector2 grid_offset;

        [Header("空地地面")]
        public string ground;
        [Header("公园地面")]
        public string park_ground;
        [Header("公路地面")]
        public string road_ground;
        [Header("围墙")]
        public string fence;

        /// <summary>
        /// Main and side roads each have a size, a random count range and a gap, set as matching
        /// fields.
        /// </summary>
        [Header("主路大小")]
        public int mainRoad_size;
        [Header("主路数量随机最少")]
        public int mainRoad_minCount;
        [Header("主路数量随机最多")]
        public int mainRoad_maxCount;
        [Header("主路间隔")]
        public int mainRoad_gap;
        [Header("辅路大小")]
        public int sideRoad_size;
        [Header("辅路数量随机最少")]
        public int sideRoad_minCount;
        [Header("辅路数量随机最多")]
        public int sideRoad_maxCount;
        [Header("辅路间隔")]
        public int sideRoad_gap;
        /// <summary>
        /// Labelled as the percentage of road segments to delete, stored as a whole number.
        /// </summary>
        [Header("百分比删除道路段")]
        public int delete_road_percent;
        [Header("阻挡墙")]
        public string wall;
        /// <summary>
        /// Blocking walls have a length range and a count range, both in integers.
        /// </summary>
        [Header("阻挡墙最小长度")]
        public int wall_length_min;
        [Header("阻挡墙最大长度")]
        public int wall_length_max;
        [Header("阻挡墙最少数量")]
        public int wall_minCount;
        [Header("阻挡墙最大数量")]
        public int wall_maxCount;
        [Header("公园最少数量")]
        public int park_minCount;
        [Header("公园最大数量")]
        public int park_maxCount;
        /// <summary>
        /// The smallest side length a region needs before a park is generated in it; park_percent
        /// is the share of that region the park covers.
        /// </summary>
        [Header("最小边长区域生成公园")]
        public int park_min_side;
        [Header("公园占区域百分比")]
        public int park_percent;

        [Header("建筑")]
        public string[] builds;
        /// <summary>
        /// Every density field is an integer percentage; the field names are spelled as they stand.
        /// </summary>
        [Header("建筑密度,百分比")]
        public int build_precent;
        [Header("空地装饰")]
        public string[] empty_decorations;
        [Header("空地装饰密度,百分比")]
        public int empty_decorations_precent;
        [Header("道路装饰")]
        public string[] road_decorations;
        [Header("道路装饰密度,百分比")]
        public int road_decorations_precent;
        [Header("公园装饰")]
        public string[] park_decorations;
        [Header("公园装饰密度,百分比")]
        public int park_decorations_precent;
    }

}
