using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals;

/// <summary>
/// Logging scope of one SDK call: the method name and the named arguments.
/// </summary>
internal static class LoggerExtensions
{
    public static IDisposable? BeginServiceRequest2<T1, T2>(this ILogger logger, T1 arg1, T2 arg2,
        [CallerArgumentExpression(nameof(arg1))] string arg1Name = "",
        [CallerArgumentExpression(nameof(arg2))] string arg2Name = "",
        [CallerMemberName] string methodName = "")
        => logger.BeginScope($"{methodName}({arg1Name}: {arg1}, {arg2Name}: {arg2})");
}
