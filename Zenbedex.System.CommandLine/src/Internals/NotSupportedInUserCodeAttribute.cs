using System;

namespace Zenbedex.System.CommandLine.Internals;

/// <summary>
/// Indicates for library authors (implementing interfaces) that the usage of the class is 
/// not supported in user code. Breaking changes may occur to the API.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
internal class NotSupportedInUserCodeAttribute : Attribute { }
