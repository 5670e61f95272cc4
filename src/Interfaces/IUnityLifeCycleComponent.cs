namespace CYDAVIK.SpruceMVC.Unity.Interfaces
{
    using System;

    /// <summary>
    ///     represents a component that provides a callback mechanism for events that occur
    /// </summary>
    public interface IUnityLifeCycleComponent
    {
        /// <summary>
        ///     event send on destroy
        /// </summary>
        event EventHandler Destroyed;

        /// <summary>
        ///     event sent on enable
        /// </summary>
        event EventHandler Enabled;

        /// <summary>
        ///     event sent on disable
        /// </summary>
        event EventHandler Disabled;

        /// <summary>
        ///     event sent on wake
        /// </summary>
        event EventHandler Awoke;

        /// <summary>
        ///     event sent on start
        /// </summary>
        event EventHandler Started;

        /// <summary>
        ///     event sent on update
        /// </summary>
        event EventHandler Updated;

        /// <summary>
        ///     event sent on late update
        /// </summary>
        event EventHandler LateUpdated;

        /// <summary>
        ///     event sent on fixed update
        /// </summary>
        event EventHandler FixedUpdated;
    }
}
