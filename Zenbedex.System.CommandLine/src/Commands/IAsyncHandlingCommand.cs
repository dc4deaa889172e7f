/*
 * Asynchronous command handlers, untyped or taking a class-typed parameters object, each returning
 * a CommandResponse and receiving a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Zenbedex.System.CommandLine.Commands;

public interface IAsyncHandlingCommand : IHandlingCommandBase
{
    Task<CommandResponse> HandleAsync(CancellationToken cancellationToken);
}

public interface IAsyncHandlingCommand<TParameters> : IHandlingCommandBase where TParameters : class
{
    Task<CommandResponse> HandleAsync(TParameters parameters, CancellationToken cancellationToken);
}
