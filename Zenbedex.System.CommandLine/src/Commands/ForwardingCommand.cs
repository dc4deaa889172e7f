/*
 * Builds a System.CommandLine Command from CommandInfo metadata and defers creating the underlying
 * command object until Initialize runs. Subclasses supply InitializeCore, and its result is stored
 * in Command, which stays null before Initialize. The static ListCommandHiearchy walks parent
 * links upward to list command names from the root down to the leaf.
 */
using Zenbedex.System.CommandLine.Internals;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.Linq;

namespace Zenbedex.System.CommandLine.Commands;

/// <summary>
/// Command providing access to command metadata and its 
/// instance.
/// </summary>
/// <remarks>
/// User doesn't need to use this class directly and can consider it an implementation detail. 
/// This class is public due to source generator implementation. 
/// </remarks>
[NotSupportedInUserCode]
[global::System.ComponentModel.Browsable(false)]
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
public abstract class ForwardingCommand : Command
{
    protected abstract object InitializeCore(IServiceProvider serviceProvider, IOutputFormatter outputFormatter, OutputQuery? outputQuery, bool forHelpOnly);

    /// <summary>
    /// Name and short description go to the base Command, while the full description is kept in its
    /// own property.
    /// </summary>
    protected ForwardingCommand(CommandInfo commandInfo) : base(commandInfo.Name, commandInfo.ShortDescription)
    {
        CommandInfo = commandInfo;
        FullDescription = commandInfo.FullDescription;
    }

    public void Initialize(IServiceProvider serviceProvider, IOutputFormatter outputFormatter, OutputQuery? outputQuery, bool forHelpOnly)
        => Command = InitializeCore(serviceProvider, outputFormatter, outputQuery, forHelpOnly);

    public object? Command { get; private set; }

    public CommandInfo CommandInfo { get; }

    public string FullDescription { get; }

    public IEnumerable<string> ListCommandHiearchy() => ListCommandHiearchy(this);

    /// <summary>
    /// Only the first parent of each command is followed, and the walk stops at the first parent
    /// that is not a Command. Names are prepended as the walk climbs. For example, a leaf "add"
    /// under "user" under a root named "app" yields app, user, add.
    /// </summary>
    public static IEnumerable<string> ListCommandHiearchy(Command leafCommand)
    {
        var commandsHeiarchy = new LinkedList<string>();

        commandsHeiarchy.AddFirst(leafCommand.Name);
        var current = leafCommand;

        while (current.Parents.FirstOrDefault() is Command parent) {
            commandsHeiarchy.AddFirst(parent.Name);
            current = parent;
        }

        return commandsHeiarchy;
    }
}
