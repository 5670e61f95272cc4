namespace CYDAVIK.SpruceMVC.Unity.Core
{
    using System;
    using CYDAVIK.SpruceMVC.Unity.Interfaces;
    using UnityEngine;

    /// <summary>
    /// Relays each Unity lifecycle callback as a plain event so views can react without deriving
    /// from MonoBehaviour. Every event is raised with this component as sender and empty EventArgs.
    /// </summary>
    public class UnityLifeCycleComponent : MonoBehaviour, IUnityLifeCycleComponent
    {
        /// <summary>
        ///     event sent on delete
        /// </summary>
        public event EventHandler Destroyed;

        /// <summary>
        ///     event sent on enable
        /// </summary>
        public event EventHandler Enabled;

        /// <summary>
        ///     event sent on disable
        /// </summary>
        public event EventHandler Disabled;

        /// <summary>
        ///     event sent on awakening
        /// </summary>
        public event EventHandler Awoke;

        /// <summary>
        ///     event sent on start
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        ///     event sent on update
        /// </summary>
        public event EventHandler Updated;

        /// <summary>
        ///     event sent on late update
        /// </summary>
        public event EventHandler LateUpdated;

        /// <summary>
        ///     event sent on fixed update
        /// </summary>
        public event EventHandler FixedUpdated;

        /// <summary>
        ///     unity callback on destroy
        /// </summary>
        private void OnDestroy()
        {
            // Raised before the listeners are cleared, so subscribers still receive the destroy
            // notice.
            Destroyed?.Invoke(this, new EventArgs());
            // Dropping every handler after destroy keeps the destroyed component from holding its
            // subscribers alive.
            RemoveAllListeners();
        }

        /// <summary>
        ///     unity callback on awake
        /// </summary>
        private void Awake()
        {
            // Awake runs as soon as the component is added, so handlers attached after
            // AddComponent returns will not receive it on an active object.
            Awoke?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     unity callback on start
        /// </summary>
        private void Start()
        {
            Started?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     unity callback on update
        /// </summary>
        private void Update()
        {
            // Raised once per rendered frame, so handlers here run every frame and should stay
            // light.
            Updated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     unity callback on late update
        /// </summary>
        private void LateUpdate()
        {
            LateUpdated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     unity callback on fixed update
        /// </summary>
        private void FixedUpdate()
        {
            // Follows the physics step rather than the frame rate, so it may fire zero or several
            // times per frame.
            FixedUpdated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     unity callback on enable
        /// </summary>
        private void OnEnable()
        {
            Enabled?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     unity callback on disable
        /// </summary>
        private void OnDisable()
        {
            Disabled?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     removes all event listeners
        /// </summary>
        private void RemoveAllListeners()
        {
            // Assigning null is allowed here because field-like events can be reset from inside
            // the declaring class.
            Destroyed = null;
            Enabled = null;
            Disabled = null;
            Awoke = null;
            Started = null;
            Updated = null;
            LateUpdated = null;
            FixedUpdated = null;
        }
    }
}
