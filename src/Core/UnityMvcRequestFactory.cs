namespace CYDAVIK.SpruceMVC.Unity.Core
{
    using CYDAVIK.SpruceMVC.Unity.Interfaces;

    /// <summary>
    ///     Generates a SpruceRequest
    /// </summary>
    public class UnityMvcRequestFactory : IUnityMvcRequestFactory
    {
        /// <summary>
        ///     creates this instance.
        /// </summary>
        /// <returns></returns>
        public IUnityMvcRequest Create()
        {
            // Every call returns a new request with no root object set yet.
            return new UnityMvcRequest();
        }
    }
}
