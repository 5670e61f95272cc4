namespace CYDAVIK.SpruceMVC.Interfaces
{
    /// <summary>
    ///     Represents a view of the game that the injector fills
    /// </summary>
    public interface IView
    {
    }
}
