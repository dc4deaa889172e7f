/*
 * Holds the user's diagnostics choices: whether to add a debug option and its name and
 * description, app-settings changes for debug mode, extra logging setup and a debug trigger.
 * DiagnosticsBuildContext.Create reads these after running every configuration action on one
 * instance.
 */
using System;
using System.CommandLine;
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Diagnostics.Internals;
using Microsoft.Extensions.Logging;

namespace Zenbedex.System.CommandLine.Diagnostics;

public class DiagnosticsOptions
{
    public const string DefaultDebugOptionName = "debug";
    public const string DefaultDebugOptionDescription = "Enable detailed logging";
    
    public string DebugOptionName { get; set; } = DefaultDebugOptionName;
    public string DebugOptionDescription { get; set; } = DefaultDebugOptionDescription;
    
    public bool UseDebugOption { get; set; }
    public Action<IUpdatableAppSettings>? UpdateAppSettingsForDebug { get; set; }
    public Action<ILoggingBuilder>? ConfigureLogging { get; set; }
    public Func<DebugModeTriggerContext, bool>? DebugModeTrigger { get; set; }
}
