namespace CYDAVIK.SpruceMVC.Unity.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using CYDAVIK.SpruceMVC.Interfaces;
    using CYDAVIK.SpruceMVC.Unity.Core;
    using CYDAVIK.SpruceMVC.Unity.Core.Injection;
    using CYDAVIK.SpruceMVC.Unity.Interfaces;
    using UnityEngine;
    using Xunit;

    public class UnityViewInjectorTests
    {
        private static readonly GameObject Untouched = new GameObject("Untouched");

        private class Marker : MonoBehaviour
        {
        }

        private class CustomLifeCycle : UnityLifeCycleComponent
        {
        }

        private class SceneView : IView
        {
            [InjectReference]
            public GameObject Root;

            [InjectReference("/")]
            public Transform RootTransform { get; set; }

            [InjectReference("A/B")]
            public Transform Grandchild;

            [InjectReference("A/B")]
            public Marker Marker { get; set; }

            [InjectReference("A")]
            public Marker NoMarker;

            [InjectReference("A")]
            public IUnityLifeCycleComponent LifeCycle;

            [InjectReference("A/B")]
            public CustomLifeCycle CustomLifeCycle;

            [InjectReference("A/Missing")]
            public GameObject Missing = Untouched;
        }

        private class BaseView : IView
        {
            [InjectReference("Panel")]
            private Transform _panel;

            [InjectReference("Panel")]
            public GameObject Panel;

            public Transform PrivatePanel => _panel;
        }

        private class MenuView : BaseView
        {
            [InjectReference("Title")]
            public GameObject Title;
        }

        private class SlotView : IView
        {
            [InjectReference("Slot")]
            public GameObject Slot;
        }

        private class OwnSlotView : SlotView
        {
        }

        private class InheritedSlotView : SlotView
        {
        }

        private class Middleware : IUnityViewInjectorMiddleware
        {
            public readonly List<string> Calls = new List<string>();

            public void OnPreViewInjection(IUnityMvcRequest unitySpruceRequest, IView view,
                List<MemberToReferenceMap> injectReferences)
            {
                Calls.Add($"pre {(view as SlotView)?.Slot?.name} {Names(injectReferences)}");
            }

            public void OnPostViewInjection(IUnityMvcRequest unitySpruceRequest, IView view,
                List<MemberToReferenceMap> injectReferences)
            {
                Calls.Add($"post {(view as SlotView)?.Slot?.name} {Names(injectReferences)}");
            }

            private static string Names(List<MemberToReferenceMap> injectReferences)
            {
                return string.Join(",", injectReferences.Select(link => link.Member.Name));
            }
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static TView Inject<TView>(UnityViewInjector injector, GameObject root, object category = null)
            where TView : IView, new()
        {
            var request = new UnityMvcRequestFactory().Create().WithRootGameObject(root);
            request.ViewCategory = category;
            var view = new TView();
            injector.Inject(request, view);
            return view;
        }

        [Fact]
        public void InjectFillsMembersFromPathsUnderTheRoot()
        {
            var root = new GameObject("Root");
            var a = Child(root, "A");
            var b = Child(a, "B");
            var marker = b.AddComponent<Marker>();
            var customLifeCycle = b.AddComponent<CustomLifeCycle>();

            var view = Inject<SceneView>(new UnityViewInjector(), root);

            Assert.Same(root, view.Root);
            Assert.Same(root.transform, view.RootTransform);
            Assert.Same(b.transform, view.Grandchild);
            Assert.Same(marker, view.Marker);
            Assert.Null(view.NoMarker);
            Assert.Same(a.GetComponent(typeof(UnityLifeCycleComponent)), view.LifeCycle);
            Assert.NotNull(view.LifeCycle);
            Assert.Same(customLifeCycle, view.CustomLifeCycle);
            Assert.Same(Untouched, view.Missing);

            var empty = Inject<SceneView>(new UnityViewInjector(), null);
            Assert.Null(empty.Root);
            Assert.Null(empty.RootTransform);
            Assert.Null(empty.LifeCycle);
        }

        [Fact]
        public void InjectFillsBaseViewMembersOnce()
        {
            var root = new GameObject("Root");
            var panel = Child(root, "Panel");
            var title = Child(root, "Title");
            var injector = new UnityViewInjector();
            var middleware = new Middleware();
            injector.RegisterMiddleware(middleware);

            var view = Inject<MenuView>(injector, root);

            Assert.Same(panel.transform, view.PrivatePanel);
            Assert.Same(panel, view.Panel);
            Assert.Same(title, view.Title);
            Assert.Equal("post  Title,_panel,Panel", middleware.Calls[1]);
        }

        [Fact]
        public void VariablesRedirectPathsPerViewTypeAndCategory()
        {
            var root = new GameObject("Root");
            foreach (var name in new[] { "Slot", "Own", "OwnRed", "Base" })
            {
                Child(root, name);
            }
            var injector = new UnityViewInjector();
            injector.SetVariable<OwnSlotView>("Slot", "Own");
            injector.SetVariable<OwnSlotView>("Slot", "OwnRed", "red");
            injector.SetVariable<SlotView>("Slot", "Base");

            Assert.Equal("Own", Inject<OwnSlotView>(injector, root).Slot.name);
            Assert.Equal("OwnRed", Inject<OwnSlotView>(injector, root, "red").Slot.name);
            Assert.Equal("Slot", Inject<OwnSlotView>(injector, root, "blue").Slot.name);
            Assert.Equal("Base", Inject<InheritedSlotView>(injector, root).Slot.name);
            Assert.Equal("Base", injector.GetVariable<InheritedSlotView>("Slot"));
        }

        [Fact]
        public void MiddlewareRunsOnceBeforeAndAfterInjection()
        {
            var root = new GameObject("Root");
            Child(root, "Slot");
            var injector = new UnityViewInjector();
            var middleware = new Middleware();
            injector.RegisterMiddleware(middleware);
            injector.RegisterMiddleware(middleware);

            Inject<SlotView>(injector, root);

            Assert.Equal(new[] { "pre  Slot", "post Slot Slot" }, middleware.Calls);
        }
    }
}
