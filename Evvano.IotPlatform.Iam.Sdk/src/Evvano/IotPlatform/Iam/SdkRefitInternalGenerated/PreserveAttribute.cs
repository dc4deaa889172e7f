using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable
namespace Evvano.IotPlatform.Iam.SdkRefitInternalGenerated
{
    /// <summary>
    /// A class, property, field or method marked with this attribute will be preserved during tree shaking.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Specifies that the marked C#/VB type, and all of its members, should be preserved during tree shaking and obfuscation.
        /// </summary>
        public bool AllMembers;
        /// <summary>
        /// Specifies that the marked constructor will run in cases where it will no longer run by default.
        /// </summary>
        public bool Conditional;
    }
}
