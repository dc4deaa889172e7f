/*
 * Connects a command object to System.CommandLine's invocation pipeline. At construction it
 * registers its options and arguments on itself. InitializeCore activates the command object from
 * the service provider and installs an invocation handler. That handler builds the parameters from
 * the parse result, runs optional validation, calls the command's sync or async Handle method that
 * matches its interface, and passes the resulting CommandResponse to Process for output.
 * Exceptions from the command go to the configured exception handler, or are otherwise logged and
 * turned into an error response.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using Zenbedex.System.CommandLine.Commands.Internals;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Internals;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Zenbedex.System.CommandLine.Commands;

[NotSupportedInUserCode]
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public class HandlingForwardingCommand<TParameters> : ForwardingCommand where TParameters : class
{
    /// <summary>
    /// Builds the parameters object from the invocation context and the symbols registered in the
    /// constructor.
    /// </summary>
    private readonly Func<InvocationContext, Symbol[], TParameters> _createParameters;
    private readonly IExceptionHandler _exceptionHandler;
    /// <summary>
    /// Holds the options and arguments added by registerSymbols; it is null when no registration
    /// delegate was given, and then no parameters are created.
    /// </summary>
    private readonly Symbol[]? _symbols;

    public HandlingForwardingCommand(
        CommandInfo commandInfo,
        Func<Command, ArgumentParsers, OptionFilter, IServiceProvider, Symbol[]> registerSymbols,
        Func<InvocationContext, Symbol[], TParameters> createParameters,
        ArgumentParsers argumentParsers,
        IServiceProvider serviceProvider,
        IExceptionHandler exceptionHandler,
        OptionFilter optionFilter) : base(commandInfo)
    {
        _createParameters = createParameters;
        _exceptionHandler = exceptionHandler;
        // Passes this command as the target, so the symbols are attached to it and kept for
        // building parameters at invocation.
        _symbols = registerSymbols?.Invoke(this, argumentParsers, optionFilter, serviceProvider);
    }

    protected override IHandlingCommandBase InitializeCore(IServiceProvider serviceProvider, IOutputFormatter outputFormatter, OutputQuery? outputQuery, bool forHelpOnly)
    {
        var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        var logger = loggerFactory.CreateLogger(GetType().Name);

        // Created once per initialization and captured by the handler below, so every invocation
        // through that handler reuses this instance.
        var command = (IHandlingCommandBase)CommandActivator.CreateInstance(serviceProvider, CommandInfo);

        // Help output needs the command object but no execution, so no handler is installed.
        if (forHelpOnly)
        {
            return command;
        }

        this.SetHandler(async (InvocationContext context) =>
        {
            var cancellationToken = context.GetCancellationToken();

            // Without a factory or symbols the parameters stay null; parameterless commands ignore
            // them, and parameterized ones fail through ParametersRequired.
            var parameters = (_createParameters != null && _symbols != null) ? _createParameters(context, _symbols) : null;
            await HandleAsync(context, command, parameters!, outputFormatter, outputQuery, logger, cancellationToken);
        });

        return command;
    }

    private async ValueTask HandleAsync(InvocationContext context, IHandlingCommandBase command, TParameters parameters, IOutputFormatter outputFormatter, OutputQuery? outputQuery, ILogger logger, CancellationToken cancellationToken)
    {
        // Validation runs only when the parameters type implements IValidatableParameters for
        // itself; null parameters fail the pattern and skip it.
        if (parameters is IValidatableParameters<TParameters> validatableParameters)
        {
            var validationStartTime = Stopwatch.GetTimestamp();
            var validator = new Validator<TParameters>(parameters);
            validatableParameters.Validate(validator);
            logger.LogDebug("Parameters validation duration: {duration} ms", Stopwatch.GetElapsedTime(validationStartTime).TotalMilliseconds);

            // Any collected error stops execution: the command is not handled, and an error
            // response listing the messages is processed instead.
            if (validator.Errors is not null)
            {
                var response = CommandResponse.Error(BuildValidationErrors(validator));
                response.Process(context, logger, outputFormatter, outputQuery);
                return;
            }
        }

        // The response is disposed after Process has written it, including responses produced by
        // exception handling.
        using var responseFromHandle = await HandleWithExceptionHandlingAsync(command, parameters, outputFormatter, logger, cancellationToken);
        responseFromHandle.Process(context, logger, outputFormatter, outputQuery);
    }

    private static string BuildValidationErrors(Validator<TParameters> validator)
    {
        if (validator.Errors is null)
        {
            throw new InvalidOperationException("No errors found.");
        }

        var stringBuilder = new StringBuilder();

        // Appends a space after every message, e.g. errors "A." and "B." give "A. B. ".
        foreach (var error in validator.Errors)
        {
            stringBuilder.Append(error);
            stringBuilder.Append(' ');
        }

        return stringBuilder.ToString();
    }

    private async ValueTask<CommandResponse> HandleWithExceptionHandlingAsync(
        IHandlingCommandBase command,
        TParameters parameters,
        IOutputFormatter outputFormatter,
        ILogger logger,
        CancellationToken cancellationToken)
    {
        long startTime = Stopwatch.GetTimestamp();
        CommandResponse response;
        try
        {
            // Cases are tried in order, so a command implementing several interfaces runs the
            // first match: sync parameterless, sync parameterized, async parameterless, then async
            // parameterized.
            switch (command)
            {
                case IHandlingCommand simpleCommand:
                    response = simpleCommand.Handle(cancellationToken);
                    break;

                case IHandlingCommand<TParameters> commandWithParameters:
                    // The missing-parameters exception is thrown inside the try, so it reaches the
                    // catch below like any command failure.
                    response = commandWithParameters.Handle(parameters ?? throw ParametersRequired(command), cancellationToken);
                    break;

                case IAsyncHandlingCommand simpleCommandAsync:
                    response = await simpleCommandAsync.HandleAsync(cancellationToken);
                    break;

                case IAsyncHandlingCommand<TParameters> commandWithParametersAsync:
                    response = await commandWithParametersAsync.HandleAsync(parameters ?? throw ParametersRequired(command), cancellationToken);
                    break;

                default:
                    throw new InvalidOperationException($"Unexpected command type: {command.GetType()}.");
            }
        }
        catch (Exception exception)
        {
            // Exceptions from the try, including cancellation and the dispatch errors above, are
            // turned into a response here instead of escaping.
            var context = new ExceptionHandlingContext(exception, outputFormatter, CommandInfo, command, this);
            // A configured handler replaces the default logging and error response entirely.
            if (_exceptionHandler != null)
            {
                return await _exceptionHandler.HandleAsync(context, cancellationToken);
            }

            return DefaultHandleException(context, logger);
        }
        finally
        {
            // Runs on success and on failure alike, so the logged duration includes time spent in
            // the exception handler.
            logger.LogDebug("Command handling duration: {duration} ms", Stopwatch.GetElapsedTime(startTime).TotalMilliseconds);
        }

        return response;
    }

    /// <summary>
    /// Logs the exception with the command hierarchy joined by spaces and wraps it in an error
    /// response; with a null logger only the response is built.
    /// </summary>
    private static CommandResponse DefaultHandleException(ExceptionHandlingContext context, ILogger? logger)
    {
        if (logger is not null)
        {
            logger.LogError(context.Exception!, "Command '{Name}' threw and exception.", string.Join(' ', context.ForwardingCommand.ListCommandHiearchy()));
        }

        return CommandResponse.Error(context.Exception!);
    }

    /// <summary>
    /// Returns rather than throws, so callers can use it in throw expressions.
    /// </summary>
    private static Exception ParametersRequired(object command) => new InvalidOperationException($"Parameters for '{command.GetType()}' are required.");
}
