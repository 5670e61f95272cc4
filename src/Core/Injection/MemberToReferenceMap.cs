namespace CYDAVIK.SpruceMVC.Unity.Core.Injection
{
    using System.Reflection;

    /// <summary>
    ///     Stores a map to a member to an inject reference
    /// </summary>
    public class MemberToReferenceMap
    {
        /// <summary>
        ///     Gets or sets the member.
        /// </summary>
        public MemberInfo Member { get; set; }

        /// <summary>
        ///     Gets or sets inject reference.
        /// </summary>
        public InjectReference InjectReference { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MemberToReferenceMap" /> class.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="injectReference">The inject reference.</param>
        public MemberToReferenceMap(MemberInfo member, InjectReference injectReference)
        {
            // Pairs a member with the attribute found on it; the map is cached and shared across
            // injections.
            Member = member;
            InjectReference = injectReference;
        }
    }
}
