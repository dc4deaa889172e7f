/*
 * Immutable configuration records for a Delta egress route: a required directory path plus a
 * schema section. The schema carries three nullable variants, Binary, TextLines and Otel, and
 * nothing here checks which or how many are set. Being records with init-only properties,
 * instances get value equality and change only through construction or with-expressions.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;

public record DeltaEgressRouteConfig
{
    public required string DirectoryPath { get; init; }
    /// <summary>
    /// Required, yet all three variants may be null, so an empty schema still constructs.
    /// </summary>
    public required SchemaConfig Schema { get; init; }

    public record SchemaConfig
    {
        public BinaryConfig? Binary { get; init; }

        public TextLinesConfig? TextLines { get; init; }
        public OtelConfig? Otel { get; init; }

        public record TextLinesConfig
        {
            public required bool UseModuleId { get; init; }
            public required bool UseCommandFeedback { get; init; }
            /// <summary>
            /// Not required, so it defaults to false when omitted, unlike the other flags.
            /// </summary>
            public bool UseValidationResult { get; init; }
        }

        public record BinaryConfig
        {
            /// <summary>
            /// Only the Binary variant carries a content type, and it must be given.
            /// </summary>
            public required string ContentType { get; init; }
            public required bool UseModuleId { get; init; }
            public required bool UseCommandFeedback { get; init; }
            public bool UseValidationResult { get; init; }
        }

        public record OtelConfig
        {
            /// <summary>
            /// Logs, Metrics and Traces are each required, so every signal's IsEnabled must be
            /// stated explicitly.
            /// </summary>
            public required LogsConfig Logs { get; init; }
            public required MetricsConfig Metrics { get; init; }
            public required TracesConfig Traces { get; init; }
            public required bool UseModuleId { get; init; }
            /// <summary>
            /// Defaults to false when omitted.
            /// </summary>
            public bool UseValidationResult { get; init; }

            public record LogsConfig
            {
                public required bool IsEnabled { get; init; }
            }

            public record MetricsConfig
            {
                public required bool IsEnabled { get; init; }
            }

            public record TracesConfig
            {
                public required bool IsEnabled { get; init; }
            }
        }
    }


}
