using Microsoft.Extensions.DependencyInjection;

namespace Zenbedex.System.CommandLine.Commands.Internals;

/// <summary>
/// Command instantiator. It exposes the command info to the DI via a wrapping service provider.
/// </summary>
internal static class CommandActivator
{
    /// <summary>
    /// Creates a new instance of the command.
    /// </summary>
    /// <param name="serviceProvider">Resolves the services from the DI when instantiating a command.</param>
    /// <param name="commandInfo">Provides information about the command that is instantiated.</param>
    public static object CreateInstance(IServiceProvider serviceProvider, CommandInfo commandInfo)
    {
        // Wraps the provider so a command constructor can take CommandInfo, which the container
        // itself does not register.
        var serviceProviderWrapper = new CommandServiceProvider(serviceProvider, commandInfo);

        return ActivatorUtilities.CreateInstance(serviceProviderWrapper, commandInfo.Type);
    }

    private record CommandServiceProvider(IServiceProvider ServiceProvider, CommandInfo CommandInfo) : IServiceProvider
    {
        public object? GetService(Type serviceType)
        {
            // Checks the exact type only, so a request for a base type or interface of CommandInfo
            // goes to the inner provider.
            if (serviceType == typeof(CommandInfo))
            {
                return this.CommandInfo;
            }

            return ServiceProvider.GetService(serviceType);
        }
    }
}
