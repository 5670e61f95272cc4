namespace CYDAVIK.SpruceMVC.Unity.Interfaces
{
    using System.Collections.Generic;
    using CYDAVIK.SpruceMVC.Interfaces;
    using CYDAVIK.SpruceMVC.Unity.Core.Injection;

    /// <summary>
    ///     Represents a middleware processor to be executed before and after the injection, logging error cases as it
    ///     goes
    /// </summary>
    public interface IUnityViewInjectorMiddleware
    {
        /// <summary>
        ///     Happens before the View injection. Good for setting up anything that the component will require for injection
        /// </summary>
        /// <param name="unitySpruceRequest">The unity spruce request.</param>
        /// <param name="view">The target view.</param>
        /// <param name="injectReferences">The inject references.</param>
        void OnPreViewInjection(IUnityMvcRequest unitySpruceRequest, IView view,
            List<MemberToReferenceMap> injectReferences);

        /// <summary>
        ///     called after view injection is complete on the view. This should be place any clean up or after
        ///     setup hooks, etc that the middleware may require.
        /// </summary>
        /// <param name="unitySpruceRequest">The unity spruce request.</param>
        /// <param name="view">The target view.</param>
        /// <param name="injectReferences">The inject references.</param>
        void OnPostViewInjection(IUnityMvcRequest unitySpruceRequest, IView view,
            List<MemberToReferenceMap> injectReferences);
    }
}
