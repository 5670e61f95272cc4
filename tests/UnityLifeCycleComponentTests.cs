namespace CYDAVIK.SpruceMVC.Unity.Tests
{
    using System;
    using System.Collections.Generic;
    using CYDAVIK.SpruceMVC.Interfaces;
    using CYDAVIK.SpruceMVC.Unity.Core;
    using CYDAVIK.SpruceMVC.Unity.Core.Injection;
    using CYDAVIK.SpruceMVC.Unity.Interfaces;
    using UnityEngine;
    using Xunit;

    public class UnityLifeCycleComponentTests
    {
        private class LifeCycleView : IView
        {
            [InjectReference]
            public IUnityLifeCycleComponent LifeCycle;
        }

        [Fact]
        public void EngineMessagesRaiseEventsUntilDestroyed()
        {
            var root = new GameObject("Root");
            var view = new LifeCycleView();
            new UnityViewInjector().Inject(new UnityMvcRequestFactory().Create().WithRootGameObject(root), view);
            var lifeCycle = view.LifeCycle;
            var events = new List<string>();
            EventHandler Record(string name) => (sender, e) =>
            {
                Assert.Same(lifeCycle, sender);
                events.Add(name);
            };
            lifeCycle.Awoke += Record("Awoke");
            lifeCycle.Enabled += Record("Enabled");
            lifeCycle.Started += Record("Started");
            lifeCycle.Updated += Record("Updated");
            lifeCycle.LateUpdated += Record("LateUpdated");
            lifeCycle.FixedUpdated += Record("FixedUpdated");
            lifeCycle.Disabled += Record("Disabled");
            lifeCycle.Destroyed += Record("Destroyed");

            foreach (var message in new[]
                { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "FixedUpdate", "OnDisable", "OnDestroy" })
            {
                root.SendMessage(message);
            }
            root.SendMessage("Update");
            root.SendMessage("OnDestroy");

            Assert.Equal(new[]
            {
                "Awoke", "Enabled", "Started", "Updated", "LateUpdated", "FixedUpdated", "Disabled", "Destroyed"
            }, events);
        }
    }
}
