namespace CYDAVIK.SpruceMVC.Interfaces
{
    /// <summary>
    ///     Represents a Mvc request for a view
    /// </summary>
    public interface IMvcRequest
    {
        /// <summary>
        ///     gets or sets the category of the view, used to pick the variables set for that category
        /// </summary>
        object ViewCategory { get; set; }
    }
}
