/*
 * Checks the random map generator in RandomMapTool. One test feeds it a hand-made
 * RandomSceneConfig and inspects the resulting grid. The other loads level 1's config, regenerates
 * its map 300 times and asks each layout for a trap cell. Both work on RandomMapTool's static
 * state, which each Create or LoadRandomMap replaces.
 */
using System.Linq;
using Hotfix.Level;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    [Collection("engine")]
    public class MapTests
    {
        [Fact]
        public void RandomMapToolLaysRoadsParksAndBuildingsWithinTheConfiguredBounds()
        {
            Engine.Init();
            RandomMapTool.curCf = new RandomSceneConfig
            {
                size_length = 40, size_width = 30, grid_size = 1, grid_offset = new Vector2(4, 3),
                ground = "ground", park_ground = "park", road_ground = "road", fence = "fence", wall = "wall",
                mainRoad_size = 2, mainRoad_minCount = 1, mainRoad_maxCount = 2, mainRoad_gap = 8,
                sideRoad_size = 1, sideRoad_minCount = 1, sideRoad_maxCount = 2, sideRoad_gap = 5, delete_road_percent = 10,
                wall_length_min = 3, wall_length_max = 6, wall_minCount = 1, wall_maxCount = 2,
                park_minCount = 1, park_maxCount = 2, park_min_side = 3, park_percent = 50,
                builds = new[] { "house" }, build_precent = 2000, empty_decorations = new[] { "tree" }, empty_decorations_precent = 10,
                road_decorations = new[] { "lamp" }, road_decorations_precent = 5, park_decorations = new[] { "bush" }, park_decorations_precent = 20,
            };
            RandomMapTool.isRunning = true;
            RandomMapTool.Create();

            var grids = RandomMapTool.grids;
            Assert.Equal(40, grids.GetLength(0));
            Assert.Equal(30, grids.GetLength(1));
            var cells = Enumerable.Range(0, 40).SelectMany(x => Enumerable.Range(0, 30).Select(z => (x, z, g: grids[x, z]))).ToList();
            Assert.Contains(cells, c => c.g.ground == GridType.Road);
            Assert.Contains(cells, c => c.g.res == GridType.Build);
            // grid_offset (4, 3) keeps builds and parks that far from every edge: on a 40 by 30
            // grid, x must lie in 4..35 and z in 3..26.
            bool Inside((int x, int z, Grid g) c) => c.x >= 4 && c.x < 36 && c.z >= 3 && c.z < 27;
            Assert.All(cells.Where(c => c.g.res == GridType.Build || c.g.ground == GridType.Park), c => Assert.True(Inside(c), $"{c.x},{c.z}"));
            // park_maxCount is 2, so a higher count means the limit was not applied.
            Assert.InRange(RandomMapTool.parks.Count, 0, 2);
        }

        [Fact]
        public void EveryLayoutOfTheFirstLevelLeavesACellForItsTrap()
        {
            Engine.Init();
            new Hotfix.LoadConfigTask(1, false).Do();
            var battle = Hotfix.Battle.BattleManager.Instance;
            // Layouts are random, so 300 rounds give the generator many chances to produce a
            // layout with no cell for the trap.
            for (int i = 0; i < 300; i++)
            {
                battle.LoadRandomMap(1, 1);
                var pos = RandomMapTool.GetRandom(2, battle.IsGridFitTrap);
                // InRange is inclusive, so these bounds are the offset (4, 3) and the grid size
                // minus that offset.
                Assert.InRange(pos.x, 4, 36);
                Assert.InRange(pos.z, 3, 27);
            }
        }
    }
}
