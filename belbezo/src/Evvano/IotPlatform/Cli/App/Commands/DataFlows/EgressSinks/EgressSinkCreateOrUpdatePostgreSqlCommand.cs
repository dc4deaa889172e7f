/*
 * Creates or updates a PostgreSQL egress sink from a connection string, username and password,
 * then prints the sink the service returns and logs whether it was created or updated.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

/// <summary>
/// The command sits under the sql sub-group, with pg as its alias.
/// </summary>
[Command("data-flows", "egress-sink", "create-or-update", "sql", "postgre", Aliases = ["pg"], Description = "Create/Update PostgreSQL Egress Sink")]
public class EgressSinkCreateOrUpdatePostgreSqlCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<EgressSinkCreateOrUpdatePostgreSqlCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Unlike the OpenTelemetry sink, username and password here are non-nullable, while the
    /// example stream group name and description stay optional.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier,
        [ArgumentParser<RequiredConnectionStringOptionParser>]
        ConnectionStringOption ConnectionString,
        [ArgumentParser<UsernameOptionParser>]
        UsernameOption Username,
        [ArgumentParser<PasswordOptionParser>]
        PasswordOption Password,
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption? ExampleStreamGroupName,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : EgressSinkParametersBase
    {
        /// <summary>
        /// Sink type is taken from a new EgressSinkCreateOrUpdatePostgreSqlOptions on every read.
        /// </summary>
        public override string EgressSinkType => new EgressSinkCreateOrUpdatePostgreSqlOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Positional order is identifier, connection string, username, password, description,
        // stream group name, token.
        var snapshot = await egressSinkService.CreateOrUpdatePostgreSqlAsync(
            parameters.EgressSinkIdentifier,
            parameters.ConnectionString,
            parameters.Username,
            parameters.Password,
            parameters.Description,
            parameters.ExampleStreamGroupName,
            cancellationToken);

        formatter.Format(snapshot.EgressSink, config);

        // Created true logs 'created'; false logs 'updated'.
        logger.LogInformation("Successfully {CreatedUpdated} egress sink.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
