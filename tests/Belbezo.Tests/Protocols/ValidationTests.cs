/*
 * Runs DataAnnotations validation over command objects from the provisioning, stream, stream-group
 * and egress protocol libraries. Each test asserts how many validation errors an instance
 * produces. The cases cover allowed mode spellings per API version, exactly-one-of choices, and
 * values that are only allowed when a feature is enabled.
 */
using System.ComponentModel.DataAnnotations;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Zenbedex.DataPlatform.DeviceProvisioning.Api.Models.ProvisioningTokens;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;

namespace Belbezo.Tests.Protocols;

public class ValidationTests
{
    /// <summary>
    /// Validator returns false on failure, but the helper counts the collected ValidationResult
    /// entries, so a rule naming several members still counts once. Property-level checks run
    /// first; object-level rules run only if those pass.
    /// </summary>
    private static int ErrorCount(object instance)
    {
        var results = new List<ValidationResult>();
        Validator.TryValidateObject(instance, new ValidationContext(instance), results, validateAllProperties: true);
        return results.Count;
    }

    /// <summary>
    /// "1.02:03:04" is TimeSpan's d.hh:mm:ss form: one day, two hours, three minutes, four seconds.
    /// The lowercase and kebab spellings in the second row follow the V1 style accepted below, and
    /// V2 rejects them.
    /// </summary>
    [Theory]
    [InlineData("Allowed", "DeviceEnforce", "1.02:03:04", 0)]
    [InlineData("allowed", "device-enforce", null, 2)]
    [InlineData("Enforce", "Disable", "ten minutes", 1)]
    public void ProvisioningTokenCreate_AcceptsOnlyV2ModesAndTimeSpans(string lifetimeMode, string deviceIdMode, string? maxLifetime, int errors)
    {
        var command = new ProvisioningTokenCreateCommand { RegistrationTokenLifetimeOverrideMode = lifetimeMode, DeviceIdOverrideMode = deviceIdMode, MaxRegistrationTokenLifetime = maxLifetime };

        Assert.Equal(errors, ErrorCount(command));
    }

    [Fact]
    public void ProvisioningTokenCreateV1_AcceptsOnlyV1Modes()
    {
        // V1 accepts the lowercase "enforce", while the PascalCase "Enforce" that the V2 row above
        // uses draws one error here.
        Assert.Equal(0, ErrorCount(new ProvisioningTokenCreateCommandV1 { RegistrationTokenLifetimeOverrideMode = "enforce", DeviceIdOverrideMode = "technician-allow" }));
        Assert.Equal(1, ErrorCount(new ProvisioningTokenCreateCommandV1 { RegistrationTokenLifetimeOverrideMode = "Enforce", DeviceIdOverrideMode = "technician-allow" }));
    }

    [Fact]
    public void StreamGroupStorage_RequiresExactlyOneOption()
    {
        // The custom option is a blob service URI under Entra ID authentication.
        var custom = new StreamStorageConfigCommand { MicrosoftEntraId = new() { BlobServiceUri = "https://account.blob.core.windows.net" } };

        Assert.Equal(0, ErrorCount(new StreamGroupStorageCommand { Custom = custom }));
        // Two options chosen together produce a single error, not one per option.
        Assert.Equal(1, ErrorCount(new StreamGroupStorageCommand { Custom = custom, NoStorage = true }));
        // Setting UseWorkspaceStorage to false leaves no option chosen, which is also one error.
        Assert.Equal(1, ErrorCount(new StreamGroupStorageCommand { UseWorkspaceStorage = false }));
    }

    [Fact]
    public void EgressSinkConfig_RequiresExactlyOneSinkKind()
    {
        Assert.Equal(0, ErrorCount(new EgressSinkConfigCommand { Otel = new OtelEgressSinkConfigCommand { Endpoint = new Uri("https://collector") } }));
        // An empty config chooses no sink kind and gets one error.
        Assert.Equal(1, ErrorCount(new EgressSinkConfigCommand()));
    }

    [Fact]
    public void EnabledFlags_RequireTheirValueOnlyWhenEnabled()
    {
        Assert.Equal(0, ErrorCount(AutoFillPatternConfig.Enabled("{deviceId}")));
        // A whitespace-only pattern counts as missing while the config is enabled.
        Assert.Equal(1, ErrorCount(AutoFillPatternConfig.Enabled(" ")));
        // On the disabled config, setting Pattern even to an empty string is one error.
        Assert.Equal(1, ErrorCount(AutoFillPatternConfig.Disabled with { Pattern = "" }));
        // A disabled concatenation that still sets Mode and MaxStaleness gets one error for each
        // of the two values.
        Assert.Equal(2, ErrorCount(new StreamConcatenationCommand { IsEnabled = false, Mode = StreamConcatenationMode.WithNewLines, MaxStaleness = TimeSpan.FromMinutes(1) }));
    }

#pragma warning disable CS0618 // ConcatenationMode is obsolete; the rule under test rejects it next to Concatenation.
    [Fact]
    public void StreamProperties_RejectsLegacyModeTogetherWithConcatenation()
    {
        var properties = new StreamPropertiesCommand { Concatenation = StreamConcatenationCommand.Disabled(), Storage = StreamStorageCommand.CreateSkipStorage() };

        Assert.Equal(0, ErrorCount(properties));
        // The baseline has no error, and setting the property to the enum's default value adds
        // one. The property must therefore be nullable, and any non-null value, even the default,
        // trips the rule.
        Assert.Equal(1, ErrorCount(properties with { ConcatenationMode = default(StreamConcatenationModeLegacy) }));
    }
#pragma warning restore CS0618
}
