namespace CYDAVIK.SpruceMVC.Unity.Core.Injection
{
    using System;

    /// <summary>
    ///     Defines the attribute to use to mark the value to use as a lookup for where to
    ///     attempt to put the injected value onto the view
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class InjectReference : Attribute
    {
        /// <summary>
        ///     Gets or sets the target path to use to get the inject value.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="InjectReference" /> class.
        /// </summary>
        public InjectReference()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="InjectReference" /> class.
        /// </summary>
        /// <param name="target">The target.</param>
        public InjectReference(string target)
        {
            // A null or empty target, or "/", binds the member to the root object itself.
            Target = target;
        }
    }
}
