/*
 * Adapts a caller-supplied delegate to IExceptionHandler. Each constructor stores exactly one
 * delegate, either synchronous or asynchronous, and HandleAsync dispatches to whichever one was
 * set.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zenbedex.System.CommandLine.Commands;

namespace Zenbedex.System.CommandLine.Internals;

internal class DelegateExceptionHandler : IExceptionHandler
{
    private readonly Func<ExceptionHandlingContext, CancellationToken, Task<CommandResponse>>? _asyncDelegate;
    private readonly Func<ExceptionHandlingContext, CommandResponse>? _syncDelegate;

    public DelegateExceptionHandler(Func<ExceptionHandlingContext, CancellationToken, Task<CommandResponse>> asyncDelegate)
    {
        _asyncDelegate = asyncDelegate ?? throw new ArgumentNullException(nameof(asyncDelegate));
    }

    public DelegateExceptionHandler(Func<ExceptionHandlingContext, CommandResponse> syncDelegate)
    {
        _syncDelegate = syncDelegate ?? throw new ArgumentNullException(nameof(syncDelegate));
    }

    public Task<CommandResponse> HandleAsync(ExceptionHandlingContext context, CancellationToken cancellationToken)
    {
        if (_asyncDelegate is not null)
        {
            return _asyncDelegate(context, cancellationToken);
        }

        if (_syncDelegate is not null)
        {
            // The synchronous delegate runs on the calling thread and never sees the cancellation
            // token. An exception it throws escapes HandleAsync directly rather than as a faulted
            // task.
            return Task.FromResult(_syncDelegate(context));
        }

        throw new InvalidOperationException("No delegate available.");
    }
}
