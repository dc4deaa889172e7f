/*
 * Validates a provisioning token state string against the allowed list for the API version given
 * when the attribute is applied. V1 accepts "active" and "revoked", and V2 accepts "Active" and
 * "Revoked", both taken from ProvisioningTokenStateAllowedValues. Null passes, a non-string
 * throws, and an unknown string produces a failure listing the accepted values. AllowedValues
 * returns the list for V1 or V2 and throws for any other version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Attributes;

/// <summary>
/// AttributeUsage limits this attribute to method parameters, at most once each. Placing it on a
/// property or class is a compile error.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
public class ProvisioningTokenStateAttribute : ValidationAttribute
{
    private readonly ApiVersion _apiVersion;

    public ProvisioningTokenStateAttribute(ApiVersion apiVersion)
    {
        _apiVersion = apiVersion;
    }

    public IReadOnlyCollection<string> AllowedValues => GetAllowedValues();

    private IReadOnlyCollection<string> GetAllowedValues()
        => _apiVersion switch
        {
            ApiVersion.V1 => ProvisioningTokenStateAllowedValues.AllowedValuesV1,
            ApiVersion.V2 => ProvisioningTokenStateAllowedValues.AllowedValues,
            _ => throw new InvalidOperationException($"Unkown api version {_apiVersion}."),
        };

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value is null)
        {
            return null;
        }

        // A non-string value is treated as misuse of the attribute and throws, instead of being
        // reported as invalid input.
        if (value is not string provisioningTokenState)
        {
            throw new InvalidOperationException("Provisioning token state must be non-null string.");
        }

        // Contains compares exactly and case-sensitively, so under V1 "Active" fails even though
        // it is valid under V2.
        if (_apiVersion == ApiVersion.V1 &&
            !ProvisioningTokenStateAllowedValues.AllowedValuesV1.Contains(provisioningTokenState))
        {
            return new ValidationResult($"Invalid provisioning token state. Allowed values: {string.Join(", ", ProvisioningTokenStateAllowedValues.AllowedValuesV1)}");
        }

        if (_apiVersion == ApiVersion.V2 &&
            !ProvisioningTokenStateAllowedValues.AllowedValues.Contains(provisioningTokenState))
        {
            return new ValidationResult($"Invalid provisioning token state. Allowed values: {string.Join(", ", ProvisioningTokenStateAllowedValues.AllowedValues)}");
        }

        return ValidationResult.Success;
    }
}
