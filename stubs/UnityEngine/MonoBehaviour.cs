// Stand-in for the Unity engine's UnityEngine.MonoBehaviour, so that the library runs outside Unity.
namespace UnityEngine
{
    /// <summary>
    ///     Base class of the game's own components, which receive the engine's messages.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }
}
