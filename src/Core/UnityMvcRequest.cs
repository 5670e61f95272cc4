namespace CYDAVIK.SpruceMVC.Unity.Core
{
    using CYDAVIK.SpruceMVC.Core;
    using CYDAVIK.SpruceMVC.Unity.Interfaces;
    using UnityEngine;

    /// <summary>
    /// Adds the scene root that the injector resolves every path against.
    /// </summary>
    public class UnityMvcRequest : MvcRequest, IUnityMvcRequest
    {
        /// <summary>
        ///     gets or sets the root game object that the views should be injected onto
        /// </summary>
        public GameObject RootGameObject { get; set; }

        /// <summary>
        ///     sets the root game object
        /// </summary>
        /// <param name="gameObject">The object.</param>
        /// <returns></returns>
        public IUnityMvcRequest WithRootGameObject(GameObject gameObject)
        {
            // Returns the same request so calls can be chained; passing null makes the injector
            // skip every member.
            RootGameObject = gameObject;
            return this;
        }
    }
}
