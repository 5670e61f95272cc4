// Stand-in for the Unity engine's UnityEngine.Component, so that the library runs outside Unity.
namespace UnityEngine
{
    using System;

    /// <summary>
    ///     Base class of everything attached to a GameObject.
    /// </summary>
    public class Component : Object
    {
        /// <summary>
        ///     Gets the game object this component is attached to.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        /// <summary>
        ///     Gets the transform of the game object this component is attached to.
        /// </summary>
        public Transform transform => gameObject.transform;

        /// <summary>
        ///     Gets or sets the name of the game object this component is attached to.
        /// </summary>
        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        /// <summary>
        ///     Returns the game object's first component of the given type, or null when there is none.
        /// </summary>
        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }
}
