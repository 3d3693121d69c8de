/*
 * Checks the config loading against the shipped tables: that every category loads, that two-key
 * tables, the trigger index and the star lookup answer from the data, and that a malformed record
 * fails with the reader's parse error.
 */
using System;
using System.Linq;
using ExcelTool;
using Hotfix;
using Hotfix.Config;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Shares the Client fixture and the "engine" collection, so these tests run after the program
    /// has started and never alongside other engine tests.
    /// </summary>
    [Collection("engine")]
    public class ConfigTests
    {
        [Fact]
        public void BothPassesLoadEveryCategoryFromTheShippedTables()
        {
            Engine.Init();
            new LoadConfigTask(1, false).Do();
            foreach (var category in typeof(ConfigManager).Assembly.GetTypes().Where(t => t.IsDefined(typeof(ConfigAttribute), false)))
            {
                // Each category's base type is generic, and its first type argument is the config
                // record type.
                var configType = category.BaseType.GetGenericArguments()[0];
                // A category counts as loaded if either lookup finds it.
                Assert.True(ConfigManager.Instance.GetCategory(configType) != null || ConfigManager.Instance.GetCategory2(configType) != null, configType.Name);
            }
        }

        [Fact]
        public void TwoKeyTablesTriggerLookupAndStarValuesAnswerFromTheData()
        {
            Assert.Equal("bg_2", ConfigManager.Instance.Get<StoryConfig>(1, 2).bg);
            Assert.Equal(new[] { 1, 2 }, ConfigManager.Instance.GetDic<StoryConfig>(1).Keys.OrderBy(k => k));
            // Trigger entries for meeting an NPC must appear in id order 1, 2.
            Assert.Equal(new[] { 1, 2 }, StoryConfigCategory.triggerDic[(int)StoryTriggerType.Meet_Npc].Select(s => s.Id));
            Assert.Equal(2, NpcStarConfigCategory.GetStarVal(150).Id);
            Assert.Equal(3, NpcStarConfigCategory.GetStarVal(500).Id);
        }

        [Fact]
        public void ARecordWithAnUnknownTagFailsAsTheReaderSays()
        {
            var record = new MMO_MemoryStream();
            record.WriteByte(0);
            record.WriteInt(7);
            record.WriteByte(9);
            record.WriteInt(1);
            var table = new MMO_MemoryStream();
            // The table is the record prefixed by its byte length, read from position 0.
            table.WriteInt((int)record.Length);
            record.WriteTo(table);
            int position = 0;
            var error = Assert.Throws<Exception>(() => new PlayerConfig().Init(table.ToArray(), ref position));
            Assert.Contains("解析错误: PlayerConfig", error.Message);
        }
    }
}
