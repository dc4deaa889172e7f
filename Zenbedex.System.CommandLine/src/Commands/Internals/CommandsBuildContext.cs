/*
 * Turns the configured command options into a build context and then wires commands onto a root
 * command. Create runs the registered option callbacks against one shared CommandsOptions,
 * resolves the exception handler and argument parsers, and stores the results for
 * ConfigureRootCommand. Explicitly listed top-level commands are grouped by assembly together with
 * the commands nested under them, and each assembly's generated ConfigureCommands method is
 * invoked by reflection. A discovery callback, if set, runs afterwards with no type restriction.
 * CommandAssemblies holds the per-assembly type sets and looks up each assembly's method once.
 */
using System.CommandLine;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Configuration.Internals;
using Microsoft.Extensions.DependencyInjection;

namespace Zenbedex.System.CommandLine.Commands.Internals;

internal class CommandsBuildContext
{
    /// <summary>
    /// Null when no option callbacks were supplied or none set it; ConfigureRootCommand then skips
    /// the explicit-command pass.
    /// </summary>
    private IReadOnlyList<Type>? _explicitTopLevelCommands { get; init; }
    /// <summary>
    /// When null, the discovery pass in ConfigureRootCommand is skipped.
    /// </summary>
    private CommandDiscoveryAction? _discovery { get; init; }
    private Func<CommandInfo, bool>? _commandFilter { get; init; }
    private Func<OptionInfo, bool>? _optionFilter { get; init; }
    private IExceptionHandler? _exceptionHandler { get; init; }

    private IServiceProvider? _serviceProvider { get; init; }

    public required ArgumentParsers ArgumentParsers { get; init; }

    public required IReadOnlyList<CommandCategory> CommandCategories { get; init; }

    public required string RootCommandDescription { get; init; }

    public static CommandsBuildContext Create(
        IReadOnlyList<Action<Configuration.ConfigManager, CommandsOptions>>? optionsActions,
        ConfigurationBuildContext config,
        IServiceProvider serviceProvider)
    {
        // Stays null when no callbacks are given, so every option-derived member set below is
        // assigned null.
        CommandsOptions? commandsOptions = null;
        if (optionsActions is not null && optionsActions.Count > 0)
        {
            commandsOptions = new();
            // Callbacks run in list order on the same instance, so a later callback can overwrite
            // what an earlier one set.
            foreach (var optionsAction in optionsActions)
            {
                optionsAction(config.ConfigManager, commandsOptions);
            }
        }

        // Resolved once here, so a handler built from a type is created a single time and shared
        // by every CommandSetup made later.
        var exceptionHandler = ResolveExceptionHandler(commandsOptions, serviceProvider);

        // Always a fresh, non-null parser set; the optional callback only adds to it.
        var argumentParsers = new ArgumentParsers();
        commandsOptions?.ArgumentParsers?.Invoke(argumentParsers);

        return new CommandsBuildContext
        {
            _explicitTopLevelCommands = commandsOptions?.ExplicitTopLevelCommands,
            _discovery = commandsOptions?.Discovery,
            CommandCategories = commandsOptions?.UseCommandCategories,
            _commandFilter = commandsOptions?.CommandFilter,
            _optionFilter = commandsOptions?.OptionFilter,
            _exceptionHandler = exceptionHandler,
            RootCommandDescription = commandsOptions?.RootCommandDescription,
            _serviceProvider = serviceProvider,
            ArgumentParsers = argumentParsers,
        };
    }

    private static IExceptionHandler? ResolveExceptionHandler(CommandsOptions? options, IServiceProvider serviceProvider)
    {
        // A ready instance wins over a handler type when both are set.
        if (options?.ExceptionHandler is not null)
        {
            return options?.ExceptionHandler;
        }

        if (options?.ExceptionHandlerType is not null)
        {
            // Constructor parameters of the handler type are filled from the service provider.
            return (IExceptionHandler)ActivatorUtilities.CreateInstance(serviceProvider, options.ExceptionHandlerType);
        }

        return null;
    }

    public void ConfigureRootCommand(RootCommand rootCommand)
    {
        // Adapts the stored Func delegates to the OptionFilter and CommandFilter delegate types
        // that CommandSetup takes; each stays null when no filter was configured.
        OptionFilter? optionFilterWrapper = null;
        if (_optionFilter is not null)
        {
            optionFilterWrapper = info => _optionFilter(info);
        }

        CommandFilter? commandFilter = null;
        if (_commandFilter is not null)
        {
            commandFilter = info => _commandFilter(info);
        }

        if (_explicitTopLevelCommands is not null)
        {
            // Collects the listed types per assembly, following nested command attributes, so each
            // assembly's generated code is limited to its own collected types.
            var assembliesWithCommands = new CommandAssemblies();
            foreach (var type in _explicitTopLevelCommands)
            {
                assembliesWithCommands.Add(type, isTopLevel: true);
            }

            // Each assembly gets its own CommandSetup; its filter first rejects any type not
            // collected for that assembly, then defers to the configured filter, accepting when
            // there is none.
            foreach (var (_, topLevelCommands, allCommands, configMethod) in assembliesWithCommands.Enumerate())
            {
                var commandSetup = new CommandSetup(context =>
                {
                    if (!allCommands.Contains(context.Type))
                    {
                        return false;
                    }

                    return commandFilter?.Invoke(context) ?? true;
                }, optionFilterWrapper, _exceptionHandler, ArgumentParsers, _serviceProvider, topLevelCommands);

                // The method is static, so the target is null; the arguments match
                // ConfigureCommands(RootCommand, CommandSetup).
                configMethod.Invoke(null, [rootCommand, commandSetup]);
            }
        }

        // Runs after the explicit pass when both are configured, using the configured filter alone
        // and no top-level list.
        if (_discovery is not null)
        {
            var commandSetup = new CommandSetup(commandFilter, optionFilterWrapper, _exceptionHandler, ArgumentParsers, _serviceProvider, TopLevelCommands: null);

            _discovery(rootCommand, commandSetup);
        }
    }

