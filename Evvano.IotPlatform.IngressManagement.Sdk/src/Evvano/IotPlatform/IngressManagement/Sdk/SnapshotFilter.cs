/*
 * An immutable record of optional yes/no switches, one per kind of snapshot content such as sinks,
 * their secrets and route configs. Values are set only in an object initializer or a with
 * expression, and two filters with equal switch values compare equal.
 */
namespace Evvano.IotPlatform.IngressManagement.Sdk;

public record SnapshotFilter
{
    /// <summary>
    /// Each switch is a nullable bool with three states: true, false, or null when left unset.
    /// </summary>
    public bool? IncludeStreamStorageSecrets
    {
        get;
        init;
    }

    public bool? IncludeAzureEventHubEgressSinks
    {
        get;
        init;
    }

    /// <summary>
    /// Nothing here ties a secrets switch to its sink switch, so it can be true while the sink
    /// switch is false or null.
    /// </summary>
    public bool? IncludeAzureEventHubEgressSinksSecrets
    {
        get;
        init;
    }

    public bool? IncludeAzureServiceBusEgressSinks
    {
        get;
        init;
    }

    public bool? IncludeAzureServiceBusEgressSinksSecrets
    {
        get;
        init;
    }

    public bool? IncludePostgreSqlEgressSinks
    {
        get;
        init;
    }

    public bool? IncludePostgreSqlEgressSinksSecrets
    {
        get;
        init;
    }

    public bool? IncludePostgreSqlEgressRouteConfigs
    {
        get;
        init;
    }

    public bool? IncludeOtelEgressSinks
    {
        get;
        init;
    }

    public bool? IncludeOtelEgressSinksSecrets
    {
        get;
        init;
    }

    public bool? IncludeOtelEgressRouteConfigs
    {
        get;
        init;
    }

    public bool? IncludeDeltaEgressSinks
    {
        get;
        init;
    }

    public bool? IncludeDeltaEgressSinksSecrets
    {
        get;
        init;
    }

    public bool? IncludePlatformStreamEgressSinks
    {
        get;
        init;
    }

    /// <summary>
    /// Has no logic linking it to the per-kind switches above; the record only holds the values.
    /// </summary>
    public bool? IncludeAllEgressSinks
    {
        get;
        init;
    }
}
