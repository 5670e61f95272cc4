/*
 * Maps each request's view category to its own key-to-path variable table.
 */
namespace CYDAVIK.SpruceMVC.Unity.Core.Injection
{
    using System.Collections.Generic;

    internal class CategoryToViewVariableCollection : Dictionary<object, ViewVariableCollection>
    {
    }
}
