/*
 * Synchronous counterparts of the async handlers: untyped or with a class-typed parameters object,
 * returning CommandResponse.
 */
using System.Threading;

namespace Zenbedex.System.CommandLine.Commands;

public interface IHandlingCommand : IHandlingCommandBase
{
    CommandResponse Handle(CancellationToken cancellationToken);
}

public interface IHandlingCommand<TParameters> : IHandlingCommandBase where TParameters : class
{
    CommandResponse Handle(TParameters parameters, CancellationToken cancellationToken);
}
