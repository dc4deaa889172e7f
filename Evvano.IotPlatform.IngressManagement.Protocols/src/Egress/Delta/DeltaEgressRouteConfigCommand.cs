/*
 * Immutable configuration for a Delta egress route: a directory path plus a schema section with
 * binary, text-line and Otel variants, each holding optional flags.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;

public record DeltaEgressRouteConfigCommand
{
    /// <summary>
    /// Being required yet nullable, every initializer must set this explicitly, but null is
    /// accepted, so consumers must check it.
    /// </summary>
    public required string? DirectoryPath { get; init; }

    public required SchemaConfig? Schema { get; init; }

    public record SchemaConfig
    {
        /// <summary>
        /// All three variants must be assigned, though any may be null; nothing here enforces that
        /// only one is present.
        /// </summary>
        public required BinaryConfig? Binary { get; init; }
        public required TextLinesConfig? TextLines { get; init; }
        public required OtelConfig? Otel { get; init; }

        public record BinaryConfig
        {
            /// <summary>
            /// The only non-required member here, so it is null when omitted.
            /// </summary>
            public string? ContentType { get; init; }

            /// <summary>
            /// Nullable bool gives three states: true, false, or null when left unset.
            /// </summary>
            public required bool? UseModuleId { get; init; }

            public required bool? UseCommandFeedback { get; init; }

            public required bool? UseValidationResult { get; init; }
        }

        public record TextLinesConfig
        {
            public required bool? UseModuleId { get; init; }

            public required bool? UseCommandFeedback { get; init; }

            public required bool? UseValidationResult { get; init; }
        }

        public record OtelConfig
        {
            /// <summary>
            /// Logs, metrics and traces each hold an optional IsEnabled flag, null when omitted.
            /// </summary>
            public required LogsConfig? Logs { get; init; }

            public required MetricsConfig? Metrics { get; init; }

            public required TracesConfig? Traces { get; init; }

            public required bool? UseModuleId { get; init; }

            public required bool? UseValidationResult { get; init; }

            public record LogsConfig
            {
                public bool? IsEnabled { get; init; }            
            }

            public record MetricsConfig
            {
                public bool? IsEnabled { get; init; }            
            }

            public record TracesConfig
            {
                public bool? IsEnabled { get; init; }            
            }
        }
    }
}
