namespace CYDAVIK.SpruceMVC.Unity.Interfaces
{
    using CYDAVIK.SpruceMVC.Interfaces;
    using CYDAVIK.SpruceMVC.Unity.Core.Injection;
    using UnityEngine;

    /// <summary>
    /// Resolves view members to scene objects. Variables set through this interface are read per
    /// view type and category when each path is resolved, so setting one after a view type is
    /// cached still affects later injections.
    /// </summary>
    public interface IUnityViewInjector
    {
        /// <summary>
        ///     injects the view into the root game object
        /// </summary>
        /// <param name="spruceRequest">The spruce request.</param>
        /// <param name="view">The view.</param>
        void Inject(IUnityMvcRequest spruceRequest, IView view);

        /// <summary>
        ///     sets a replacement variable for an injection path.
        ///     This string will be used in the transform Find call for injection.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="category">Optional category so that this variable is only effective for views using this category.</param>
        void SetVariable<TView>(string key, string value, object category = null)
            where TView : IView;

        /// <summary>
        ///     Gets the variable for a view.
        /// </summary>
        string GetVariable<TView>(string key, object category = null)
            where TView : IView;

        /// <summary>
        ///     registers an injector middleware
        /// </summary>
        /// <param name="injectorMiddleware">The injector middleware.</param>
        void RegisterMiddleware(IUnityViewInjectorMiddleware injectorMiddleware);

        /// <summary>
        ///     Gets the components for a type of member on the given Request.
        /// </summary>
        /// <param name="spruceRequest">The spruce request.</param>
        /// <param name="injectReference">The inject reference.</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        Transform GetTransformAtInjectPath(IUnityMvcRequest spruceRequest, InjectReference injectReference, IView view);
    }
}
