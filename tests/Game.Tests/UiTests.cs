/*
 * Tests UI frames and timing services on the shared engine: a frame opened, closed and reopened
 * from a button, an interval task on TimeSystem, and EventDispatcher's delayed events.
 */
using System.Collections.Generic;
using Hotfix;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    [Collection("engine")]
    public class UiTests
    {
        private readonly Client client;

        public UiTests(Client client)
        {
            this.client = client;
        }

        [Fact]
        public void FramesOpenOnTheirLayerCloseAndReopenFromAViewButtonThroughItsFunction()
        {
            Engine.Init();
            var frame = UIManager.Instance.Show(FrameType.ReconnectTipPanel);
            Assert.Same(frame, UIManager.Instance.Find(FrameType.ReconnectTipPanel));
            Assert.Equal("Layer_5", frame.panel.transform.parent.name);
            // Closing keeps the frame object but marks it Close and deactivates its panel, so the
            // later click reopens this same instance.
            UIManager.Instance.CloseFrame(FrameType.ReconnectTipPanel);
            Assert.Equal(FrameState.Close, frame.State);
            Assert.False(frame.panel.activeSelf);

            var go = new GameObject("btn_reconnect");
            var click = go.AddComponent<OnclickEvent>();
            // OnclickEvent names the action to run on click, here ShowFrame with the frame's name
            // as its parameter.
            click.eventType = "ShowFrame";
            click.eventParam = "ReconnectTipPanel";
            go.AddComponent<NewButton>();
            client.Run("click btn_reconnect");
            Assert.Equal(FrameState.Show, frame.State);
            UIManager.Instance.CloseFrame(FrameType.ReconnectTipPanel);
            Object.Destroy(go);
        }

        [Fact]
        public void IntervalTaskFiresOnScheduleAndDelayRunMergesByItsFlag()
        {
            Engine.Init();
            int fired = 0;
            var task = new IntervalTask(100, () => fired++);
            long start = Hotfix.Game.nowTime;
            SystemManager.Get<TimeSystem>().Add(task);
            client.Run("wait 0.55");
            SystemManager.Get<TimeSystem>().Remove(task.Id);
            // Expected firings follow elapsed game time at one per 100 units: with 550 elapsed,
            // expected is 5 and fired may be 3 to 6, allowing for frame timing.
            long expected = (Hotfix.Game.nowTime - start) / 100;
            Assert.InRange(fired, expected - 2, expected + 1);
            Assert.True(fired >= 3);

            var seen = new List<long>();
            System.Action<EventPackage> record = e => seen.Add(e.param1);
            EventDispatcher.Instance.Register(EventIdType.ShowChatInfo, record);
            // Two flagged packages for the same event merge, keeping the first (1); the unflagged
            // third (3) is queued separately, so after one frame the handler sees 1 then 3.
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.ShowChatInfo, 1), true);
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.ShowChatInfo, 2), true);
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.ShowChatInfo, 3));
            client.Run("frames 1");
            EventDispatcher.Instance.RemoveRegister(EventIdType.ShowChatInfo, record);
            Assert.Equal(new long[] { 1, 3 }, seen);
        }
    }
}
