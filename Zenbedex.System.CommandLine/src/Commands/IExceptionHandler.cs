/*
 * Async handler that turns an ExceptionHandlingContext into a CommandResponse, given a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Zenbedex.System.CommandLine.Commands;

public interface IExceptionHandler
{
    Task<CommandResponse> HandleAsync(ExceptionHandlingContext context, CancellationToken cancellationToken);
}
