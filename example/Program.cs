namespace Example
{
    using System;
    using CYDAVIK.SpruceMVC.Interfaces;
    using CYDAVIK.SpruceMVC.Unity.Core;
    using CYDAVIK.SpruceMVC.Unity.Core.Injection;
    using CYDAVIK.SpruceMVC.Unity.Interfaces;
    using UnityEngine;

    /// <summary>
    ///     The example's own component, held by the grandchild.
    /// </summary>
    public class Spinner : MonoBehaviour
    {
    }

    /// <summary>
    ///     The game's view, filled from the scene by the injector.
    /// </summary>
    public class MenuView : IView
    {
        [InjectReference("Panel")]
        public GameObject Panel;

        [InjectReference("Panel/Icon")]
        public Transform Icon { get; set; }

        [InjectReference("Panel/Icon")]
        public Spinner Spinner;

        [InjectReference("Panel")]
        public IUnityLifeCycleComponent LifeCycle;
    }

    /// <summary>
    ///     Plays the engine's part and the game's: builds a scene, injects a view and sends the
    ///     engine's messages.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var root = new GameObject("Menu");
            var panel = new GameObject("Panel");
            panel.transform.SetParent(root.transform);
            var icon = new GameObject("Icon");
            icon.transform.SetParent(panel.transform);
            icon.AddComponent<Spinner>();

            var injector = new UnityViewInjector();
            var request = new UnityMvcRequestFactory().Create().WithRootGameObject(root);
            var view = new MenuView();
            injector.Inject(request, view);

            Console.WriteLine($"Panel: GameObject {view.Panel.name}");
            Console.WriteLine($"Icon: Transform of {view.Icon.name}");
            Console.WriteLine($"Spinner: {view.Spinner.GetType().Name} on {view.Spinner.name}");
            Console.WriteLine($"LifeCycle: {view.LifeCycle.GetType().Name} on {((Component)view.LifeCycle).name}");

            view.LifeCycle.Started += (sender, e) => Console.WriteLine("event: Started");
            view.LifeCycle.Updated += (sender, e) => Console.WriteLine("event: Updated");
            view.LifeCycle.Destroyed += (sender, e) => Console.WriteLine("event: Destroyed");
            foreach (var message in new[] { "Start", "Update", "OnDestroy" })
            {
                Console.WriteLine($"engine sends {message} to {panel.name}");
                panel.SendMessage(message);
            }
        }
    }
}
