using System.CommandLine.Invocation;
using System.Linq.Expressions;
using Zenbedex.System.CommandLine.Commands.Parameters.Internals;
using Zenbedex.System.CommandLine.Internals;
using Zenbedex.System.CommandLine.Output;
using Zenbedex.System.CommandLine.Output.Plain;
using Microsoft.Extensions.Logging;
using Spectre.Console;

namespace Zenbedex.System.CommandLine.Commands;

/// <summary>
/// Result of a command: exit code, optional output model or stream, help flag and error, applied to
/// the invocation by Process.
/// </summary>
public readonly struct CommandResponse : IDisposable
{
	public int ExitCodeValue { get; private init; }

	public Stream? StreamValue { get; private init; } = null!;

	public object? OutputModel { get; private init; } = null!;

	public bool ShowHelp { get; private init; } = false;

	/// <summary>
	/// When true, Dispose leaves the stream open for its owner to close.
	/// </summary>
	private bool _leaveOpen { get; init; } = false;

	public Exception? Exception { get; private init; } = null!;

	public bool UseStandardError { get; private init; } = false;

	public ConsoleColor? Color { get; private init; }

	public OutputTransformer? OutputTransformer { get; private init; }

	private CommandResponse(int exitCode)
	{
		ExitCodeValue = exitCode;
	}

	/// <summary>
	/// Considers the command as failed due to a user error, for example invalid parameters.
	/// </summary>
	public static CommandResponse Error(string message, int? exitCode = default, bool? showHelp = default)
	{
		// A user error defaults to exit code 1, goes to standard error and is shown in red.
		return new CommandResponse(exitCode ?? 1)
		{
			OutputModel = message,
			ShowHelp = showHelp ?? false,
			UseStandardError = true,
			Color = ConsoleColor.Red,
		};
	}

	/// <summary>
	/// Considers the command as failed due to unexpected runtime exception.
	/// </summary>
	public static CommandResponse Error(Exception exception, string? message = default, int? exitCode = default, bool? showHelp = default)
	{
		// No color is set here, unlike the message overload; the exception text is used when no
		// message is given.
		return new CommandResponse(exitCode ?? 1)
		{
			Exception = exception,
			OutputModel = message ?? exception.Message,
			ShowHelp = showHelp ?? false,
			UseStandardError = true,
		};
	}

	/// <summary>
	/// Convenient method for constructing error response about bad parameters.
	/// </summary>
	public static CommandResponse BadParameters<TParameters>(string message, params Expression<Func<TParameters, object?>>[] messageArguments)
	{
		// Each expression resolves to an option name that fills its {0}, {1}… placeholder; other
		// braces in the message (e.g. from an exception message or a user-given name) are kept.
		var messageArgumentNames = messageArguments
			.Select(exp => NamingUtils.ResolveOptionName(exp))
			.ToArray();

		var errorMessage = messageArgumentNames.Select((name, i) => (name, i)).Aggregate(message, (text, arg) => text.Replace($"{{{arg.i}}}", arg.name));

		return new CommandResponse(1)
		{
			OutputModel = errorMessage,
			UseStandardError = true,
			Color = ConsoleColor.Red,
		};
	}

	/// <summary>
	/// Without message arguments the message is used as given, not through string.Format, so braces
	/// in it (e.g. from an exception message) are kept.
	/// </summary>
	public static CommandResponse BadParameters(string message) => Error(message);

	public static implicit operator CommandResponse(int exitCode) => ExitCode(exitCode);

	/// <summary>
	/// An implicit string becomes output with exit code 0 and goes to standard output, not to an
	/// error.
	/// </summary>
	public static implicit operator CommandResponse(string output) => Output(output);

	// Clean factory methods
	public static CommandResponse ExitCode(int exitCode, bool? showHelp = default) =>
		new(exitCode) { ShowHelp = showHelp ?? false };

	public static CommandResponse Output<T>(T model, int? exitCode = default, bool? showHelp = default,
		OutputTransformer<T>? transformer = null) =>
		new(exitCode ?? 0) { OutputModel = model, OutputTransformer = transformer, ShowHelp = showHelp ?? false };

	/// <summary>
	/// The same as the overload above, for callers naming the transformer argument outputTransformer.
	/// </summary>
	public static CommandResponse Output<T>(T model, OutputTransformer<T> outputTransformer, int? exitCode = default, bool? showHelp = default) =>
		Output(model, exitCode, showHelp, outputTransformer);

	/// <summary>
	/// Unless leaveOpen is true, the caller must dispose the response so the stream is closed.
	/// </summary>
	public static CommandResponse Stream(Stream stream, int? exitCode = default, bool? showHelp = default, bool? leaveOpen = default, bool? useStandardError = false) =>
		new(exitCode ?? 0) { StreamValue = stream, _leaveOpen = leaveOpen ?? false, ShowHelp = showHelp ?? false, UseStandardError = useStandardError ?? false };

	public void Dispose()
	{
		if (_leaveOpen)
		{
			return;
		}

		// Default instances have a null stream, so this does nothing for them.
		StreamValue?.Dispose();
	}

	/// <summary>
	/// Order matters: output is written first, then the stream, then help, then the exception, and
	/// the exit code is set last.
	/// </summary>
	internal void Process(InvocationContext context, ILogger logger, IOutputFormatter outputFormatter, OutputQuery? outputQuery)
	{
		// Write output object to a given output (if given); error output is written whole, the
		// query applies to a command's result only.
		if (OutputModel != null)
		{
			var startTimestamp = global::System.Diagnostics.Stopwatch.GetTimestamp();
			outputFormatter.FormatOutput(OutputModel, OutputTransformer, UseStandardError ? null : outputQuery, UseStandardError, Color);
			logger.LogDebug("Output formatting duration: {duration} ms", global::System.Diagnostics.Stopwatch.GetElapsedTime(startTimestamp).TotalMilliseconds);
		}

		// If the stream is given, just directly send the content of the stream to the 
		// console.
		if (StreamValue != null)
		{
			CopyToConsole(StreamValue, context.Console, UseStandardError);
		}

		if (ShowHelp)
		{
			// It has to be set up at the end of the method to change the default behavior (writing help text to the 'Out' stream)
			context.InvocationResult = new HelpInvocationResult();
		}

		if (Exception != null)
		{
			// Exceptions are written without extra formatting options, to the same stream that
			// UseStandardError selects.
			var console = PlainFormatter.CreateConsole(context.Console, UseStandardError, options: null);
			console.WriteException(Exception, ExceptionFormats.Default);
		}

		context.ExitCode = ExitCodeValue;
	}

	private static void CopyToConsole(Stream stream, global::System.CommandLine.IConsole console, bool useStdError)
	{
		// Copies in chunks of 2048 characters on the stack, so no buffer is allocated however
		// large the stream is.
		Span<char> buff = stackalloc char[2048];
		using var writer = global::System.CommandLine.IO.StandardStreamWriter.CreateTextWriter(useStdError ? console.Error : console.Out);

		// leaveOpen keeps the stream open here; closing it is left to Dispose.
		using var reader = new StreamReader(stream, leaveOpen: true);
		int readCount;
		while ((readCount = reader.ReadBlock(buff)) != 0)
		{
			writer.Write(buff[..readCount]);
		}
	}
}
