namespace CYDAVIK.SpruceMVC.Core
{
    using CYDAVIK.SpruceMVC.Interfaces;

    /// <summary>
    ///     A Mvc request for a view
    /// </summary>
    public class MvcRequest : IMvcRequest
    {
        /// <summary>
        ///     gets or sets the category of the view, used to pick the variables set for that category
        /// </summary>
        public object ViewCategory { get; set; }
    }
}
