/*
 * Builds a random grid-based town layout from the static config curCf and keeps it visible around
 * a moving viewer. Create allocates the cell array and then runs roads, walls, parks, buildings,
 * decorations, the border fence and the base ground plane in that order. Each step reads and
 * writes the shared grids, so later steps only use cells that earlier steps left free. Placed
 * objects have their box colliders projected onto cells to test and mark occupancy, and their
 * renderers are then grouped into view areas, each combined by its own mesh baker that ViewUpdate
 * shows or hides. Other helpers search outward in rings for free cells near a point and lay out
 * seat positions. All state is static, so curCf must be assigned before Create, and Clear removes
 * the map, the baked meshes and the baker root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix.Level
{
    public class RandomMapTool
    {
        public const string assetRoot = "Assets/Prefab/Build_ab_sg/";
        /// <summary>
        /// Layer given to every stretched ground plane. Create skips renderers on this layer when
        /// it buckets meshes for baking, so ground planes are never combined. NameToLayer returns
        /// -1 when the layer name does not exist.
        /// </summary>
        public static int groundLayer = LayerMask.NameToLayer("ground");
        /// <summary>
        /// World-unit size of one view area along x; ToViewGrid and ToViewCenterPos divide and
        /// multiply by it.
        /// </summary>
        public static float view_x = 25.0f;
        /// <summary>
        /// World-unit size of one view area along z, used the same way as view_x.
        /// </summary>
        public static float view_z = 50.0f;
        /// <summary>
        /// Half-width of the central box inside a view area. While the viewer stays inside it,
        /// ViewUpdate shows only the current area. Outside it, ViewUpdate also shows the three
        /// neighbours toward the viewer's quadrant.
        /// </summary>
        public static float view_center_x = 5.0f;
        /// <summary>
        /// Half-depth of that central box along z, paired with view_center_x.
        /// </summary>
        public static float view_center_z = 5.0f;


        /// <summary>
        /// Every generator and conversion reads this config, and ToGrid divides by its grid_size,
        /// so it must be set before Create or any lookup. Percent fields here are compared against
        /// values from 0 to 9999, so they are in ten-thousandths.
        /// </summary>
        public static RandomSceneConfig curCf;

        /// <summary>
        /// Cell grid indexed [x, z], sized size_length by size_width. ground holds the floor kind
        /// (Road, Park or None), res holds what occupies the cell, and obstacle marks tall
        /// occupants for IsEmptyGrid.
        /// </summary>
        public static Grid[,] grids;
        /// <summary>
        /// Root that CreateGameObject uses as the parent when none is given, so it must exist
        /// before any object is created.
        /// </summary>
        public static GameObject map;
        /// <summary>
        /// Full scene length along x in world units: cells times grid_size.
        /// </summary>
        public static float scene_length;
        public static float scene_width;
        /// <summary>
        /// Scene length without the grid_offset border on both sides.
        /// </summary>
        public static float scene_center_length;
        public static float scene_center_width;


        /// <summary>
        /// Only while this is true does CreateGameObject load missing prefabs through the bundle
        /// manager.
        /// </summary>
        public static bool isRunning = false; //是否正在游戏中

        /// <summary>
        /// Inner playable bounds in cells, as the half-open range [start, end). Cells outside it
        /// form the border band where the fence is drawn.
        /// </summary>
        public static int start_coord_x;
        public static int start_coord_z;
        public static int end_coord_x;
        public static int end_coord_z;
        /// <summary>
        /// Parent of the per-area baker objects. It is reused across Create calls and destroyed by
        /// Clear.
        /// </summary>
        public static GameObject baker;
        /// <summary>
        /// One entry per view cell, filled in Create; ViewUpdate toggles each one every call.
        /// </summary>
        public static ViewArea[,] viewAreas;
        public static int view_x_Length;
        public static int view_z_Length;
        public static GameObject ground;
        /// <summary>
        /// Scratch list of view cells to show. It is filled and then cleared within each ViewUpdate
        /// call.
        /// </summary>
        private static List<Vector2> showViewAreas = new List<Vector2>();

        /// <summary>
        /// Returns a new instance of the named prefab. The prefab is taken from dicPrefab, or
        /// loaded and cached on a miss. The instance is parented under parent, or under map when
        /// parent is null.
        /// </summary>
        public static GameObject CreateGameObject(string prefabName, Transform parent = null)
        {
            GameObject asset = null;
            // The result is cached even when it is null, so a missing name is looked up only once
            // and then logged as an error on every call.
            if (!dicPrefab.TryGetValue(prefabName, out asset))
            {
                if (isRunning)
                {
                    asset = BehaviourSingleton<BundleManager>.Instance.LoadAsset<GameObject>("Prefab/Build_ab_sg/" + prefabName + ".prefab");
                }

                dicPrefab[prefabName] = asset;
            }

            if (asset == null)
            {
                Debug.LogError("random map not prefab : " + prefabName);
            }

            // The variable now holds the clone. The cached prefab itself is never parented or
            // moved.
            asset = GameObject.Instantiate<GameObject>(asset);
            if (parent == null)
            {
                asset.transform.SetParent(map.transform);
            }
            else
            {
                asset.transform.SetParent(parent);
            }
            return asset;
        }

        /// <summary>
        /// One shared generator drives every random choice. It is created without a seed, so each
        /// map differs from the last.
        /// </summary>
        public static System.Random rd = new System.Random();
        /// <summary>
        /// Prefab name to loaded prefab, or null when loading failed or isRunning was false.
        /// </summary>
        public static Dictionary<string, GameObject> dicPrefab = new Dictionary<string, GameObject>();
        //判断是否可以设置为某个类型
        public static bool IsCanSet(GameObject go, GridType layer, GridType type)
        {
            var boxCollider = go.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                if (!IsCanSet(boxCollider, layer, type))
                {
                    return false;
                }
            }

            if (go.transform.childCount <= 0)
            {
                return true;
            }

            for (int i = 0; i < go.transform.childCount; i++)
            {
                if (!IsCanSet(go.transform.GetChild(i).gameObject, layer, type))
                {
                    return false;
                }
            }

            return true;
        }

        //判断是否可以设置为某个类型
        public static bool IsCanSet(BoxCollider boxCollider, GridType layer, GridType type)
        {
            // Colliders thinner than 0.05 on x or z are ignored and always allowed.
            if (boxCollider.size.x < 0.05f || boxCollider.size.z < 0.05f)
            {
                return true;
            }

            float halfGridSize = curCf.grid_size * 0.5f;
            // The footprint is the collider's center and size added directly to the transform
            // position, giving an axis-aligned box in world units.
            Vector3 pos = boxCollider.transform.position + boxCollider.center;
            Vector3 halfRot = boxCollider.size * 0.5f;
            // Each edge is pulled half a cell inward, so only cells whose centers lie inside the
            // box count. With grid_size 2 and a collider from x 3.5 to 6.5, min is 4.5 and falls
            // in cell 2, max is 5.5 and falls in cell 2, so only cell 2 is checked even though
            // cells 1 and 3 are partly covered.
            Vector3 minPos = pos - halfRot + new Vector3(halfGridSize, 0, halfGridSize);
            Vector3 maxPos = pos + halfRot - new Vector3(halfGridSize, 0, halfGridSize);
            Vector2 minGrid = ToGrid(minPos);
            Vector2 maxGrid = ToGrid(maxPos);
            // The x range is checked against size_length and grid_offset.x, and the z range (the y
            // component) against size_width and grid_offset.y.
            if (minGrid.x < curCf.grid_offset.x || maxGrid.x >= curCf.size_length - curCf.grid_offset.x)
            {
                return false;
            }
            if (minGrid.y < curCf.grid_offset.y || maxGrid.y >= curCf.size_width - curCf.grid_offset.y)
            {
                return false;
            }

            // If the collider covers no cell center, minGrid ends up beyond maxGrid and these
            // loops never run, so the method returns true. For example, with grid_size 2, a
            // collider from 3.5 to 4.5 gives min cell 2 and max cell 1.
            for (int i = (int)minGrid.x; i <= maxGrid.x; i++)
            {
                for (int j = (int)minGrid.y; j <= maxGrid.y; j++)
                {
                    if (grids[i, j].ground != layer || grids[i, j].res != type)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        //将占用的格子设置为某个类型
        public static void SetGrid(GameObject go, GridType type)
        {
            var boxCollider = go.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                SetGrid(boxCollider, type);
            }

            if (go.transform.childCount <= 0)
            {
                return;
            }

            for (int i = 0; i < go.transform.childCount; i++)
            {
                SetGrid(go.transform.GetChild(i).gameObject, type);
            }
        }

        //将占用的格子设置为某个类型
        public static void SetGrid(BoxCollider boxCollider, GridType type)
        {
            if (boxCollider.size.x < 0.05f || boxCollider.size.z < 0.05f)
            {
                return;
            }
            float halfGridSize = curCf.grid_size * 0.5f;
            Vector3 pos = boxCollider.transform.position + boxCollider.center;
            Vector3 halfRot = boxCollider.size * 0.5f;
            Vector3 minPos = pos - halfRot + new Vector3(halfGridSize, 0, halfGridSize);
            Vector3 maxPos = pos + halfRot - new Vector3(halfGridSize, 0, halfGridSize);
            Vector2 minGrid = ToGrid(minPos);
            Vector2 maxGrid = ToGrid(maxPos);

            for (int i = (int)minGrid.x; i <= maxGrid.x; i++)
            {
                if (i < curCf.grid_offset.x || i >= curCf.size_length - curCf.grid_offset.x)
                {
                    continue;
                }
                for (int j = (int)minGrid.y; j <= maxGrid.y; j++)
                {
                    if (j < curCf.grid_offset.y || j >= curCf.size_width - curCf.grid_offset.y)
                    {
                        continue;
                    }
                    grids[i, j].res = type;
                    // Only colliders taller than 0.1 mark cells as obstacles, so flat items such
                    // as decorations with thin colliders do not block IsEmptyGrid.
                    grids[i, j].obstacle = boxCollider.size.y > 0.1f;
                }
            }
        }

        //获取对应的真实地面高度
        public static float GetGroundHeigth(GridType gridType, int heightIndex)
        {
            // Lifts ground planes slightly so overlapping planes are not coplanar. For an enum
            // value of 2 and index 3 the result is 0.023. Index 10 adds as much as one enum step.
            return 0.01f * (int)gridType + 0.001f * heightIndex;
        }


        /// <summary>
        /// Rebuilds the whole map from curCf and bakes it into per-area meshes.
        /// </summary>
        public static void Create()
        {
            // The old root is destroyed immediately rather than at frame end, so
            // GetComponentsInChildren below cannot pick up its renderers.
            if (map != null)
            {
                GameObject.DestroyImmediate(map);
                map = null;
            }
            map = new GameObject("map");

            scene_length = curCf.size_length * curCf.grid_size;
            scene_width = curCf.size_width * curCf.grid_size;
            scene_center_length = (curCf.size_length - (int)curCf.grid_offset.x * 2) * curCf.grid_size;
            scene_center_width = (curCf.size_width - (int)curCf.grid_offset.y * 2) * curCf.grid_size;
            // A fresh grid is allocated on each call, and every cell gets a new Grid so no state
            // carries over.
            grids = new Grid[curCf.size_length, curCf.size_width];
            for (int i = 0; i < curCf.size_length; i++)
            {
                for (int j = 0; j < curCf.size_width; j++)
                {
                    grids[i, j] = new Grid();
                }
            }

            start_coord_x = (int)curCf.grid_offset.x;
            start_coord_z = (int)curCf.grid_offset.y;
            end_coord_x = curCf.size_length - (int)curCf.grid_offset.x;
            end_coord_z = curCf.size_width - (int)curCf.grid_offset.y;

            // Order matters. CreateWall reads the segments and crossRoad that CreateRoad leaves,
            // CreatePark searches cells still free of roads, and buildings and decorations only
            // use cells that are still empty.
            CreateRoad();
            CreateWall();
            CreatePark();
            CreateBuild();
            // These three passes place decorations on empty ground, on roads and on parks, in that
            // order, all tagged Decoration.
            CreateDecoration(curCf.empty_decorations, curCf.empty_decorations_precent, GridType.None, GridType.Decoration);
            CreateDecoration(curCf.road_decorations, curCf.road_decorations_precent, GridType.Road, GridType.Decoration);
            CreateDecoration(curCf.park_decorations, curCf.park_decorations_precent, GridType.Park, GridType.Decoration);
            CreateFence();
            CreateGround();



            if (baker == null)
            {
                baker = new GameObject("baker");
            }

            //批处理
            List<GameObject>[,] viewAreaGameObjects;
            // The extra area covers the remainder. For example, scene_length 120 with view_x 25
            // gives 4 + 1 = 5 areas spanning 0 to 125.
            view_x_Length = (int)(scene_length / view_x) + 1;
            view_z_Length = (int)(scene_width / view_z) + 1;
            viewAreas = new ViewArea[view_x_Length, view_z_Length];
            for (int i = 0; i < view_x_Length; i++)
            {
                for (int j = 0; j < view_z_Length; j++)
                {
                    // Each view area gets its own Map1Baker instance under baker, and its
                    // MB3_MultiMeshBaker is looked up among that instance's children.
                    var vaObj = RandomMapTool.CreateGameObject("Map1Baker", RandomMapTool.baker.transform);
                    viewAreas[i, j] = new ViewArea();
                    viewAreas[i, j].mb3 = vaObj.GetComponentInChildren<MB3_MultiMeshBaker>();
                }
            }
            var meshGos = map.GetComponentsInChildren<MeshRenderer>();
            viewAreaGameObjects = new List<GameObject>[view_x_Length, view_z_Length];
            for (int i = 0; i < meshGos.Length; i++)
            {
                // Disabled renderers and ground planes are left out of baking.
                if (!meshGos[i].enabled || meshGos[i].gameObject.layer == groundLayer)
                {
                    continue;
                }
                // Each renderer is assigned by its transform position, not its bounds, so a large
                // mesh lands in the single area that contains its pivot.
                var viewGrid = ToViewGrid(meshGos[i].gameObject.transform.position);
                if (viewAreaGameObjects[(int)viewGrid.x, (int)viewGrid.y] == null)
                {
                    viewAreaGameObjects[(int)viewGrid.x, (int)viewGrid.y] = new List<GameObject>();
                }
                viewAreaGameObjects[(int)viewGrid.x, (int)viewGrid.y].Add(meshGos[i].gameObject);
            }


            for (int i = 0; i < view_x_Length; i++)
            {
                for (int j = 0; j < view_z_Length; j++)
                {
                    // Areas that received no objects are skipped here, so they are neither baked
                    // nor shown until ViewUpdate runs.
                    if (viewAreaGameObjects[i, j] == null)
                    {
                        continue;
                    }
                    viewAreas[i, j].mb3.AddDeleteGameObjects(viewAreaGameObjects[i, j].ToArray(), null);
                    viewAreas[i, j].mb3.Apply();
                    viewAreas[i, j].Show();
                }
            }

        }

        /// <summary>
        /// Shows the view area under viewPos, plus up to three neighbours when the viewer is near
        /// an edge, and hides every other area.
        /// </summary>
        public static void ViewUpdate(Vector3 viewPos)
        {
            if (map == null)
            {
                return;
            }
            Vector2 curViewGrid = ToViewGrid(viewPos);
            Vector3 curViewCenterPos = ToViewCenterPos(curViewGrid);
            showViewAreas.Add(curViewGrid);
            // The viewer counts as central when it is strictly within view_center of the area
            // center on both axes. With view_x 25, view_z 50 and viewPos (30, 0, 20): the view
            // cell is (1, 0) and its center is (37.5, 25). Since 30 lies outside 32.5 to 42.5 and
            // both coordinates are below the center, cells (1,-1), (0,-1) and (0,0) are added.
            // Negative cells never match the loop below and are ignored.
            if (viewPos.x > (curViewCenterPos.x - view_center_x) && viewPos.x < (curViewCenterPos.x + view_center_x) && viewPos.z > (curViewCenterPos.z - view_center_z) && viewPos.z < (curViewCenterPos.z + view_center_z))
            {

            }
            else
            {
                if (viewPos.x > curViewCenterPos.x)
                {
                    if (viewPos.z > curViewCenterPos.z)
                    {
                        showViewAreas.Add(new Vector2(curViewGrid.x, curViewGrid.y + 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x + 1, curViewGrid.y + 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x + 1, curViewGrid.y));
                    }
                    else
                    {
                        showViewAreas.Add(new Vector2(curViewGrid.x, curViewGrid.y - 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x + 1, curViewGrid.y - 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x + 1, curViewGrid.y));
                    }
                }
                else
                {
                    if (viewPos.z > curViewCenterPos.z)
                    {
                        showViewAreas.Add(new Vector2(curViewGrid.x, curViewGrid.y + 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x - 1, curViewGrid.y + 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x - 1, curViewGrid.y));

                    }
                    else
                    {
                        showViewAreas.Add(new Vector2(curViewGrid.x, curViewGrid.y - 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x - 1, curViewGrid.y - 1));
                        showViewAreas.Add(new Vector2(curViewGrid.x - 1, curViewGrid.y));
                    }
                }
            }

            // Every area is visited on every call. Membership is checked by Vector2 equality
            // against the few queued cells.
            for (int i = 0; i < view_x_Length; i++)
            {
                for (int j = 0; j < view_z_Length; j++)
                {
                    if (showViewAreas.Contains(new Vector2(i, j)))
                    {
                        viewAreas[i, j].Show();
                    }
                    else
                    {
                        viewAreas[i, j].Hide();
                    }
                }
            }

            showViewAreas.Clear();
        }

        /// <summary>
        /// Destroys the map root, the combined meshes and their result objects, and the baker root.
        /// viewAreas and its lengths are left as they are, but ViewUpdate returns early once map is
        /// null.
        /// </summary>
        public static void Clear()
        {
            if (map != null)
            {
                GameObject.DestroyImmediate(map);
            }
            map = null;

            if (viewAreas != null)
            {
                for (int i = 0; i < view_x_Length; i++)
                {
                    for (int j = 0; j < view_z_Length; j++)
                    {
                        // Only areas whose baker has a mesh combiner are torn down.
                        if (viewAreas[i, j] != null && viewAreas[i, j].mb3.meshCombiner != null)
                        {
                            viewAreas[i, j].mb3.DestroyMesh();
                            GameObject.DestroyImmediate(viewAreas[i, j].mb3.meshCombiner.resultSceneObject);
                        }
                    }
                }
            }

            if (baker != null)
            {
                GameObject.DestroyImmediate(baker);
            }
            baker = null;
        }

        /// <summary>
        /// Instantiates a flat prefab and stretches it to size (x by z in world units) centered at
        /// pos. Nothing is created for an empty name. The prefab needs a BoxCollider on itself or a
        /// child to measure.
        /// </summary>
        public static void CreateGround(string ground, Vector3 pos, Vector2 size)
        {
            if (string.IsNullOrEmpty(ground))
            {
                return;
            }
            var roadGo = CreateGameObject(ground);
            var roadBoxCollider = roadGo.GetComponent<BoxCollider>();
            if (roadBoxCollider == null)
            {
                roadBoxCollider = roadGo.GetComponentInChildren<BoxCollider>();
            }

            float curSizeX = roadBoxCollider.size.x;
            float curSizeZ = roadBoxCollider.size.z;

            // The scale is the target size over the collider size. For a 10 by 10 collider and a
            // 40 by 6 target it is (4, 1, 0.6). The texture tiling is set to the same values so
            // the texture repeats instead of stretching. Reading material gives this renderer its
            // own material instance.
            roadGo.transform.localScale = new Vector3(size.x / curSizeX, 1, size.y / curSizeZ);
            roadGo.GetComponent<Renderer>().material.mainTextureScale = new Vector2(roadGo.transform.localScale.x, roadGo.transform.localScale.z);
            // The local position is relative to map, which is created at the origin.
            roadGo.transform.localPosition = pos;

            // Only the root object gets the ground layer, and that is what Create tests on each
            // renderer's own object.
            roadGo.layer = groundLayer;
        }

        public static void CreateGround()
        {
            // One plane covers the whole scene, border included, at height 0, below the road and
            // park planes.
            CreateGround(curCf.ground, new Vector3(scene_length * 0.5f, 0f, scene_width * 0.5f), new Vector2(scene_length, scene_width));
        }

        /// <summary>
        /// Walks a closed, randomly wobbling ring of fence posts through the border band. The first
        /// leg runs along +x in the low-z band, the second along +z in the high-x band, the third
        /// back along -x in the high-z band, and the last down -z in the low-x band. Every post is
        /// marked Fence.
        /// </summary>
        public static void CreateFence()
        {
            if (string.IsNullOrEmpty(curCf.fence))
            {
                return;
            }

            // Returns only when both offsets are zero or less. With just one of them positive, the
            // legs in the missing band draw with empty ranges.
            if (curCf.grid_offset.x <= 0 && curCf.grid_offset.y <= 0)
            {
                return;
            }

            int minRange = 0;
            int maxRange = (int)curCf.grid_offset.y;
            bool isFitEnd = false;

            // The ring starts at a random cell inside the low-x, low-z corner of the border.
            int startX = start_coord_x <= 0 ? 0 : rd.Next(0, start_coord_x);
            int startZ = start_coord_z <= 0 ? 0 : rd.Next(0, start_coord_z);
            minRange = startZ - 1;
            if (minRange < 0)
            {
                minRange = 0;
            }
            maxRange = startZ + 2;
            if (maxRange > start_coord_z)
            {
                maxRange = start_coord_z;
            }
            int x, z;
            x = startX;
            z = startZ;

            // Places the starting post, but only when a low-z band exists.
            if (start_coord_z > 0)
            {
                var se = CreateGameObject(curCf.fence);
                var coord = new Vector2(x, z);
                se.transform.position = ToCenterPos(coord);
                SetGrid(se, GridType.Fence);
            }


            if (maxRange > 0)
            {
                while (true)
                {
                    // Once x passes into the high-x band, each step has an even chance to turn the
                    // corner. Turning is forced at the last column, so the leg never runs off the
                    // grid.
                    if (x >= end_coord_x)
                    {
                        if (x + 1 < curCf.size_length)
                        {
                            isFitEnd = rd.Next(0, 2) == 0;
                        }
                        else
                        {
                            isFitEnd = true;
                        }
                    }
                    if (isFitEnd)
                    {
                        // On turning, the x range for the next leg is set to one cell either side
                        // of x, clamped to the high-x band. z steps up one row so the next leg
                        // starts above this row.
                        minRange = x - 1;
                        if (minRange < end_coord_x)
                        {
                            minRange = end_coord_x;
                        }
                        maxRange = x + 2;
                        if (maxRange > curCf.size_length)
                        {
                            maxRange = curCf.size_length;
                        }
                        ++z;
                        break;
                    }
                    // Each post moves at most one row from the previous one. With start_coord_z 3
                    // and z 2, the next range is [1, 3), so z becomes 1 or 2 and stays inside the
                    // low-z band.
                    z = rd.Next(minRange, maxRange);
                    var coord = new Vector2(x, z);
                    var go = CreateGameObject(curCf.fence);
                    go.transform.position = ToCenterPos(coord);
                    SetGrid(go, GridType.Fence);

                    minRange = z - 1;
                    if (minRange < 0)
                    {
                        minRange = 0;
                    }
                    maxRange = z + 2;
                    if (maxRange > start_coord_z)
                    {
                        maxRange = start_coord_z;
                    }
                    ++x;
                }
            }

            // The second leg climbs through the high-x band with x wobbling inside [end_coord_x,
            // size_length). It turns once z reaches the high-z band, randomly or forced at the
            // last row.
            isFitEnd = false;
            if (maxRange > 0)
            {
                while (true)
                {
                    if (z >= end_coord_z)
                    {
                        if (z + 1 < curCf.size_width)
                        {
                            isFitEnd = rd.Next(0, 2) == 0;
                        }
                        else
                        {
                            isFitEnd = true;
                        }
                    }
                    if (isFitEnd)
                    {
                        minRange = z - 1;
                        if (minRange < end_coord_z)
                        {
                            minRange = end_coord_z;
                        }
                        maxRange = z + 2;
                        if (maxRange > curCf.size_width)
                        {
                            maxRange = curCf.size_width;
                        }
                        // x steps back one column so the third leg starts beside the corner.
                        --x;
                        break;
                    }
                    x = rd.Next(minRange, maxRange);
                    var coord = new Vector2(x, z);
                    var go = CreateGameObject(curCf.fence);
                    go.transform.position = ToCenterPos(coord);
                    SetGrid(go, GridType.Fence);

                    minRange = x - 1;
                    if (minRange < end_coord_x)
                    {
                        minRange = end_coord_x;
                    }
                    maxRange = x + 2;
                    if (maxRange > curCf.size_length)
                    {
                        maxRange = curCf.size_length;
                    }
                    ++z;
                }
            }


            // The third leg runs back along -x with z wobbling inside the high-z band. It stops
            // once x is inside the low-x band, randomly or forced at column 0.
            isFitEnd = false;
            if (maxRange > 0)
            {
                while (true)
                {
                    if (x < start_coord_x)
                    {
                        if (x > 0)
                        {
                            isFitEnd = rd.Next(0, 2) == 0;
                        }
                        else
                        {
                            isFitEnd = true;
                        }
                    }
                    if (isFitEnd)
                    {
                        minRange = x - 1;
                        if (minRange < 0)
                        {
                            minRange = 0;
                        }
                        maxRange = x + 2;
                        if (maxRange > start_coord_x)
                        {
                            maxRange = start_coord_x;
                        }
                        --z;
                        break;
                    }
                    z = rd.Next(minRange, maxRange);
                    var coord = new Vector2(x, z);
                    var go = CreateGameObject(curCf.fence);
                    go.transform.position = ToCenterPos(coord);
                    SetGrid(go, GridType.Fence);

                    minRange = z - 1;
                    if (minRange < end_coord_z)
                    {
                        minRange = end_coord_z;
                    }
                    maxRange = z + 2;
                    if (maxRange > curCf.size_width)
                    {
                        maxRange = curCf.size_width;
                    }
                    --x;
                }
            }

            // The last leg walks down with x wobbling inside the low-x band until z is back at the
            // starting row.
            isFitEnd = false;
            if (maxRange > 0)
            {
                while (true)
                {
                    if (z <= startZ)
                    {
                        break;
                    }
                    x = rd.Next(minRange, maxRange);
                    var coord = new Vector2(x, z);
                    var go = CreateGameObject(curCf.fence);
                    go.transform.position = ToCenterPos(coord);
                    SetGrid(go, GridType.Fence);

                    minRange = x - 1;
                    if (minRange < 0)
                    {
                        minRange = 0;
                    }
                    maxRange = x + 2;
                    if (maxRange > start_coord_x)
                    {
                        maxRange = start_coord_x;
                    }
                    --z;
                }
            }




            // If the ring closes more than one column away from the start, the gap is filled with
            // posts along a straight row between the two columns.
            int stepX = x - startX;
            if (stepX > 1 || stepX < -1)
            {
                if (x < startX)
                {
                    for (int x1 = x + 1; x1 < startX; x1++)
                    {
                        var coord = new Vector2(x1, startZ);
                        var go = CreateGameObject(curCf.fence);
                        go.transform.position = ToCenterPos(coord);
                        SetGrid(go, GridType.Fence);
                    }
                    return;
                }
                for (int x1 = startX + 1; x1 < x; x1++)
                {
                    var coord = new Vector2(x1, z);
                    var go = CreateGameObject(curCf.fence);
                    go.transform.position = ToCenterPos(coord);
                    SetGrid(go, GridType.Fence);
                }

            }
        }

        #region 街道

        //创建路段
        public static void CreateRoad()
        {
            // Random.Next excludes the upper bound, so counts fall in [min, max - 1], or equal min
            // when min and max match.
            int mainRoadCount = rd.Next(curCf.mainRoad_minCount, curCf.mainRoad_maxCount);
            int sideRoadCount = rd.Next(curCf.sideRoad_minCount, curCf.sideRoad_maxCount);
            int wallCount = rd.Next(curCf.wall_minCount, curCf.wall_maxCount);

            // The shared segment lists are rebuilt from scratch for each map.
            horizontals.Clear();
            verticals.Clear();

            List<Road> linsH = new List<Road>();
            List<Road> linsV = new List<Road>();
            Road roadInfo = new Road();


            //主路
            for (int i = 0; i < mainRoadCount; i++)
            {
                // A call with dir 1 yields a road at a fixed x running along z, kept in linsH
                // sorted by x. A call with dir 2 yields a fixed-z road running along x, kept in
                // linsV sorted by z. A rejected pick is dropped by Insert.
                roadInfo = GetRandomRoad(1, linsH, curCf.mainRoad_size, curCf.mainRoad_gap);
                Insert(1, linsH, roadInfo);

                roadInfo = GetRandomRoad(2, linsV, curCf.mainRoad_size, curCf.mainRoad_gap);
                Insert(2, linsV, roadInfo);
            }

            //支路
            for (int i = 0; i < sideRoadCount; i++)
            {
                roadInfo = GetRandomRoad(1, linsH, curCf.sideRoad_size, curCf.sideRoad_gap);
                Insert(1, linsH, roadInfo);

                roadInfo = GetRandomRoad(2, linsV, curCf.sideRoad_size, curCf.sideRoad_gap);
                Insert(2, linsV, roadInfo);
            }

            //将竖向主干路分割为横向主干路分割点
            foreach (var item in linsH)
            {
                //竖向分割路
                var lineItem = item;
                //第一次分割
                roadInfo.start = lineItem.start;
                roadInfo.end = new Vector2(lineItem.start.x, linsV[0].start.y);
                roadInfo.size = lineItem.size;
                horizontals.Add(roadInfo);
                for (int i = 1; i < linsV.Count; i++)
                {
                    roadInfo.start = horizontals[horizontals.Count - 1].end;
                    roadInfo.end = new Vector2(lineItem.start.x, linsV[i].start.y);
                    roadInfo.size = lineItem.size;
                    horizontals.Add(roadInfo);
                }
                roadInfo.start = horizontals[horizontals.Count - 1].end;
                roadInfo.end = lineItem.end;
                roadInfo.size = lineItem.size;
                horizontals.Add(roadInfo);
            }

            //横向向主干路分割为竖向主干路分割点
            foreach (var item in linsV)
            {
                //竖向分割路
                var lineItem = item;
                //第一次分割
                roadInfo.start = lineItem.start;
                roadInfo.end = new Vector2(linsH[0].start.x, lineItem.start.y);
                roadInfo.size = lineItem.size;
                verticals.Add(roadInfo);
                for (int i = 1; i < linsH.Count; i++)
                {
                    roadInfo.start = verticals[verticals.Count - 1].end;
                    roadInfo.end = new Vector2(linsH[i].start.x, lineItem.start.y);
                    roadInfo.size = lineItem.size;
                    verticals.Add(roadInfo);
                }
                roadInfo.start = verticals[verticals.Count - 1].end;
                roadInfo.end = lineItem.end;
                roadInfo.size = lineItem.size;
                verticals.Add(roadInfo);
            }

            //随机删除部分街道
            int deleteCount = (int)((verticals.Count + horizontals.Count) * curCf.delete_road_percent * 0.0001f);
            if (deleteCount > 0)
            {
                int startCount = deleteCount / 2;
                for (int i = 0; i < startCount; i++)
                {
                    horizontals.RemoveAt(rd.Next(0, horizontals.Count));
                }

                startCount = deleteCount - startCount;
                for (int i = 0; i < startCount; i++)
                {
                    verticals.RemoveAt(rd.Next(0, verticals.Count));
                }
            }

            // Random removal can leave fragments that touch nothing, so those are pruned before
            // drawing.
            RemoveSingleRoad();
            //绘制街道


            crossRoad.Clear();
            int x1 = 0;
            int z1 = 0;
            int parkIndex = 2;
            bool isYHB = false;
            foreach (var item in horizontals)
            {
                var lineItem = item;
                //绘制路
                isYHB = false;
                // Segments in horizontals span z from start.y to end.y inclusive and are size
                // cells wide in x. A cell that is already Road is a crossing, recorded in
                // crossRoad.
                for (int dirY = (int)lineItem.start.y; dirY <= lineItem.end.y; dirY++)
                {
                    for (int dirX = 0; dirX < lineItem.size; dirX++)
                    {
                        x1 = dirX + (int)lineItem.start.x;
                        if (grids[x1, dirY].ground == GridType.Road)
                        {
                            crossRoad.Add(new Vector2(x1, dirY));
                            isYHB = true;
                        }
                        else
                        {
                            grids[x1, dirY].ground = GridType.Road;
                        }
                    }
                }
                var start = new Vector2(lineItem.start.x * curCf.grid_size, lineItem.start.y * curCf.grid_size);
                // The plane runs from the start corner to the far edge of the end cell. With
                // grid_size 2, a segment from (10,15) to (10,30) with size 3 gives a plane 6 by 32
                // centered at (23, 46).
                var end = new Vector2((lineItem.end.x + lineItem.size) * curCf.grid_size, (lineItem.end.y + 1) * curCf.grid_size);
                // Segments that overlap existing road each get their own rising height index,
                // starting at 2, so their planes never share a height. Other segments sit at index
                // 1.
                if (isYHB)
                {
                    z1 = parkIndex;
                    parkIndex += 1;
                }
                else
                {
                    z1 = 1;
                }
                CreateGround(curCf.road_ground, new Vector3((start.x + end.x) * 0.5f, GetGroundHeigth(GridType.Road, z1), (start.y + end.y) * 0.5f), new Vector2(end.x - start.x, end.y - start.y));
            }

            z1 = 0;

            // Segments in verticals are handled the same way with the axes swapped: x runs from
            // start.x to end.x, and the width is size cells in z.
            foreach (var item in verticals)
            {
                var lineItem = item;
                //绘制路
                isYHB = false;
                for (int dirX = (int)lineItem.start.x; dirX <= lineItem.end.x; dirX++)
                {
                    for (int dirY = 0; dirY < lineItem.size; dirY++)
                    {
                        z1 = dirY + (int)lineItem.start.y;
                        if (grids[dirX, z1].ground == GridType.Road)
                        {
                            crossRoad.Add(new Vector2(dirX, z1));
                            isYHB = true;
                        }
                        else
                        {
                            grids[dirX, z1].ground = GridType.Road;
                        }
                    }

                }
                var start = new Vector2(lineItem.start.x * curCf.grid_size, lineItem.start.y * curCf.grid_size);
                var end = new Vector2((lineItem.end.x + 1) * curCf.grid_size, (lineItem.end.y + lineItem.size) * curCf.grid_size);

                if (isYHB)
                {
                    x1 = parkIndex;
                    parkIndex += 1;
                }
                else
                {
                    x1 = 1;
                }

                CreateGround(curCf.road_ground, new Vector3((start.x + end.x) * 0.5f, GetGroundHeigth(GridType.Road, x1), (start.y + end.y) * 0.5f), new Vector2(end.x - start.x, end.y - start.y));
            }
        }


        /// <summary>
        /// Lines one side of randomly chosen long road segments with wall pieces, skipping crossing
        /// cells, and marks them Wall.
        /// </summary>
        public static void CreateWall()
        {
            if (string.IsNullOrEmpty(curCf.wall))
            {
                return;
            }

            List<Road> lines = new List<Road>();
            foreach (var item in horizontals)
            {
                // Only segments at least wall_length_min long can carry a wall.
                if (item.Length >= curCf.wall_length_min)
                {
                    lines.Add(item);
                }
            }
            foreach (var item in verticals)
            {
                if (item.Length >= curCf.wall_length_min)
                {
                    lines.Add(item);
                }
            }

            // The count is capped by the number of candidates. With wall_maxCount 5 and 3
            // candidates, counts is 3, so a wall_minCount of 1 gives 1 or 2 walls.
            int counts = curCf.wall_maxCount > lines.Count ? lines.Count : curCf.wall_maxCount;
            int createCounts = curCf.wall_minCount < counts ? rd.Next(curCf.wall_minCount, counts) : counts;
            int index = 0;
            int length = 0;
            int len = 0;
            bool isBefore = false;
            int x = 0;
            int y = 0;
            Vector3 pos = new Vector3();
            GameObject go;
            for (int i = 0; i < createCounts; i++)
            {
                index = rd.Next(0, lines.Count);
                var item = lines[index];
                // Each chosen segment is removed, so no segment gets two walls.
                lines.RemoveAt(index);
                length = item.Length < curCf.wall_length_max ? item.Length : curCf.wall_length_max;
                // The wall length is drawn from [wall_length_min, min(Length, wall_length_max))
                // and laid from the segment start.
                len = rd.Next(curCf.wall_length_min, length);
                isBefore = rd.Next(0, 2) == 0;
                for (int h = 0; h < len; h++)
                {
                    // For dir 1, h advances along x and the row checked is the road's outer row on
                    // the chosen side. For other directions, h advances along z and the outer
                    // column is checked.
                    if (item.dir == 1)
                    {
                        if (isBefore)
                        {
                            x = (int)(item.start.x + h);
                            y = (int)(item.start.y + item.size - 1);
                        }
                        else
                        {
                            x = (int)(item.start.x + h);
                            y = (int)(item.start.y);
                        }
                        // Where that edge cell is a crossing, no piece is placed, leaving a gap at
                        // the junction.
                        if (crossRoad.Contains(new Vector2(x, y)))
                        {
                            continue;
                        }
                        // The piece goes in the cell just outside the road: one past size on the
                        // near side, or one before start on the far side.
                        pos = isBefore ? ToCenterPos(new Vector2(item.start.x + h, item.start.y + item.size)) : ToCenterPos(new Vector2(item.start.x + h, item.start.y - 1));
                    }
                    else
                    {
                        if (isBefore)
                        {
                            x = (int)(item.start.x + item.size - 1);
                            y = (int)(item.start.y + h);
                        }
                        else
                        {
                            x = (int)(item.start.x);
                            y = (int)(item.start.y + h);
                        }

                        if (crossRoad.Contains(new Vector2(x, y)))
                        {
                            continue;
                        }

                        pos = isBefore ? ToCenterPos(new Vector2(item.start.x + item.size, item.start.y + h)) : ToCenterPos(new Vector2(item.start.x - 1, item.start.y + h));
                    }
                    go = CreateGameObject(curCf.wall);
                    go.transform.position = pos;
                    SetGrid(go, GridType.Wall);
                }
            }
        }

        /// <summary>
        /// Places up to park_maxCount parks on the largest free rectangles, optionally shrinks
        /// them, and lays one ground plane per park.
        /// </summary>
        public static void CreatePark()
        {
            parks.Clear();
            if (curCf.park_maxCount <= 0)
            {
                return;
            }
            // The upper bound is park_maxCount + 1, so the count can reach park_maxCount itself.
            int createCount = rd.Next(curCf.park_minCount, curCf.park_maxCount + 1);
            if (createCount <= 0)
            {
                return;
            }
            List<Rect> parkRects = new List<Rect>();
            Rect park;
            for (int i = 0; i < createCount; i++)
            {
                // Each search sees earlier parks already marked Park, so successive parks are the
                // next largest free rectangles. Their sides are at least park_min_side.
                park = maximalRectangle(grids, curCf.size_length, curCf.size_width, curCf.park_min_side, curCf.grid_offset);
                if (park.start == park.end)
                {
                    // A result whose start equals end ends the loop early.
                    break;
                }
                // maximalRectangle returns start.x as the last row and end.x as the first row.
                // Swapping the x values makes start the low corner and end the high corner, both
                // inclusive.
                var temp = new Vector2(park.end.x, park.start.y);
                var end = new Vector2(park.start.x, park.end.y);
                park.start = temp;
                park.end = end;

                for (int x = (int)park.start.x; x <= park.end.x; x++)
                {
                    for (int z = (int)park.start.y; z <= park.end.y; z++)
                    {
                        grids[x, z].ground = GridType.Park;
                    }
                }
                //左下角坐标和右上角坐标
                Debug.Log("park start:" + park.start + " end:" + park.end);
                parkRects.Add(park);
            }


            // Below 10000, each side is trimmed by span × (10000 − park_percent) / 20000 cells. A
            // park spanning x 10 to 29 at 6000 loses 3 cells per side (19 × 4000 × 0.00005 = 3.8),
            // keeping 13 to 26. The trimmed ring goes back to None.
            if (curCf.park_percent < 10000)
            {
                foreach (var item in parkRects)
                {
                    //随机剔除一些结果
                    var parkItem = item;
                    int minXCount = (int)((parkItem.end.x - parkItem.start.x) * (10000 - curCf.park_percent) * 0.00005f);
                    int minZCount = (int)((parkItem.end.y - parkItem.start.y) * (10000 - curCf.park_percent) * 0.00005f);
                    if (minXCount > 0 || minZCount > 0)
                    {
                        park = new Rect();
                        park.start = new Vector2(parkItem.start.x + minXCount, parkItem.start.y + minZCount);
                        park.end = new Vector2(parkItem.end.x - minXCount, parkItem.end.y - minZCount);
                        parks.Add(park);

                        for (int x = (int)parkItem.start.x; x <= parkItem.end.x; x++)
                        {
                            for (int z = (int)parkItem.start.y; z <= parkItem.end.y; z++)
                            {
                                if (parkItem.start.x + minXCount <= x && x <= parkItem.end.x - minXCount && parkItem.start.y + minZCount <= z && z <= parkItem.end.y - minZCount)
                                {
                                    grids[x, z].ground = GridType.Park;
                                }
                                else
                                {
                                    // These reset cells become free again for buildings and
                                    // decorations.
                                    grids[x, z].ground = GridType.None;
                                }
                            }
                        }
                    }
                    else
                    {
                        parks.Add(parkItem);
                    }
                }
            }
            else
            {
                parks.AddRange(parkRects);
            }


            foreach (var item in parks)
            {
                //绘制公园地面
                var parkItem = item;
                var start = new Vector2(parkItem.start.x * curCf.grid_size, parkItem.start.y * curCf.grid_size);
                // end is inclusive, so one cell is added to reach its far edge.
                var end = new Vector2((parkItem.end.x + 1) * curCf.grid_size, (parkItem.end.y + 1) * curCf.grid_size);
                CreateGround(curCf.park_ground, new Vector3((start.x + end.x) * 0.5f, GetGroundHeigth(GridType.Park, 1), (start.y + end.y) * 0.5f), new Vector2(end.x - start.x, end.y - start.y));
            }
        }

        /// <summary>
        /// Scatters building prefabs over free inner cells and marks their footprints Build.
        /// </summary>
        public static void CreateBuild()
        {
            if (curCf.builds == null || curCf.builds.Length == 0 || curCf.build_precent <= 0)
            {
                return;
            }


            List<Vector2> emptyGrids = new List<Vector2>();
            int x_end = curCf.size_length - (int)curCf.grid_offset.x;
            int z_end = curCf.size_width - (int)curCf.grid_offset.y;
            for (int i = (int)curCf.grid_offset.x; i < x_end; i++)
            {
                for (int j = (int)curCf.grid_offset.y; j < z_end; j++)
                {
                    // Candidates must have neither floor nor occupant, which excludes roads, parks
                    // and fence.
                    if (grids[i, j].res == GridType.None && grids[i, j].ground == GridType.None)
                    {
                        emptyGrids.Add(new Vector2(i, j));
                    }
                }
            }


            //过滤不符合要求的格子
            List<Vector2> validGrids = new List<Vector2>();
            foreach (var item in emptyGrids)
            {
                // Each candidate survives with probability build_precent / 10000. For example,
                // 2500 keeps about a quarter.
                if (rd.Next(0, 10000) < curCf.build_precent)
                {
                    validGrids.Add(item);
                }
            }

            if (validGrids.Count <= 0)
            {
                return;
            }
            //将资源预加载出来
            List<GameObject> builds = new List<GameObject>();
            // One probe instance per prefab is created up front. A probe is moved onto a candidate
            // and its colliders tested in place.
            foreach (var item in curCf.builds)
            {
                builds.Add(CreateGameObject(item));
            }
            int gridIndex = 0;
            int gridIndex2 = 0;
            Vector3 pos = new Vector3();
            bool isCanSet = false;
            int buildIndex = 0;
            foreach (var item in validGrids)
            {
                gridIndex = (int)item.x;
                gridIndex2 = (int)item.y;
                //检测可放置空间
                if (grids[gridIndex, gridIndex2].res == GridType.None)
                {
                    pos = ToCenterPos(item);
                    buildIndex = rd.Next(0, builds.Count);
                    builds[buildIndex].transform.position = pos;
                    if (IsCanSet(builds[buildIndex], GridType.None, GridType.None))
                    {
                        SetGrid(builds[buildIndex], GridType.Build);
                        // A successful probe stays in the map, and a fresh instance replaces it as
                        // that prefab's probe.
                        builds[buildIndex] = CreateGameObject(curCf.builds[buildIndex]);
                    }
                    else
                    {
                        isCanSet = false;
                        // If the random prefab does not fit, the others are tried in index order,
                        // first those below it and then those above it. The first one that fits is
                        // placed.
                        for (int i = 0; i < buildIndex; i++)
                        {
                            builds[i].transform.position = pos;
                            if (IsCanSet(builds[i], GridType.None, GridType.None))
                            {
                                SetGrid(builds[i], GridType.Build);
                                isCanSet = true;
                                builds[i] = CreateGameObject(curCf.builds[i]);
                                break;
                            }
                        }
                        if (!isCanSet)
                        {
                            for (int i = buildIndex + 1; i < builds.Count; i++)
                            {
                                builds[i].transform.position = pos;
                                if (IsCanSet(builds[i], GridType.None, GridType.None))
                                {
                                    SetGrid(builds[i], GridType.Build);
                                    isCanSet = true;
                                    builds[i] = CreateGameObject(curCf.builds[i]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Leftover probes are destroyed, so only placed buildings remain.
            for (int i = 0; i < builds.Count; i++)
            {
                GameObject.DestroyImmediate(builds[i]);
            }
        }


        //创建装饰物
        public static void CreateDecoration(string[] decorations, int percent, GridType layer, GridType type)
        {
            if (decorations == null || decorations.Length == 0 || percent <= 0)
            {
                return;
            }


            List<Vector2> emptyGrids = new List<Vector2>();
            int x_end = curCf.size_length - (int)curCf.grid_offset.x;
            int z_end = curCf.size_width - (int)curCf.grid_offset.y;
            for (int i = (int)curCf.grid_offset.x; i < x_end; i++)
            {
                for (int j = (int)curCf.grid_offset.y; j < z_end; j++)
                {
                    if (grids[i, j].ground == layer && grids[i, j].res == GridType.None)
                    {
                        emptyGrids.Add(new Vector2(i, j));
                    }
                }
            }


            //过滤不符合要求的格子
            List<Vector2> validGrids = new List<Vector2>();
            foreach (var item in emptyGrids)
            {
                // The percent is in ten-thousandths, as in CreateBuild.
                if (rd.Next(0, 10000) < percent)
                {
                    validGrids.Add(item);
                }
            }

            if (validGrids.Count <= 0)
            {
                return;
            }
            //将资源预加载出来
            List<GameObject> builds = new List<GameObject>();
            foreach (var item in decorations)
            {
                builds.Add(CreateGameObject(item));
            }
            int gridIndex = 0;
            int gridIndex2 = 0;
            Vector3 pos = new Vector3();
            bool isCanSet = false;
            int buildIndex = 0;
            foreach (var item in validGrids)
            {
                gridIndex = (int)item.x;
                gridIndex2 = (int)item.y;
                //检测可放置空间
                if (grids[gridIndex, gridIndex2].ground == layer)
                {
                    pos = ToCenterPos(item);
                    buildIndex = rd.Next(0, builds.Count);
                    builds[buildIndex].transform.position = pos;
                    // The fit test checks the whole footprint, so a decoration never spills onto a
                    // different floor kind.
                    if (IsCanSet(builds[buildIndex], layer, GridType.None))
                    {
                        SetGrid(builds[buildIndex], type);
                        builds[buildIndex] = CreateGameObject(decorations[buildIndex]);
                    }
                    else
                    {
                        isCanSet = false;
                        for (int i = 0; i < buildIndex; i++)
                        {
                            builds[i].transform.position = pos;
                            if (IsCanSet(builds[i], layer, GridType.None))
                            {
                                SetGrid(builds[i], type);
                                isCanSet = true;
                                builds[i] = CreateGameObject(decorations[i]);
                                break;
                            }
                        }
                        if (!isCanSet)
                        {
                            for (int i = buildIndex + 1; i < builds.Count; i++)
                            {
                                builds[i].transform.position = pos;
                                if (IsCanSet(builds[i], layer, GridType.None))
                                {
                                    SetGrid(builds[i], type);
                                    isCanSet = true;
                                    builds[i] = CreateGameObject(decorations[i]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < builds.Count; i++)
            {
                GameObject.DestroyImmediate(builds[i]);
            }
        }

        /// <summary>
        /// 查找最大最小矩形
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="minSide"></param>
        /// <returns></returns>
        public static Rect maximalRectangle(Grid[,] matrix, int length, int width, int minSide, Vector2 offset)
        {
            Rect rect = new Rect();
            if (matrix == null || width == 0 || length == 0)
            {
                return rect;
            }

            int maxArea = 0;
            int[] nums = new int[width];
            int maxIndex = 0;
            int tempArea = 0;
            int tempIndex = 0;
            int maxCount = 0;
            int tempCount = 0;
            int maxHeight = 0;
            int tempHeight = 0;
            int bestHeight = 0;


            int tempLength = length - (int)offset.x;
            int tempWidth = width - (int)offset.y;
            for (var i = (int)offset.x; i < tempLength; i++)
            {
                for (var j = (int)offset.y; j < tempWidth; j++)
                {
                    // nums[j] counts consecutive free cells along x ending at row i. If column j
                    // is free in rows 3, 4 and 5, nums[j] is 3 at i = 5, and a blocked cell resets
                    // it to 0. Columns outside the inner band stay 0 and act as separators.
                    if (matrix[i, j].ground == GridType.None && matrix[i, j].res == GridType.None)
                        nums[j]++;
                    else
                        nums[j] = 0;
                }

                // largest only writes its ref outputs when it finds a larger area, so they are
                // reset before each row.
                tempHeight = 0;
                tempIndex = 0;
                maxHeight = 0;
                tempArea = largest(nums, (int)offset.y, minSide, ref tempIndex, ref tempHeight, ref maxHeight);
                if (tempArea > maxArea)
                {
                    maxArea = tempArea;
                    maxIndex = tempIndex;
                    maxCount = i;
                    tempCount = tempHeight;
                    bestHeight = maxHeight;
                }
            }
            Debug.Log(string.Format("max rect :{0} left_bottom:({1}, {2}) rigth_top:({3}, {4})", maxArea, maxCount, maxIndex - tempCount + 1, maxCount - bestHeight + 1, maxIndex));
            // start.x is the row where the best rectangle ended, and end.x is its first row. The z
            // range runs from maxIndex − width + 1 to maxIndex. When nothing is found, every
            // tracker stays zero.
            rect.start = new Vector2(maxCount, (maxIndex - tempCount + 1));
            rect.end = new Vector2(maxCount - bestHeight + 1, maxIndex);
            return rect;
        }

        /// <summary>
        /// Stack-based largest rectangle under a histogram, counting only bars of height and width
        /// at least min_side. It returns the area and writes the right edge, width and height
        /// through the refs.
        /// </summary>
        public static int largest(int[] nums, int offset, int min_side, ref int maxIndex, ref int maxCount, ref int maxHeight)
        {
            if (nums == null || nums.Length == 0)
            {
                return 0;
            }

            //保证栈里的数据是递增的
            Stack<int> ss = new Stack<int>();
            int maxArea = 0;
            int area = 0;
            int i = 0;
            int stackIndex = 0;
            int dis = 0;
            // The scan covers indices 0 to len − 1. The extra step at i == len uses height 0 to
            // pop everything left on the stack.
            int len = nums.Length - offset;
            for (; i <= len; i++)
            {
                //  当前元素，和栈中元素比较
                //  小于等于栈顶，栈顶出栈，直到遇到比当前元素小的数
                //  大于栈顶则入栈
                int cur = i == len ? 0 : nums[i];    //最大值入栈位置问题，判断手动直接设置为0,其实！


                while (ss.Count > 0 && cur < nums[ss.Peek()])
                {   //遇到比当前元素小的数出循环
                    stackIndex = ss.Pop();

                    // A popped bar extends right up to i − 1 and left to just past the new stack
                    // top, or to index 0 when the stack is empty. For nums [2,3,3] with min_side
                    // 2, popping index 1 at i = 3 gives width 2, height 3 and area 6, with right
                    // edge 2. Index 0 then gives 2 × 3 = 6, which does not replace it.
                    dis = ss.Count > 0 ? i - 1 - ss.Peek() : i;
                    if (nums[stackIndex] >= min_side && dis >= min_side)
                    {
                        area = nums[stackIndex] * (dis);
                        if (area > maxArea)
                        {
                            maxArea = area;
                            maxIndex = i - 1;
                            maxCount = dis;
                            maxHeight = nums[stackIndex];
                        }
                    }

                }
                //入栈
                ss.Push(i);
            }
            return maxArea;
        }

        #region 支路

        //删除一些无法通行的道路
        public static void RemoveSingleRoad()
        {
            for (int i = 0; i < horizontals.Count; i++)
            {
                if (i > 0)
                {
                    if (horizontals[i - 1].end == horizontals[i].start)
                    {
                        continue;
                    }
                }
                if (i < horizontals.Count - 1)
                {
                    if (horizontals[i].end == horizontals[i + 1].start)
                    {
                        continue;
                    }
                }

                if (!IsOverlapping(horizontals[i], verticals))
                {
                    horizontals.RemoveAt(i);
                    // The index steps back after a removal so the next entry is not skipped.
                    --i;
                }
            }

            for (int i = 0; i < verticals.Count; i++)
            {
                if (i > 0)
                {
                    if (verticals[i - 1].end == verticals[i].start)
                    {
                        continue;
                    }
                }
                if (i < verticals.Count - 1)
                {
                    if (verticals[i].end == verticals[i + 1].start)
                    {
                        continue;
                    }
                }

                if (!IsOverlapping(verticals[i], horizontals))
                {
                    verticals.RemoveAt(i);
                    --i;
                }
            }
            Debug.Log(string.Format("横向路段数目:{0} 纵向路段数目:{1}", horizontals.Count, verticals.Count));
        }


        //将路段插入到指定的list
        public static void Insert(int dir, List<Road> ls, Road line)
        {
            // Zeroed roads from a failed GetRandomRoad are dropped here when IsRoad rejects them.
            if (!line.IsRoad())
            {
                return;
            }
            //插入排序
            for (int i = 0; i < ls.Count; i++)
            {
                if (dir == 1)
                {
                    if (line.start.x < ls[i].start.x)
                    {
                        ls.Insert(i, line);
                        return;
                    }
                }
                else if (line.start.y < ls[i].start.y)
                {
                    ls.Insert(i, line);
                    return;
                }

            }
            ls.Add(line);
        }

        //获取一个随机的路段
        public static Road GetRandomRoad(int dir, List<Road> lines, int size, int roadGap)
        {
            //随机一条主线路：固定X轴或者Z轴。延伸到另一个边界
            //想明白随机范围不能随便
            //起始范围 结束范围 size大小
            int start = 0;
            int end = 0;
            int gapSize = size + roadGap;
            Road road = new Road();
            road.size = size;
            if (dir == 1)
            {
                start = (int)curCf.grid_offset.x + roadGap;
                // The config must leave end above start, meaning the inner length must exceed size
                // plus twice roadGap, or Random.Next throws. With offset 2, gap 3, size 2 and
                // size_length 60, x is drawn from [5, 53).
                end = curCf.size_length - gapSize - (int)curCf.grid_offset.x;
                road.start.x = rd.Next(start, end);
                road.start.y = (int)curCf.grid_offset.y;

                road.dir = 2;
                bool isOverlapping = false;
                // The search only moves forward from the random pick. If every position up to end
                // overlaps, the zeroed road below is returned.
                for (int s = (int)road.start.x; s < end; s++)
                {
                    road.start.x = s;
                    isOverlapping = false;
                    foreach (var line in lines)
                    {
                        if (IsOverlapping(road, line, roadGap, dir))
                        {
                            isOverlapping = true;
                            break;
                        }
                    }
                    if (!isOverlapping)
                    {
                        break;
                    }
                }


                if (isOverlapping)
                {
                    road.start = Vector2.zero;
                    road.end = Vector2.zero;
                }
                else
                {
                    road.end.x = road.start.x;
                    // The road ends on the last inner row, so it spans z from grid_offset.y to
                    // size_width − grid_offset.y − 1.
                    road.end.y = curCf.size_width - (int)curCf.grid_offset.y - 1;
                }
            }
            else
            {
                start = (int)curCf.grid_offset.y + roadGap;
                end = curCf.size_width - gapSize - (int)curCf.grid_offset.y;
                road.start.y = rd.Next(start, end);
                road.start.x = (int)curCf.grid_offset.x;

                road.dir = 1;
                bool isOverlapping = false;
                for (int s = (int)road.start.y; s < end; s++)
                {
                    road.start.y = s;
                    isOverlapping = false;
                    foreach (var line in lines)
                    {
                        if (IsOverlapping(road, line, roadGap, dir))
                        {
                            isOverlapping = true;
                            break;
                        }
                    }
                    if (!isOverlapping)
                    {
                        break;
                    }
                }

                if (isOverlapping)
                {
                    road.start = Vector2.zero;
                    road.end = Vector2.zero;
                }
                else
                {
                    road.end.x = curCf.size_length - (int)curCf.grid_offset.x - 1;
                    road.end.y = road.start.y;
                }
            }

            return road;
        }

        //判断路段是否存在交叠情况
        public static bool IsOverlapping(Road start1, Road start2, int gap, int dir)
        {
            if (dir == 1)
            {
                return ((start1.start.x - gap <= start2.start.x && start2.start.x <= (start1.start.x + start1.size + gap)) || (start1.start.x - gap <= start2.start.x + start2.size && start2.start.x + start2.size <= (start1.start.x + start1.size + gap)));
            }
            else
            {
                return ((start1.start.y - gap <= start2.start.y && start2.start.y <= (start1.start.y + start1.size + gap)) || (start1.start.y - gap <= start2.start.y + start2.size && start2.start.y + start2.size <= (start1.start.y + start1.size + gap)));

            }
        }
        //判断路段是否存在交叠情况
        public static bool IsOverlapping(Road line, List<Road> ls)
        {
            foreach (var item in ls)
            {
                if (line.start == item.start || line.start == item.end || line.end == item.start || line.end == item.end)
                {
                    return true;
                }
            }
            return false;
        }

        public static Vector3 ToPos(Vector2 grid)
        {
            // World position of a cell's low corner at height 0.
            return new Vector3(grid.x * curCf.grid_size, 0, grid.y * curCf.grid_size);
        }

        public static Vector3 ToCenterPos(Vector2 grid)
        {
            // World position of a cell's center at height 0. With grid_size 2, cell (3, 4) maps to
            // (7, 0, 9).
            return new Vector3((grid.x + 0.5f) * curCf.grid_size, 0, (grid.y + 0.5f) * curCf.grid_size);
        }

        public static Vector2 ToGrid(Vector3 pos)
        {
            // Truncates toward zero, so positions between −grid_size and 0 also map to cell 0.
            return new Vector2((int)(pos.x / curCf.grid_size), (int)(pos.z / curCf.grid_size));
        }

        public static Vector3 ToViewCenterPos(Vector2 grid)
        {
            return new Vector3((grid.x + 0.5f) * view_x, 0, (grid.y + 0.5f) * view_z);
        }
        public static Vector2 ToViewGrid(Vector3 pos)
        {
            // View-cell index of a world position, truncated the same way as ToGrid.
            return new Vector2((int)(pos.x / view_x), (int)(pos.z / view_z));
        }
        #endregion

        #endregion


        //判断是否为可用位置
        public static bool IsEmptyGrid(Vector2 grid, int occupiedRadiu)
        {
            int min_x = (int)grid.x - occupiedRadiu;
            int min_z = (int)grid.y - occupiedRadiu;
            if (min_x < start_coord_x || min_z < start_coord_z)
            {
                return false;
            }
            int max_x = (int)grid.x + occupiedRadiu;
            int max_z = (int)grid.y + occupiedRadiu;
            if (max_x >= end_coord_x || max_z >= end_coord_z)
            {
                return false;
            }

            for (int x = min_x; x <= max_x; x++)
            {
                for (int z = min_z; z <= max_z; z++)
                {
                    if (grids[x, z].obstacle == true)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Optional extra test a caller supplies to accept or reject a candidate cell.
        /// </summary>
        public delegate bool IsFitCallBack(Vector2 grid);

        //随机获取一个可用位置
        public static Vector3 GetRandom(int occupiedRadiu, IsFitCallBack isFitCallBack = null)
        {
            Vector2 min = new Vector2(curCf.grid_offset.x, curCf.grid_offset.y);
            Vector2 max = new Vector2(curCf.size_length - (int)curCf.grid_offset.x, curCf.size_width - (int)curCf.grid_offset.y);
            var minX = rd.Next((int)min.x, (int)max.x);
            var minZ = rd.Next((int)min.y, (int)max.y);
            var gird = new Vector2(minX, minZ);
            if (!IsEmptyGrid(gird, occupiedRadiu) || (isFitCallBack != null && !isFitCallBack(gird)))
            {
                int range = curCf.size_length > curCf.size_width ? curCf.size_length : curCf.size_width;
                // The search starts at ring 1 because the random cell itself was already tested.
                gird = GetRandomCoord(new Vector2(minX, minZ), occupiedRadiu, 1, range, isFitCallBack);
                if (gird.x == int.MinValue && gird.y == int.MinValue)
                {
                    Debug.LogError("未找到符合条件的空位!");
                    gird = new Vector2(minX, minZ);
                }
            }
            return ToCenterPos(gird);
        }

        /// <summary>
        /// Looks for a free cell whose ring distance from center lies between min and max world
        /// units, widening the search when that band fails.
        /// </summary>
        public static Vector3 GetRandom(Vector3 center, int occupiedRadiu, float min, float max, IsFitCallBack isFitCallBack = null)
        {
            // World distances become cell counts. With grid_size 2, min 10 and max 30 become rings
            // 5 and 15.
            int minRange = (int)(min / curCf.grid_size);
            int maxRange = (int)(max / curCf.grid_size);
            int sceneX = end_coord_x - start_coord_x;
            int sceneZ = end_coord_z - start_coord_z;
            int sceneRange = sceneX > sceneZ ? sceneX : sceneZ;


            //预处理
            if (minRange >= sceneRange)
            {
                // sceneRange is the larger inner dimension in cells. If min already reaches it,
                // the band becomes 60% to 100% of it. A max that is too large or not above min is
                // raised to sceneRange.
                minRange = (int)(sceneRange * 0.6f);
                maxRange = sceneRange;
            }
            else if (maxRange > sceneRange || maxRange <= minRange)
            {
                maxRange = sceneRange;
            }


            Vector2 random = Vector2.zero;
            if (minRange < maxRange)
            {
                // Starting from a random ring inside the band spreads results through the band
                // instead of always favouring the inner edge.
                int minRangeItem = rd.Next(minRange, maxRange);
                Vector2 centerItem = ToGrid(center);
                random = GetRandomCoord(centerItem, occupiedRadiu, minRangeItem, maxRange, isFitCallBack);
                if (random.x == int.MinValue && random.y == int.MinValue)
                {
                    //如果未找到符合要求的就继续寻找
                    if (minRangeItem > minRange)
                    {
                        //开始到最小
                        random = GetRandomCoord(centerItem, occupiedRadiu, minRange, minRangeItem, isFitCallBack);
                    }
                    if (random.x == int.MinValue && random.y == int.MinValue)
                    {
                        //最大到结束
                        if (maxRange < sceneRange)
                        {
                            random = GetRandomCoord(centerItem, occupiedRadiu, maxRange, sceneRange, isFitCallBack);
                        }
                    }

                    if (random.x == int.MinValue && random.y == int.MinValue)
                    {
                        //开始到最小
                        if (0 < minRange)
                        {
                            random = GetRandomCoord(centerItem, occupiedRadiu, 0, minRange, isFitCallBack);
                        }
                    }
                }
            }


            if (random.x == int.MinValue && random.y == int.MinValue)
            {
                Debug.LogError("未找到符合条件的空位!");
                // The last fallback is a plain random inner cell, which ignores center and the
                // callback.
                return GetRandom(0);
            }
            return ToCenterPos(random);
        }

        /// <summary>
        /// Walks square rings of radius minRange to maxRange − 1 around center and returns the
        /// first acceptable cell found, or (int.MinValue, int.MinValue) when none is found.
        /// </summary>
        public static Vector2 GetRandomCoord(Vector2 center, int occupiedRadiu, int minRange, int maxRange, IsFitCallBack isFitCallBack)
        {
            int range = minRange;
            Vector2 leftDow, topRigth;
            int randomIndex = 0;

            for (; range < maxRange; range++)
            {
                // The shared cache is cleared for each ring, so the callback must not start
                // another search.
                randomCache.Clear();
                //左边
                leftDow.x = center.x - range;
                leftDow.y = center.y + range;
                topRigth.x = center.x + range;
                topRigth.y = center.y + range;
                // A side is skipped when its row or column lies beyond the inner bounds, and
                // single cells are clipped to the bounds. The low row and low column are only
                // taken when strictly past start_coord_z or start_coord_x.
                if (leftDow.y < end_coord_z)
                {
                    for (int i = (int)leftDow.x; i < topRigth.x; i++)
                    {
                        if (i >= start_coord_x && i < end_coord_x)
                        {
                            randomCache.Add(new Vector2(i, leftDow.y));
                        }
                    }
                }

                //上边
                leftDow.x = center.x + range;
                leftDow.y = center.y + range;
                topRigth.x = center.x + range;
                topRigth.y = center.y - range;
                if (leftDow.x < end_coord_x)
                {
                    for (int i = (int)leftDow.y; i > topRigth.y; i--)
                    {
                        if (i >= start_coord_z && i < end_coord_z)
                        {
                            randomCache.Add(new Vector2(leftDow.x, i));
                        }
                    }
                }

                //右边
                leftDow.x = center.x + range;
                leftDow.y = center.y - range;
                topRigth.x = center.x - range;
                topRigth.y = center.y - range;
                if (leftDow.y > start_coord_z)
                {
                    for (int i = (int)leftDow.x; i > topRigth.x; i--)
                    {
                        if (i >= start_coord_x && i < end_coord_x)
                        {
                            randomCache.Add(new Vector2(i, leftDow.y));
                        }
                    }
                }

                //下边
                leftDow.x = center.x - range;
                leftDow.y = center.y - range;
                topRigth.x = center.x - range;
                topRigth.y = center.y + range;
                if (leftDow.x > start_coord_x)
                {
                    for (int i = (int)leftDow.y; i < topRigth.y; i++)
                    {
                        if (i >= start_coord_z && i < end_coord_z)
                        {
                            randomCache.Add(new Vector2(leftDow.x, i));
                        }
                    }
                }


                if (randomCache.Count > 0)
                {
                    // The scan starts at a random index, runs forward, then wraps back from just
                    // before it. The first cell that passes IsEmptyGrid and the callback wins, so
                    // cells right after a blocked run are picked more often.
                    randomIndex = rd.Next(0, randomCache.Count);
                    for (int i = randomIndex; i < randomCache.Count; i++)
                    {
                        if (IsEmptyGrid(randomCache[i], occupiedRadiu))
                        {
                            if (isFitCallBack != null)
                            {
                                //如果不符合条件放弃
                                if (!isFitCallBack(randomCache[i]))
                                {
                                    continue;
                                }
                            }
                            return randomCache[i];
                        }
                    }
                    for (int i = randomIndex - 1; i >= 0; i--)
                    {
                        if (IsEmptyGrid(randomCache[i], occupiedRadiu))
                        {
                            if (isFitCallBack != null)
                            {
                                //如果不符合条件放弃
                                if (!isFitCallBack(randomCache[i]))
                                {
                                    continue;
                                }
                            }
                            return randomCache[i];
                        }
                    }
                }
            }


            return new Vector2(int.MinValue, int.MinValue);
        }

        /// <summary>
        /// Appends a square block of seat positions to seats, spaced size apart, without clearing
        /// the list. The block is colnum × colnum with colnum = floor(√num) + 1, so it always holds
        /// more than num seats. For num 4, colnum is 3 and 9 seats are added. num 0 still adds one
        /// seat.
        /// </summary>
        public static void GetSeats(Vector3 center, float size, int num, List<Vector3> seats)
        {
            int colnum = (int)(System.Math.Sqrt(num) + 1);
            float start_z = 0;

            for (int h = 0; h < colnum; h++)
            {
                // Even rows go below center and odd rows above, stepping outward with integer h /
                // 2. Rows 0, 1 and 2 sit at offsets −size/2, +size/2 and −3·size/2 from center.z.
                if (h % 2 == 0)
                {
                    start_z = center.z - size * 0.5f - h / 2 * size;
                }
                else
                {
                    start_z = center.z + size * 0.5f + h / 2 * size;
                }

                for (int g = 0; g < colnum; g++)
                {
                    // Columns alternate sides of center.x in the same outward pattern as the rows.
                    if (g % 2 == 0)
                    {
                        seats.Add(new Vector3(center.x - size * 0.5f - g / 2 * size, center.y, start_z));
                    }
                    else
                    {
                        seats.Add(new Vector3(center.x + size * 0.5f + g / 2 * size, center.y, start_z));
                    }
                }
            }
        }


        /// <summary>
        /// Reused buffer holding one ring's candidate cells in GetRandomCoord.
        /// </summary>
        private static List<Vector2> randomCache = new List<Vector2>();

        /// <summary>
        /// Road segments left after cutting, deletion and pruning. CreateRoad fills them and
        /// CreateWall reads them.
        /// </summary>
        public static List<Road> horizontals = new List<Road>();
        public static List<Road> verticals = new List<Road>();
        /// <summary>
        /// Cells where road segments overlap, in the order found, possibly repeated. CreateWall
        /// skips these.
        /// </summary>
        public static List<Vector2> crossRoad = new List<Vector2>();
        /// <summary>
        /// Final park rectangles, after trimming, with inclusive cell corners.
        /// </summary>
        public static List<Rect> parks = new List<Rect>();
    }
}
