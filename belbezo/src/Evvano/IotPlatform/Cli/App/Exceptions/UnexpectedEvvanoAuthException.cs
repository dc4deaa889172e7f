/*
 * Auth error carrying a caller-supplied detail string, which Message prefixes with a fixed
 * explanation of unexpected failure.
 */
namespace Evvano.IotPlatform.Cli.App.Exceptions;

internal class UnexpectedEvvanoAuthException : EvvanoAuthException
{
    public UnexpectedEvvanoAuthException(string message)
    {
        m_message = message;
    }

    public override string Message => "Unexpected error during authentication: " + m_message;

    private string m_message;
}
