/*
 * Process exit codes: zero for success, one for failure.
 */
namespace Zenbedex.System.CommandLine.Commands.Internals;

internal static class CliExitCode
{
    public const int Success = 0;
    public const int Failure = 1;
}
