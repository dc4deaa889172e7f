/*
 * Immutable records describing an ingress stream and its settings. AutoFillPatternConfig and
 * BatchCompletionTimeout each pair an IsEnabled flag with a value. Their Validate methods, run
 * through the DataAnnotations IValidatableObject contract, yield a result when the flag and the
 * value disagree, and their static factories build matching pairs. StreamProperties gathers these
 * with concatenation, storage and optional gateway and validation settings. PlatformStream ties
 * properties and partitioning to an id, name, stream group and workspace.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams
{
    public record AutoFillPatternConfig : System.ComponentModel.DataAnnotations.IValidatableObject
    {
        /// <summary>
        /// These attributes only tell nullable analysis that Pattern is non-null whenever IsEnabled
        /// is true; nothing enforces this at run time, so Validate is what checks it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, "Pattern")]
        public required bool IsEnabled
        {
            [System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, "Pattern")]
            get;

            [System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, "Pattern")]
            init;
        }

        public string Pattern { get; init; }

        public System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            // Only an enabled pattern is tested for whitespace; a disabled one is tested just
            // against null, so IsEnabled false with Pattern "" yields the second result while null
            // passes.
            if (IsEnabled && string.IsNullOrWhiteSpace(Pattern))
            {
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Pattern must be specified when autofill is enabled.");
            }

            if (!IsEnabled && Pattern != null)
            {
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Pattern must not be specified when autofill is not enabled.");
            }
        }

        /// <summary>
        /// The pattern is stored unchecked, so Enabled("  ") builds a config whose Validate yields
        /// the first result.
        /// </summary>
        public static AutoFillPatternConfig Enabled(string pattern)
        {
            return new AutoFillPatternConfig { IsEnabled = true, Pattern = pattern };
        }

        /// <summary>
        /// A single shared instance whose Pattern is null, so it passes Validate; its init-only
        /// properties can't change after construction, and a with-expression makes a new record
        /// instead.
        /// </summary>
        public static AutoFillPatternConfig Disabled { get; } = new AutoFillPatternConfig { IsEnabled = false, Pattern = default! };
    }
    public record BatchCompletionTimeout : System.ComponentModel.DataAnnotations.IValidatableObject
    {
        /// <summary>
        /// As in AutoFillPatternConfig, these attributes only inform nullable analysis that Timeout
        /// has a value when IsEnabled is true.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, "Timeout")]
        public required bool IsEnabled
        {
            [System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, "Timeout")]
            get;

            [System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, "Timeout")]
            init;
        }

        public System.TimeSpan? Timeout { get; init; }

        public System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            // Only the presence of Timeout is checked, not its length, so Enabled(TimeSpan.Zero)
            // passes validation.
            if (IsEnabled)
            {
                if (!Timeout.HasValue)
                {
                    yield return new System.ComponentModel.DataAnnotations.ValidationResult("Timeout must be specified when it is enabled.");
                }
            }

            if (!IsEnabled)
            {
                if (Timeout.HasValue)
                {
                    yield return new System.ComponentModel.DataAnnotations.ValidationResult("Timeout must not be specified when it is not enabled.");
                }
            }
        }

        /// <summary>
        /// Unlike AutoFillPatternConfig.Disabled, this builds a new instance on each call.
        /// </summary>
        public static BatchCompletionTimeout Disabled()
        {
            return new BatchCompletionTimeout { IsEnabled = false, Timeout = default };
        }

        public static BatchCompletionTimeout Enabled(System.TimeSpan timeout)
        {
            return new BatchCompletionTimeout { IsEnabled = true, Timeout = timeout };
        }
    }
    public record PlatformStream
    {
        public required System.Guid Id { get; init; }

        public required string Name { get; init; }

        public required string StreamGroupName { get; init; }

        public required System.Guid WorkspaceId { get; init; }

        public required StreamProperties Properties { get; init; }

        public required Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourcePartitioning Partitioning { get; init; }

        [System.Obsolete("This property is no longer used and will be removed in a future release.")]
        public long? Version { get; } = 0;
    }
    /// <summary>
    /// No member here is required, so a command can set only the parts it carries and leave the
    /// others at their defaults.
    /// </summary>
    public record StreamCommand
    {
        public StreamPropertiesCommand Properties { get; init; }

        public Evvano.IotPlatform.IngressManagement.Protocols.Streams.Partitioning.StreamPartitioningCommand Partitioning { get; init; }

        public bool? SkipAwaitForReadyToAcceptMessages { get; init; }
    }
    public record StreamProperties
    {
        public required Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenation Concatenation { get; init; }

        public required bool IsSiteIdEnabled { get; init; }

        public required BatchCompletionTimeout BatchCompletionTimeout { get; init; }

        public required AutoFillPatternConfig BatchIdAutoFillPattern { get; init; }

        public required AutoFillPatternConfig MessageIdAutoFillPattern { get; init; }

        /// <summary>
        /// DataGateway and Validation are not required, unlike the other current members, so they
        /// may be left unset.
        /// </summary>
        public Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.DataGatewayConfig DataGateway { get; init; }

        public Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig Validation { get; init; }

        public required Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.StreamStorage Storage { get; init; }

        [System.Obsolete("This property is replaced with the 'Concatenation' property and will be removed in a future release.")]
        public Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationModeLegacy? ConcatenationMode { get; init; }

        [System.Obsolete("Use 'DataGateway' property instead.")]
        public Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.DataGatewayConfig GatewayConfig { get; init; }
    }
}
