/*
 * Forwarding command for command groups. Initialization creates an instance of CommandInfo.Type
 * with ActivatorUtilities, which resolves constructor arguments from the service provider. The
 * formatter, query and help-only flag are ignored.
 */
using Zenbedex.System.CommandLine.Internals;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Zenbedex.System.CommandLine.Commands;

[NotSupportedInUserCode]
[global::System.ComponentModel.Browsable(false)]
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
public class ForwardingCommandGroup : ForwardingCommand
{
    public ForwardingCommandGroup(CommandInfo commandInfo) : base(commandInfo)
    {
    }

    protected override object InitializeCore(IServiceProvider serviceProvider, IOutputFormatter outputFormatter, OutputQuery? query, bool forHelpOnly)
        => ActivatorUtilities.CreateInstance(serviceProvider, CommandInfo.Type);
}
