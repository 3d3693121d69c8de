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
            for (float t = 0; t < press.pressDurationTime; t += Engine.DeltaTime) Engine.Step();
            Assert.Equal(0, pressed);
            for (int i = 0; i < 10; i++) Engine.Step();
            Assert.True(pressed > 0);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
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
            typeof(NewText).GetField("key", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(text, "map_tip_meetjf");
            Engine.Step();
            Assert.Equal("遭遇劫匪!", text.text);
            Object.Destroy(go);
        }
    }
}
