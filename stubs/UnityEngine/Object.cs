// Stand-in for the Unity engine's UnityEngine.Object, so that the library runs outside Unity.
namespace UnityEngine
{
    /// <summary>
    ///     Base class of everything the engine holds.
    /// </summary>
    public class Object
    {
        /// <summary>
        ///     Gets or sets the name of the object.
        /// </summary>
        public virtual string name { get; set; }
    }
}
