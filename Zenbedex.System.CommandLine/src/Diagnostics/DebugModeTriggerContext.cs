using Zenbedex.System.CommandLine.Configuration;

namespace Zenbedex.System.CommandLine.Diagnostics;

// This is not extensible by user.
//  We need this type in the DiagnosticsOptions class as the action for setting the DebugModeTrigger.
//  The parameter is this type, not the IHostBuilder (so the action has no access to the service collection).
public readonly record struct DebugModeTriggerContext(
    ConfigManager ConfigManager);
