/*
 * Drives scene components through the engine loop: each test calls Engine.Init, builds or spawns
 * objects, advances frames with Engine.Step or Client.Run, asserts, then destroys what it made.
 * The class is in the "engine" collection, so its tests share the Client that xUnit injects
 * through the constructor and run one at a time against the shared engine state.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    [Collection("engine")]
    public class MainScriptTests
    {
        private readonly Client client;

        public MainScriptTests(Client client)
        {
            this.client = client;
        }

        [Fact]
        public void PressExtentFiresItsLongPressOnlyAfterItsTimeAndNoClickOnRelease()
        {
            Engine.Init();
            var go = new GameObject("press");
            var press = go.AddComponent<PressExtent>();
            int pressed = 0, clicked = 0;
            press.onPress = () => pressed++;
            press.onClick = () => clicked++;
            var data = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            // Steps until the summed frame time reaches pressDurationTime, and the long press must
            // not have fired yet; the ten extra steps below carry it past that threshold.
            for (float t = 0; t < press.pressDurationTime; t += Engine.DeltaTime) Engine.Step();
            Assert.Equal(0, pressed);
            for (int i = 0; i < 10; i++) Engine.Step();
            Assert.True(pressed > 0);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            // A release that ends a long press must not count as a click, so onClick stays at zero
            // even after the click event and further frames.
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
            for (int i = 0; i < 10; i++) Engine.Step();
            Assert.Equal(0, clicked);
            Object.Destroy(go);
        }

        [Fact]
        public void NewTextShowsTheLanguageTableEntryForItsKey()
        {
            Engine.Init();
            var go = new GameObject("text");
            var text = go.AddComponent<NewText>();
            // The key field is non-public, so it is set by reflection; the following Step lets the
            // component resolve it against the language table.
            typeof(NewText).GetField("key", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(text, "map_tip_meetjf");
            Engine.Step();
            Assert.Equal("遭遇劫匪!", text.text);
            Object.Destroy(go);
        }
    
        [Fact]
        public void SceneScriptsSpawnedWithTheirComponentsRunAndTheArrowScrollsItsMaterial()
        {
            var text = client.Run("spawn MapArrow MeshRenderer", "spawn UVAni MeshRenderer", "spawn Laser LineRenderer UVAni",
                "spawn BG_Drag Canvas CanvasScaler", "spawn MapLine1 RawImage", "frames 3");
            SDKTool.UpgradeVersion("game.apk");
            var arrow = Shell.Find("MapArrow");
            arrow.GetComponent<MapArrow>().SetLine(Vector3.zero, new Vector3(0, 0, 10));
            text += client.Run("frames 3");
            // Output from both runs is checked, so an exception logged during the spawn frames or
            // the frames after SetLine fails the test.
            Assert.DoesNotContain("[Exception]", text);
            Assert.True(arrow.GetComponent<Renderer>().material.mainTextureOffset.y > 0);
            foreach (var name in new[] { "MapArrow", "UVAni", "Laser", "BG_Drag", "MapLine1" })
                Object.Destroy(Shell.Find(name));
        }
    }
}
