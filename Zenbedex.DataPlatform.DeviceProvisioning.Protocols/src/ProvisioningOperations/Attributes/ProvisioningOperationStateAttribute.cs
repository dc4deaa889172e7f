/*
 * Validates a string property as an operation state for the API version passed to the constructor.
 * V1 accepts the lowercase names in ProvisioningOperationStateAllowedValues.AllowedValuesV1 and V2
 * the capitalized names in AllowedValues. A value outside the chosen set fails with a message
 * listing that set. Null passes and a non-string throws.
 */
using System.ComponentModel.DataAnnotations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Attributes;

public class ProvisioningOperationStateAttribute : ValidationAttribute
{
	private readonly ApiVersion _apiVersion;

	public ProvisioningOperationStateAttribute(ApiVersion apiVersion)
	{
		_apiVersion = apiVersion;
	}
	
	/// <summary>
	/// Recomputed from the stored version on every read, and throws for any version other than V1
	/// or V2.
	/// </summary>
	public IReadOnlyCollection<string> AllowedValues => this.GetAllowedValues();

	private IReadOnlyCollection<string> GetAllowedValues()
	{
		return _apiVersion switch
		{
			ApiVersion.V1 => ProvisioningOperationStateAllowedValues.AllowedValuesV1,
			ApiVersion.V2 => ProvisioningOperationStateAllowedValues.AllowedValues,
			_ => throw new InvalidOperationException($"Unkown api version {_apiVersion}."),
		};
	}

	protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
	{
		if (value is null)
		{
			// Returning null equals ValidationResult.Success, so a missing state passes unless
			// [Required] is also applied.
			return null;
		}

		if (value is not string stringValue)
		{
			throw new InvalidOperationException(
				$"Provisioning token state must be non-null string.");
		}

		// Contains compares exactly, so under V1 "pending" passes and "Pending" fails, and under
		// V2 the reverse holds.
		if (_apiVersion == ApiVersion.V1
			&& !ProvisioningOperationStateAllowedValues.AllowedValuesV1.Contains(stringValue))
		{
			return new ValidationResult(
				$"Invalid provisioning operation state. " +
				$"Allowed values: {string.Join(", ", ProvisioningOperationStateAllowedValues.AllowedValuesV1)}");
		}
		if (_apiVersion == ApiVersion.V2
			&& !ProvisioningOperationStateAllowedValues.AllowedValues.Contains(stringValue))
		{
			return new ValidationResult(
				$"Invalid provisioning operation state. " +
				$"Allowed values: {string.Join(", ", ProvisioningOperationStateAllowedValues.AllowedValues)}");
		}

		return ValidationResult.Success;
	}
}
