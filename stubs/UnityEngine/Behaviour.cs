// Stand-in for the Unity engine's UnityEngine.Behaviour, so that the library runs outside Unity.
namespace UnityEngine
{
    /// <summary>
    ///     A component that can be enabled or disabled.
    /// </summary>
    public class Behaviour : Component
    {
    }
}
