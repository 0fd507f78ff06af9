/*
 * Declares an internal marker attribute with no behavior, only the two flags below, which stay
 * false unless set by name where it is applied. It may be put on classes, structs, enums,
 * constructors, methods, properties, fields, events, interfaces and delegates, and it is left out
 * of code coverage.
 */
#nullable disable
// ReSharper disable RedundantUsingDirective
using System.Net.Http;
// ReSharper disable RedundantNameQualifier
namespace AlneVio.Repository.RefitInternalGenerated
{
    // ReSharper disable LocalizableElement
    using global::System;
    using global::System.Threading.Tasks;
    using global::Refit;

    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