    /// <summary>
    /// Maps each assembly to its top-level types, all collected types and its generated
    /// configuration method.
    /// </summary>
    private class CommandAssemblies
    {
        private readonly Dictionary<global::System.Reflection.Assembly, (HashSet<Type> TopLevelCommands, HashSet<Type> AllCommands, global::System.Reflection.MethodInfo ConfigMethod)> _inner = [];

        public void Add(Type commandType, bool isTopLevel)
        {
            var assembly = commandType.Assembly;

            if (!_inner.TryGetValue(assembly, out var value))
            {
                // The method is looked up only when an assembly is first seen, so a missing
                // generated type throws here, during collection.
                var configMethod = GetConfigureCommandsMethod(assembly);
                value = ([], [], configMethod);
                _inner.Add(assembly, value);
            }

            // A top-level Add marks the type top-level even when it was first reached as nested.
            if (isTopLevel)
            {
                value.TopLevelCommands.Add(commandType);
            }

            // Stops when a type is already recorded, so a type reached twice does not repeat its
            // nested scan.
            if (!value.AllCommands.Add(commandType))
            {
                return;
            }

            // Nested types go back through Add, and the duplicate check above stops cycles between
            // groups.
            AddNestedCommands(commandType);
        }

        public IEnumerable<(global::System.Reflection.Assembly, HashSet<Type>, HashSet<Type>, global::System.Reflection.MethodInfo)> Enumerate()
        {
            foreach (var (assembly, (topLevel, commands, configMethod)) in _inner)
            {
                yield return (assembly, topLevel, commands, configMethod);
            }
        }

        /// <summary>
        /// Only types implementing ICommandGroup are scanned; other command types have no nested
        /// entries.
        /// </summary>
        private void AddNestedCommands(Type commandType)
        {
            if (!commandType.IsAssignableTo(typeof(ICommandGroup)))
            {
                return;
            }

            foreach (var attributeData in commandType.CustomAttributes)
            {
                if (TryGetNestedCommandOrGroupType(attributeData, out var nestedCommandType))
                {
                    // A nested type may live in another assembly and then gets its own entry
                    // there.
                    Add(nestedCommandType!, isTopLevel: false);
                }
            }

            static bool TryGetNestedCommandOrGroupType(
                global::System.Reflection.CustomAttributeData att,
                [global::System.Diagnostics.CodeAnalysis.NotNullWhen(returnValue: true)] out Type? result)
            {
                // Accepts only single-argument generic attributes whose definition is
                // NestedCommandAttribute<> or NestedCommandGroupAttribute<>; for example
                // NestedCommandAttribute<ListCommand> yields ListCommand.
                if (att.AttributeType.IsGenericType
                    && att.AttributeType.GenericTypeArguments.Length == 1)
                {
                    var genericTypeDefinition = att.AttributeType.GetGenericTypeDefinition();

                    if (genericTypeDefinition != typeof(NestedCommandAttribute<>)
                        && genericTypeDefinition != typeof(NestedCommandGroupAttribute<>))
                    {
                        result = null;
                        return false;
                    }

                    result = att.AttributeType.GetGenericArguments()[0];
                    return true;
                }

                result = null;
                return false;
            }
        }

        private static global::System.Reflection.MethodInfo GetConfigureCommandsMethod(global::System.Reflection.Assembly assembly)
        {
            // we search for the source-generated type
            // 
            // partial class AssemblyDefaultCommandDiscovery_MyAssembly
            // {
            //     public static void ConfigureCommands(RootCommand root, CommandSetup setup)
            //     {
            // ....

            var discoveryName = "AssemblyDefaultCommandDiscovery_" + assembly.GetName().Name?.Replace('.', '_').Replace('-', '_');
            // Dots and dashes in the assembly name become underscores, so an assembly named
            // My.Tools-Cli expects AssemblyDefaultCommandDiscovery_My_Tools_Cli. Matching is by
            // simple name in any namespace, and SingleOrDefault throws if more than one type has
            // that name.
            var discoveryType = assembly.GetTypes().SingleOrDefault(type => type.Name == discoveryName);

            if (discoveryType is null)
            {
                throw new InvalidOperationException($"Expected source-generated type '{discoveryName}' not found.");
            }

            // Only a public static ConfigureCommands is accepted.
            return discoveryType.GetMethod("ConfigureCommands", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static)
                ?? throw new InvalidOperationException("Method not found.");
        }
    }
}
