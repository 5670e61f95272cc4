namespace CYDAVIK.SpruceMVC.Unity.Interfaces
{
    /// <summary>
    ///     Constructs a Mvc Surce Request
    /// </summary>
    public interface IUnityMvcRequestFactory
    {
        /// <summary>
        ///     creates this instance.
        /// </summary>
        /// <returns></returns>
        IUnityMvcRequest Create();
    }
}
