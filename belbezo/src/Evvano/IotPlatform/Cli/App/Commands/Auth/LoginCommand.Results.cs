using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.Cli.App.Commands.Auth;

public partial class LoginCommand
{
    private readonly partial record struct ResolveInstanceResult
    {
        /// <summary>
        /// Marking IsError with MemberNotNullWhen lets callers read Error without a null-forgiving
        /// operator once IsError is true.
        /// </summary>
        [MemberNotNullWhen(true, nameof(Error))]
        public bool IsError => Error is not null;
    }

    private readonly partial record struct ResolveWorkspaceResult
    {
        [MemberNotNullWhen(true, nameof(Error))]
        public bool IsError => Error is not null;
    }
}
