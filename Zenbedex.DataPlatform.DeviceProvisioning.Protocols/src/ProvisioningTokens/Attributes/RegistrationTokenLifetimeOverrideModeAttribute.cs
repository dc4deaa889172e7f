/*
 * Validates a string property as a registration token lifetime override mode for the API version
 * passed to the constructor. V1 checks
 * RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValuesV1 and V2 checks AllowedValues.
 * A miss returns an error that lists the whole set for that version. Null passes and a non-string
 * throws.
 */
using System.ComponentModel.DataAnnotations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Attributes;

public class RegistrationTokenLifetimeOverrideModeAttribute : ValidationAttribute
{
	private readonly ApiVersion _apiVersion;

	public RegistrationTokenLifetimeOverrideModeAttribute(ApiVersion apiVersion)
	{
		_apiVersion = apiVersion;
	}

	/// <summary>
	/// Resolved from the stored version on every read, and throws for any value other than V1 or
	/// V2.
	/// </summary>
	public IReadOnlyCollection<string> AllowedValues => this.GetAllowedValues();

	private IReadOnlyCollection<string> GetAllowedValues()
	{
		return _apiVersion switch
		{
			ApiVersion.V1 => RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValuesV1,
			ApiVersion.V2 => RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValues,
			_ => throw new InvalidOperationException($"Unkown api version {_apiVersion}."),
		};
	}

	protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
	{
		if (value is null)
		{
			// Null is treated as success, so an absent mode is valid unless [Required] is also
			// applied.
			return null;
		}

		if (value is not string stringValue)
		{
			// A wrong type raises an exception instead of returning a failed result, so it escapes
			// the validation call.
			throw new InvalidOperationException(
				$"Registration token lifetime override mode must be non-null string.");
		}

		// Membership uses exact string equality, so a value differing only in case from an allowed
		// entry fails.
		if (_apiVersion == ApiVersion.V1
			&& !RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValuesV1.Contains(stringValue))
		{
			return new ValidationResult(
				$"Invalid registration token lifetime override mode. " +
				$"Allowed values: {string.Join(", ", RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValuesV1)}");
		}
		if (_apiVersion == ApiVersion.V2
			&& !RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValues.Contains(stringValue))
		{
			return new ValidationResult(
				$"Invalid registration token lifetime override mode. " +
				$"Allowed values: {string.Join(", ", RegistrationTokenLifetimeOverrideModeAllowedValues.AllowedValues)}");
		}

		return ValidationResult.Success;
	}
}
