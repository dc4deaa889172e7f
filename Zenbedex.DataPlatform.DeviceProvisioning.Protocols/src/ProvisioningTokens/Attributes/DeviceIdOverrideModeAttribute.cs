/*
 * Validates a device id override mode string against the allowed-value list for the API version
 * that is fixed when the attribute is applied. The constructor stores the version. IsValid then
 * checks the value against either the V1 kebab-case list or the V2 PascalCase list from
 * DeviceIdOverrideModeAllowedValues. A failure result lists the accepted values. AllowedValues
 * exposes the same list for V1 or V2 and throws for any other version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Attributes;

public class DeviceIdOverrideModeAttribute : ValidationAttribute
{
    private readonly ApiVersion _apiVersion;

    public DeviceIdOverrideModeAttribute(ApiVersion apiVersion)
    {
        _apiVersion = apiVersion;
    }

    public IReadOnlyCollection<string> AllowedValues => GetAllowedValues();

    private IReadOnlyCollection<string> GetAllowedValues()
        => _apiVersion switch
        {
            ApiVersion.V1 => DeviceIdOverrideModeAllowedValues.AllowedValuesV1,
            ApiVersion.V2 => DeviceIdOverrideModeAllowedValues.AllowedValues,
            _ => throw new InvalidOperationException($"Unkown api version {_apiVersion}."),
        };

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Null passes this check. Requiring a value is left to [Required], which the command
        // classes put next to this attribute.
        if (value is null)
        {
            return null;
        }

        // A non-string value throws instead of returning a validation failure, so applying the
        // attribute to a non-string member shows up as an exception.
        if (value is not string deviceIdOverrideMode)
        {
            throw new InvalidOperationException("Device id override mode must be non-null string.");
        }

        // Matching is exact and case-sensitive. Under V1, "device-enforce" passes and
        // "DeviceEnforce" fails; under V2 it is the other way round.
        if (_apiVersion == ApiVersion.V1 &&
            !DeviceIdOverrideModeAllowedValues.AllowedValuesV1.Contains(deviceIdOverrideMode))
        {
            return new ValidationResult($"Invalid device id override mode. Allowed values: {string.Join(", ", DeviceIdOverrideModeAllowedValues.AllowedValuesV1)}");
        }

        if (_apiVersion == ApiVersion.V2 &&
            !DeviceIdOverrideModeAllowedValues.AllowedValues.Contains(deviceIdOverrideMode))
        {
            return new ValidationResult($"Invalid device id override mode. Allowed values: {string.Join(", ", DeviceIdOverrideModeAllowedValues.AllowedValues)}");
        }

        return ValidationResult.Success;
    }
}
