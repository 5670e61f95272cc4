// Stand-in for the Unity engine's UnityEngine.Transform, so that the library runs outside Unity.
namespace UnityEngine
{
    using System.Collections.Generic;

    /// <summary>
    ///     The place of a game object in the scene's tree.
    /// </summary>
    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();

        private Transform _parent;

        /// <summary>
        ///     Moves this transform under the given parent, or to the top of the tree when it is null.
        /// </summary>
        public void SetParent(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
        }

        /// <summary>
        ///     Finds a descendant by a path of child names separated by '/', relative to this transform.
        ///     Returns null when a step is not found.
        /// </summary>
        public Transform Find(string path)
        {
            var current = this;
            foreach (var childName in path.Split('/'))
            {
                current = current._children.Find(child => child.name == childName);
                if (current == null)
                {
                    return null;
                }
            }

            return current;
        }
    }
}
