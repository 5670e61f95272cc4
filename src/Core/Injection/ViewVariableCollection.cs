/*
 * Maps an inject target key to the path string Transform.Find uses instead.
 */
namespace CYDAVIK.SpruceMVC.Unity.Core.Injection
{
    using System.Collections.Generic;

    internal class ViewVariableCollection : Dictionary<string, string>
    {
    }
}
