/*
 * Collects command configuration through fluent calls that each return the same instance, so calls
 * can be chained. Commands are registered in one of two ways. Either they are added explicitly,
 * with AddCommand and AddCommandGroup both going through AddCommandCore, or one discovery type is
 * used. The two ways exclude each other in whichever order they are tried. Every setting except
 * the two public properties can be set once, and a second call throws InvalidOperationException.
 * The collected values are read back through internal getters.
 */
using Zenbedex.System.CommandLine.Commands.Internals;
using Zenbedex.System.CommandLine.Commands.Parameters;
using System;
using System.Collections.Generic;

namespace Zenbedex.System.CommandLine.Commands;

public class CommandsOptions
{
    /// <summary>
    /// Cached interface types that AddCommand and AddCommandGroup pass to AddCommandCore as the
    /// interface the added type must implement.
    /// </summary>
    private static readonly Type _handlingCommandInterfaceType = typeof(IHandlingCommandBase);
    private static readonly Type _commandGroupInterfaceType = typeof(ICommandGroup);

    /// <summary>
    /// Mirrors ExplicitTopLevelCommands so duplicate checks are a hash lookup instead of a list
    /// scan. It stays null until the first type is added, which is why the code below reaches it
    /// through ?. and ??=.
    /// </summary>
    private HashSet<Type> _explicitTopLevelCommandsSetDeduplicationSet = null!;

    /// <summary>
    /// Set only by UseDiscovery. Once it is non-null, explicit additions throw.
    /// </summary>
    internal CommandDiscoveryAction? Discovery { get; private set; }

    /// <summary>
    /// Keeps types in the order they were added. It stays null until the first addition, after
    /// which UseDiscovery throws.
    /// </summary>
    internal List<Type>? ExplicitTopLevelCommands { get; private set; }

    internal Action<IArgumentParsersBuilder>? ArgumentParsers { get; private set; }

    public string? RootCommandDescription { get; set; }

    public IReadOnlyList<CommandCategory>? UseCommandCategories { get; set; }

    internal Func<CommandInfo, bool>? CommandFilter { get; private set; }

    internal Func<OptionInfo, bool>? OptionFilter { get; private set; }

    internal IExceptionHandler? ExceptionHandler { get; private set; }

    /// <summary>
    /// A handler is held either as an instance in ExceptionHandler or as a type here, never both,
    /// because every UseExceptionHandling overload checks both before setting either.
    /// </summary>
    internal Type? ExceptionHandlerType { get; private set; }

    public CommandsOptions AddCommand<TCommand>()
        where TCommand : IHandlingCommandBase
        => AddCommand(typeof(TCommand));

    public CommandsOptions AddCommandGroup<TCommandGroup>()
        where TCommandGroup : ICommandGroup
        => AddCommandGroup(typeof(TCommandGroup));

    public CommandsOptions AddCommand(Type type)
        => AddCommandCore(type, _handlingCommandInterfaceType);

    public CommandsOptions AddCommandGroup(Type type)
        => AddCommandCore(type, _commandGroupInterfaceType);

    /// <summary>
    /// Checks run in a fixed order: null type, then conflict with discovery, then the shape of the
    /// type, then duplicates. The type is appended to the list and the set only after every check
    /// passes, so a rejected call changes nothing.
    /// </summary>
    private CommandsOptions AddCommandCore(Type type, Type requiredInterfacetype)
    {
        if (type is null) {
            throw new ArgumentNullException(nameof(type));
        }

        if (Discovery is not null) {
            throw new InvalidOperationException("Explicit adding of commands cannot be combined with command discovery.");
        }

        // An interface, a struct or an abstract class is rejected here even when it implements the
        // required interface.
        if (type.IsClass == false || type.IsAbstract || requiredInterfacetype.IsAssignableFrom(type) == false) {
            throw new InvalidOperationException("Type must be must non-abstract reference type implementing '" + requiredInterfacetype.FullName + "'.");
        }

        // Commands and groups share this set, so a type already added through one method cannot be
        // added again through the other.
        if (_explicitTopLevelCommandsSetDeduplicationSet?.Contains(type) is true) {
            throw new InvalidOperationException($"Command or command group '{type}' has been already added.");
        }

        (ExplicitTopLevelCommands ??= []).Add(type);
        (_explicitTopLevelCommandsSetDeduplicationSet ??= []).Add(type);

        return this;
    }

    /// <summary>
    /// Commands are configured by the discovery type's ConfigureCommands instead of being added
    /// explicitly.
    /// </summary>
    public CommandsOptions UseDiscovery<TDiscovery>()
        where TDiscovery : ICommandDiscovery
    {
        if (Discovery is not null) {
            throw new InvalidOperationException("Command discovery is already set.");
        }

        if (ExplicitTopLevelCommands is not null) {
            throw new InvalidOperationException("Command discovery cannot be combined with explicit adding of commands.");
        }

        // The lambda calls the static interface member on the generic type, so no instance of the
        // discovery type is created.
        Discovery = (rootCommand, setup) => TDiscovery.ConfigureCommands(rootCommand, setup);
        return this;
    }

    public CommandsOptions UseExceptionHandling<THandler>()
        where THandler : IExceptionHandler
    {
        if (ExceptionHandler is not null || ExceptionHandlerType is not null) {
            throw new InvalidOperationException("Exception handler is already set.");
        }

        // Only the handler type is recorded. This method creates no instance of it.
        ExceptionHandlerType = typeof(THandler);
        return this;
    }

    public CommandsOptions UseCommandFilter(Func<CommandInfo, bool> filter)
    {
        if (CommandFilter is not null) {
            throw new InvalidOperationException("Command filter is already set.");
        }

        CommandFilter = filter ?? throw new ArgumentNullException(nameof(filter));

        return this;
    }

    public CommandsOptions UseOptionFilter(Func<OptionInfo, bool> filter)
    {
        if (OptionFilter is not null) {
            throw new InvalidOperationException("Option filter is already set.");
        }

        OptionFilter = filter ?? throw new ArgumentNullException(nameof(filter));
        return this;
    }

    public CommandsOptions UseExceptionHandling<THandler>(THandler handler)
        where THandler : IExceptionHandler
    {
        if (ExceptionHandler is not null || ExceptionHandlerType is not null) {
            throw new InvalidOperationException("Exception handler is already set.");
        }

        ExceptionHandler = handler;
        return this;
    }

    /// <summary>
    /// Wraps the delegate in DelegateExceptionHandler and goes through the instance overload, so
    /// the same already-set check applies.
    /// </summary>
    public CommandsOptions UseExceptionHandling(Func<ExceptionHandlingContext, CommandResponse> handler)
        => UseExceptionHandling(new Zenbedex.System.CommandLine.Internals.DelegateExceptionHandler(handler));

    /// <summary>
    /// The builder action is only stored here and is not invoked by this method.
    /// </summary>
    public CommandsOptions UseArgumentParsers(Action<IArgumentParsersBuilder> builder)
    {
        if (builder is null) {
            throw new ArgumentNullException(nameof(builder));
        }

        if (ArgumentParsers is not null) {
            throw new InvalidOperationException("Argument parsers already configured.");
        }

        ArgumentParsers = builder;
        return this;
    }
}
