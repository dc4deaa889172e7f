/*
 * Builds one text per SDK call and opens it as a logger scope, so entries logged until the
 * returned IDisposable is disposed carry it; BeginScope may return null when the logger keeps no
 * scopes. CallerArgumentExpression needs one parameter per argument, so each argument count from
 * zero to four has its own numbered method.
 */
namespace Evvano.ServiceSdk.ServiceClients;

using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;

/// <summary>
/// Logging scope of one SDK call: the method name and the named arguments. Names default to the
/// caller's argument expressions and the method name to the calling member.
/// </summary>
public static class LoggerExtensions
{
    /// <summary>
    /// Carries no method or argument names: values are joined with ", ", e.g. ("a", 5) gives
    /// "ServiceRequest(a, 5)", and a null element adds empty text.
    /// </summary>
    public static IDisposable? BeginServiceRequest(this ILogger logger, params object?[] arguments)
        => logger.BeginScope($"ServiceRequest({string.Join(", ", arguments)})");

    public static IDisposable? BeginServiceRequest0(this ILogger logger,
        [CallerMemberName] string methodName = "")
        => logger.BeginScope($"{methodName}()");

    /// <summary>
    /// In a method GetStream, BeginServiceRequest1(streamId) with streamId "s1" gives
    /// "GetStream(streamId: s1)"; passing arg1Name explicitly replaces the captured expression.
    /// </summary>
    public static IDisposable? BeginServiceRequest1<T1>(this ILogger logger, T1 arg1,
        [CallerArgumentExpression(nameof(arg1))] string arg1Name = "",
        [CallerMemberName] string methodName = "")
        => logger.BeginScope($"{methodName}({arg1Name}: {arg1})");

    public static IDisposable? BeginServiceRequest2<T1, T2>(this ILogger logger, T1 arg1, T2 arg2,
        [CallerArgumentExpression(nameof(arg1))] string arg1Name = "",
        [CallerArgumentExpression(nameof(arg2))] string arg2Name = "",
        [CallerMemberName] string methodName = "")
        => logger.BeginScope($"{methodName}({arg1Name}: {arg1}, {arg2Name}: {arg2})");

    public static IDisposable? BeginServiceRequest3<T1, T2, T3>(this ILogger logger, T1 arg1, T2 arg2, T3 arg3,
        [CallerArgumentExpression(nameof(arg1))] string arg1Name = "",
        [CallerArgumentExpression(nameof(arg2))] string arg2Name = "",
        [CallerArgumentExpression(nameof(arg3))] string arg3Name = "",
        [CallerMemberName] string methodName = "")
        => logger.BeginScope($"{methodName}({arg1Name}: {arg1}, {arg2Name}: {arg2}, {arg3Name}: {arg3})");

    /// <summary>
    /// Each value goes in through its ToString, so whatever an argument prints, such as all members
    /// of a record, ends up in the scope.
    /// </summary>
    public static IDisposable? BeginServiceRequest4<T1, T2, T3, T4>(this ILogger logger, T1 arg1, T2 arg2, T3 arg3, T4 arg4,
        [CallerArgumentExpression(nameof(arg1))] string arg1Name = "",
        [CallerArgumentExpression(nameof(arg2))] string arg2Name = "",
        [CallerArgumentExpression(nameof(arg3))] string arg3Name = "",
        [CallerArgumentExpression(nameof(arg4))] string arg4Name = "",
        [CallerMemberName] string methodName = "")
        => logger.BeginScope($"{methodName}({arg1Name}: {arg1}, {arg2Name}: {arg2}, {arg3Name}: {arg3}, {arg4Name}: {arg4})");
}
