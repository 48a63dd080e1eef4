namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Enables extension methods when targeting framework versions without this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class ExtensionAttribute : Attribute
    {
        /// <summary>
        /// The compiler finds this attribute by full name, so extension methods compile against
        /// .NET Framework 2.0.
        /// </summary>
        public ExtensionAttribute()
        {
        }
    }
}
