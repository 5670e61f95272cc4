namespace CYDAVIK.SpruceMVC.Unity.Interfaces
{
    using CYDAVIK.SpruceMVC.Interfaces;
    using UnityEngine;

    /// <summary>
    ///     Represents a Mvc request on Unity3 using the SpruceMvc framework
    /// </summary>
    public interface IUnityMvcRequest : IMvcRequest
    {
        /// <summary>
        ///     gets or sets the root game object that the views should be injected onto
        /// </summary>
        GameObject RootGameObject { get; set; }

        /// <summary>
        ///     sets the root game object
        /// </summary>
        /// <param name="gameObject">The object.</param>
        /// <returns></returns>
        IUnityMvcRequest WithRootGameObject(GameObject gameObject);
    }
}
