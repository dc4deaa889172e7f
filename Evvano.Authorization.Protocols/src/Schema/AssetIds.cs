/*
 * Builds and parses the path-like string IDs of authorization assets. Every ID sits under a
 * workspace GUID except the fixed platform ID. Each nested class has a Format that joins fixed
 * segment prefixes with GUIDs in their 36-character hyphenated form. It also has a TryParse that
 * checks that exact layout by position, and a Parse that wraps TryParse and throws
 * FormatException. IDs made only of GUIDs have a fixed total length, so parsing compares lengths
 * first and then slices each prefix and GUID at precomputed offsets. Device IDs instead end in a
 * variable-length base64url encoding of the device ID's UTF-8 bytes, so any device ID, even one
 * containing '/', fits in a single path segment.
 */
using Evvano.Authorization.Protocols.Models;
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Evvano.Authorization.Protocols.Schema;

/// <summary>
/// The shared prefixes and GUID length below feed every nested class's offsets, so changing a
/// prefix changes both the formatted strings and every parse position derived from it.
/// </summary>
public static class AssetIds
{
    /// <summary>
    /// Every prefix begins and ends with '/', so joining a prefix and a GUID forms path segments
    /// with no extra separators; "/workspaces/" is 12 characters, which is also the offset of the
    /// first GUID.
    /// </summary>
    private const string _workspacesPrefix = "/workspaces/";
    private const string _fleetConfigurationsPrefix = "/fleet-configurations/";
    private const string _streamGroupsPrefix = "/stream-groups/";
    private const string _streamsPrefix = "/streams/";
    private const string _egressSinksPrefix = "/egress-sinks/";
    private const string _serviceAccountsPrefix = "/service-accounts/";
    private const string _deviceGroupsPrefix = "/device-groups/";
    private const string _devicesPrefix = "/devices/";
    /// <summary>
    /// Length of a GUID in the default "D" format that string interpolation produces (32 hex digits
    /// plus 4 hyphens); every parse offset assumes each formatted GUID has exactly this length.
    /// </summary>
    private const int _guidLength = 36;

    /// <summary>
    /// The only ID with no GUID and no parser here; Assets.Platform reuses this same instance.
    /// </summary>
    public static AssetId Platform { get; } = new("/platform");

    /// <summary>
    /// A workspace ID is the prefix plus one GUID, 12 + 36 = 48 characters.
    /// </summary>
    public static class Workspace
    {
        /// <summary>
        /// Interpolating a Guid calls its ToString(), giving lowercase hex with hyphens, the
        /// 36-character form the parse offsets expect.
        /// </summary>
        public static AssetId Format(Guid workspaceId) => new AssetId($"{_workspacesPrefix}{workspaceId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f
        private static readonly int _totalLength = _workspacesPrefix.Length + _guidLength;
        /// <summary>
        /// A null assetId becomes an empty span and fails the length test. The length is checked
        /// before slicing, so the slice from offset 12 cannot run past the end. For example, a
        /// valid ID with a trailing '/' is 49 characters and fails before any prefix or GUID work.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId)
        {
            // Assigned before the early return so the out value is the empty GUID whenever false
            // is returned.
            workspaceId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            var workspaceIdSpan = idSpan[_workspacesPrefix.Length..];

            return idSpan.StartsWith(_workspacesPrefix.AsSpan(), StringComparison.Ordinal) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId);
        }

        /// <summary>
        /// Same check as TryParse, but a failure throws FormatException naming the rejected string
        /// instead of returning false.
        /// </summary>
        public static void Parse(string assetId, out Guid workspaceId)
        {
            if (!TryParse(assetId, out workspaceId))
            {
                throw new FormatException($"Invalid ID of Workspace asset: {assetId}");

            }
        }
    }

    /// <summary>
    /// Layout is workspace prefix, workspace GUID, "/fleet-configurations/" (22 characters), second
    /// GUID: 48 + 22 + 36 = 106 characters in total.
    /// </summary>
    public static class FleetConfiguration
    {
        public static AssetId Format(Guid workspaceId, Guid fleetConfigurationId)
            => new(
                $"{_workspacesPrefix}{workspaceId}{_fleetConfigurationsPrefix}{fleetConfigurationId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/fleet-configurations/7c6f1a2b-9d3e-4f5a-8b7c-1e2d3f4a5b6c
        private static readonly int _fleetConfigurationsStartIndex = _workspacesPrefix.Length + _guidLength;
        /// <summary>
        /// The second segment is its prefix plus a GUID, 58 characters, starting at offset 48.
        /// </summary>
        private static readonly int _fleetConfigurationsLength = _fleetConfigurationsPrefix.Length + _guidLength;
        private static readonly int _totalLength = _fleetConfigurationsStartIndex + _fleetConfigurationsLength;

        /// <summary>
        /// After the exact length check every slice below is in range. Because &amp;&amp; stops at
        /// the first failure, if the workspace GUID parses but the second does not, workspaceId
        /// already holds the parsed value while the method returns false.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, out Guid fleetConfigurationId)
        {
            workspaceId = default;
            fleetConfigurationId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            // With the total length fixed, positions are enough: the first 12 characters must be
            // the workspace prefix and the next 36 the workspace GUID.
            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            // The second prefix starts at 48 and the second GUID at 48 + 22 = 70.
            var expectedFleetConfigurationsSpan = idSpan.Slice(_fleetConfigurationsStartIndex, _fleetConfigurationsPrefix.Length);
            var fleetConfigurationIdSpan = idSpan.Slice(_fleetConfigurationsStartIndex + _fleetConfigurationsPrefix.Length, _guidLength);

            return
                expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) &&
                expectedFleetConfigurationsSpan.SequenceEqual(_fleetConfigurationsPrefix.AsSpan()) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId) &&
                Guid.TryParse(fleetConfigurationIdSpan, out fleetConfigurationId);
        }

        /// <summary>
        /// Throwing wrapper for callers that treat a malformed fleet configuration ID as an error.
        /// </summary>
        public static void Parse(string assetId, out Guid workspaceId, out Guid fleetConfigurationId)
        {
            if (!TryParse(assetId, out workspaceId, out fleetConfigurationId))
            {
                throw new FormatException($"Invalid ID of Device Fleet Configuration asset: {assetId}");
            }
        }
    }

    /// <summary>
    /// "/stream-groups/" is 15 characters, so these IDs are 48 + 15 + 36 = 99 characters long.
    /// </summary>
    public static class StreamGroup
    {
        public static AssetId Format(Guid workspaceId, Guid streamGroupId)
            => new($"{_workspacesPrefix}{workspaceId}{_streamGroupsPrefix}{streamGroupId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/stream-groups/2d4e8c1f-4b5a-6c7d-8e9f-2a1b3c4d5e6f
        private static readonly int _streamGroupsStartIndex = _workspacesPrefix.Length + _guidLength;
        private static readonly int _streamGroupsLength = _streamGroupsPrefix.Length + _guidLength;
        private static readonly int _totalLength = _streamGroupsStartIndex + _streamGroupsLength;

        /// <summary>
        /// Same positional check as the other two-GUID parsers: the stream-group prefix sits at
        /// offset 48 and the second GUID at 63.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, out Guid streamGroupId)
        {
            workspaceId = default;
            streamGroupId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            var expectedStreamGroupsSpan = idSpan.Slice(_streamGroupsStartIndex, _streamGroupsPrefix.Length);
            var streamGroupIdSpan = idSpan.Slice(_streamGroupsStartIndex + _streamGroupsPrefix.Length, _guidLength);

            return
                expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) &&
                expectedStreamGroupsSpan.SequenceEqual(_streamGroupsPrefix.AsSpan()) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId) &&
                Guid.TryParse(streamGroupIdSpan, out streamGroupId);
        }

        /// <summary>
        /// Throws FormatException with the input string when TryParse rejects it.
        /// </summary>
        public static void Parse(string assetId, out Guid workspaceId, out Guid streamGroupId)
        {
            if (!TryParse(assetId, out workspaceId, out streamGroupId))
            {
                throw new FormatException($"Invalid ID of Stream Group asset: {assetId}");
            }
        }
    }

    /// <summary>
    /// A three-level ID: a stream is addressed through both its workspace and its stream group, 48
    /// + 51 + 45 = 144 characters in total.
    /// </summary>
    public static class Stream
    {
        public static AssetId Format(Guid workspaceId, Guid streamGroupId, Guid streamId)
            => new($"{_workspacesPrefix}{workspaceId}{_streamGroupsPrefix}{streamGroupId}{_streamsPrefix}{streamId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/stream-groups/2d4e8c1f-4b5a-6c7d-8e9f-2a1b3c4d5e6f/streams/1a2b3c4d-5e6f-7a8b-9c0d-1e2f3a4b5c6d
        private static readonly int _streamGroupsStartIndex = _workspacesPrefix.Length + _guidLength;
        private static readonly int _streamGroupsLength = _streamGroupsPrefix.Length + _guidLength;

        /// <summary>
        /// The streams segment begins right after the full stream-group segment, at 48 + 51 = 99.
        /// </summary>
        private static readonly int _streamsStartIndex = _streamGroupsStartIndex + _streamGroupsLength;
        private static readonly int _streamsLength = _streamsPrefix.Length + _guidLength;

        private static readonly int _totalLength = _streamsStartIndex + _streamsLength;

        /// <summary>
        /// All three prefixes are compared before any GUID is parsed, so a wrong segment name fails
        /// without GUID work. The GUIDs then parse left to right and stop at the first bad one, so
        /// earlier outs may already be set when false is returned.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, out Guid streamGroupId, out Guid streamId)
        {
            workspaceId = default;
            streamGroupId = default;
            streamId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            var expectedStreamGroupsSpan = idSpan.Slice(_streamGroupsStartIndex, _streamGroupsPrefix.Length);
            var streamGroupIdSpan = idSpan.Slice(_streamGroupsStartIndex + _streamGroupsPrefix.Length, _guidLength);

            // "/streams/" is 9 characters, so the stream GUID starts at 99 + 9 = 108.
            var expectedStreamsSpan = idSpan.Slice(_streamsStartIndex, _streamsPrefix.Length);
            var streamIdSpan = idSpan.Slice(_streamsStartIndex + _streamsPrefix.Length, _guidLength);

            return
                expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) &&
                expectedStreamGroupsSpan.SequenceEqual(_streamGroupsPrefix.AsSpan()) &&
                expectedStreamsSpan.SequenceEqual(_streamsPrefix.AsSpan()) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId) &&
                Guid.TryParse(streamGroupIdSpan, out streamGroupId) &&
                Guid.TryParse(streamIdSpan, out streamId);
        }

        public static void Parse(string assetId, out Guid workspaceId, out Guid streamGroupId, out Guid streamId)
        {
            if (!TryParse(assetId, out workspaceId, out streamGroupId, out streamId))
            {
                throw new FormatException($"Invalid ID of Stream asset: {assetId}");
            }
        }
    }

    /// <summary>
    /// "/egress-sinks/" is 14 characters, giving 48 + 14 + 36 = 98-character IDs.
    /// </summary>
    public static class EgressSink
    {
        public static AssetId Format(Guid workspaceId, Guid egressSinkId)
            => new($"{_workspacesPrefix}{workspaceId}{_egressSinksPrefix}{egressSinkId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/egress-sinks/5e6f7a8b-9c0d-1e2f-3a4b-5c6d7e8f9a0b
        private static readonly int _egressSinksStartIndex = _workspacesPrefix.Length + _guidLength;
        private static readonly int _egressSinksLength = _egressSinksPrefix.Length + _guidLength;
        private static readonly int _totalLength = _egressSinksStartIndex + _egressSinksLength;

        /// <summary>
        /// Positional check with the egress-sink prefix at offset 48 and the second GUID at 62.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, out Guid egressSinkId)
        {
            workspaceId = default;
            egressSinkId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            var expectedEgressSinksSpan = idSpan.Slice(_egressSinksStartIndex, _egressSinksPrefix.Length);
            var egressSinkIdSpan = idSpan.Slice(_egressSinksStartIndex + _egressSinksPrefix.Length, _guidLength);

            return
                expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) &&
                expectedEgressSinksSpan.SequenceEqual(_egressSinksPrefix.AsSpan()) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId) &&
                Guid.TryParse(egressSinkIdSpan, out egressSinkId);
        }

        public static void Parse(string assetId, out Guid workspaceId, out Guid egressSinkId)
        {
            if (!TryParse(assetId, out workspaceId, out egressSinkId))
            {
                throw new FormatException($"Invalid ID of Egress Sink asset: {assetId}");
            }
        }
    }

    /// <summary>
    /// The second GUID is named subjectId and follows "/service-accounts/" (18 characters), giving
    /// 102-character IDs.
    /// </summary>
    public static class ServiceAccount
    {
        public static AssetId Format(Guid workspaceId, Guid subjectId)
            => new($"{_workspacesPrefix}{workspaceId}{_serviceAccountsPrefix}{subjectId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/service-accounts/3d4e8c1f-4b5a-6c7d-8e9f-2a1b3c4d5e6f
        private static readonly int _serviceAccountsStartIndex = _workspacesPrefix.Length + _guidLength;
        private static readonly int _serviceAccountsLength = _serviceAccountsPrefix.Length + _guidLength;
        private static readonly int _totalLength = _serviceAccountsStartIndex + _serviceAccountsLength;

        /// <summary>
        /// Positional check with the service-account prefix at offset 48 and the subject GUID at
        /// 66.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, out Guid subjectId)
        {
            workspaceId = default;
            subjectId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            var expectedServiceAccountsSpan = idSpan.Slice(_serviceAccountsStartIndex, _serviceAccountsPrefix.Length);
            var subjectIdSpan = idSpan.Slice(_serviceAccountsStartIndex + _serviceAccountsPrefix.Length, _guidLength);

            return
                expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) &&
                expectedServiceAccountsSpan.SequenceEqual(_serviceAccountsPrefix.AsSpan()) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId) &&
                Guid.TryParse(subjectIdSpan, out subjectId);
        }

        public static void Parse(string assetId, out Guid workspaceId, out Guid subjectId)
        {
            if (!TryParse(assetId, out workspaceId, out subjectId))
            {
                throw new FormatException($"Invalid ID of Service Account asset: {assetId}");
            }
        }
    }

    /// <summary>
    /// "/device-groups/" is 15 characters, so these IDs are 99 characters, the same length as
    /// stream-group IDs; only the prefix comparison tells the two kinds apart.
    /// </summary>
    public static class DeviceGroup
    {
        public static AssetId Format(Guid workspaceId, Guid deviceGroupId)
            => new($"{_workspacesPrefix}{workspaceId}{_deviceGroupsPrefix}{deviceGroupId}");

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/device-groups/4e8c1f2b-5a6c-7d8e-9f2a-1b3c4d5e6f7a
        private static readonly int _deviceGroupsStartIndex = _workspacesPrefix.Length + _guidLength;
        private static readonly int _deviceGroupsLength = _deviceGroupsPrefix.Length + _guidLength;
        private static readonly int _totalLength = _deviceGroupsStartIndex + _deviceGroupsLength;

        /// <summary>
        /// Same length-then-position check, with the device-group prefix at offset 48 and the
        /// second GUID at 63.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, out Guid deviceGroupId)
        {
            workspaceId = default;
            deviceGroupId = default;

            var idSpan = assetId.AsSpan();

            if (idSpan.Length != _totalLength) return false;

            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            var expectedDeviceGroupsSpan = idSpan.Slice(_deviceGroupsStartIndex, _deviceGroupsPrefix.Length);
            var deviceGroupIdSpan = idSpan.Slice(_deviceGroupsStartIndex + _deviceGroupsPrefix.Length, _guidLength);

            return
                expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) &&
                expectedDeviceGroupsSpan.SequenceEqual(_deviceGroupsPrefix.AsSpan()) &&
                Guid.TryParse(workspaceIdSpan, out workspaceId) &&
                Guid.TryParse(deviceGroupIdSpan, out deviceGroupId);
        }

        public static void Parse(string assetId, out Guid workspaceId, out Guid deviceGroupId)
        {
            if (!TryParse(assetId, out workspaceId, out deviceGroupId))
            {
                throw new FormatException($"Invalid ID of Device Group asset: {assetId}");
            }
        }
    }

    /// <summary>
    /// Unlike the other classes, the last segment has variable length, so parsing checks a minimum
    /// length instead of an exact one.
    /// </summary>
    public static class Device
    {
        /// <summary>
        /// Null or empty input throws, and so does any ':'. The ID is then encoded so that
        /// arbitrary characters fit in one segment; for example, device ID "a" (UTF-8 byte 0x61)
        /// becomes the segment "YQ".
        /// </summary>
        public static AssetId Format(Guid workspaceId, string deviceId)
        {
            ArgumentException.ThrowIfNullOrEmpty(deviceId, nameof(deviceId));

            if (deviceId.Contains(':', StringComparison.Ordinal))
            {
                throw new ArgumentException($"Device ID must be the logical (workspace-scoped) device ID and must not contain ':': {deviceId}", nameof(deviceId));
            }

            return new($"{_workspacesPrefix}{workspaceId}{_devicesPrefix}{Encode(deviceId)}");
        }

        // Stack-allocated UTF-8 buffer threshold (device IDs are typically short).
        private const int _maxStackallocLength = 256;

        // e.g. /workspaces/3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f/devices/<base64url(utf8(deviceId))>
        private static readonly int _devicesStartIndex = _workspacesPrefix.Length + _guidLength;
        /// <summary>
        /// The encoded device segment starts at 48 + 9 = 57 and runs to the end of the string.
        /// </summary>
        private static readonly int _encodedDeviceIdStartIndex = _devicesStartIndex + _devicesPrefix.Length;

        /// <summary>
        /// Arguments (false, true) mean no byte-order mark and throw on invalid data instead of
        /// substituting replacement characters. Encode can therefore reject unpaired surrogates,
        /// and a valid device ID decodes back to exactly the same string.
        /// </summary>
        private static readonly UTF8Encoding _strictUtf8 = new(false, true);

        /// <summary>
        /// Requires at least 58 characters so the encoded segment is non-empty; shorter input,
        /// including null (an empty span), returns false before any slicing.
        /// </summary>
        public static bool TryParse(string assetId, out Guid workspaceId, [NotNullWhen(true)] out string? deviceId)
        {
            // Minimal well-formedness check: length test + fixed-length segment validation + base64url decoding.

            workspaceId = default;
            deviceId = null;

            // The slices below rely on the minimum length already exceeding the fixed 57-character
            // head.
            var idSpan = assetId.AsSpan();

            // Minimum: fixed prefix + at least the smallest encoded device ID (e.g., a single character).
            if (idSpan.Length <= _encodedDeviceIdStartIndex) return false;

            var expectedWorkspacesSpan = idSpan[..(_workspacesPrefix.Length)];
            var workspaceIdSpan = idSpan.Slice(_workspacesPrefix.Length, _guidLength);

            var expectedDevicesSpan = idSpan.Slice(_devicesStartIndex, _devicesPrefix.Length);
            var encodedDeviceIdSpan = idSpan.Slice(_encodedDeviceIdStartIndex);

            // Only a minimum length was tested, so a longer string with the right fixed segments
            // goes on to decoding, which decides whether the tail is acceptable.
            if (!expectedWorkspacesSpan.SequenceEqual(_workspacesPrefix.AsSpan()) ||
                !expectedDevicesSpan.SequenceEqual(_devicesPrefix.AsSpan()) ||
                !Guid.TryParse(workspaceIdSpan, out workspaceId))
            {
                workspaceId = default;
                return false;
            }

            // At this point workspaceId already holds a parsed GUID, so it is reset to keep both
            // outs at their defaults whenever false is returned.
            if (!TryDecode(encodedDeviceIdSpan, out deviceId))
            {
                workspaceId = default;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The NotNullWhen(true) contract lets decoded be assigned to the non-nullable out once
        /// TryParse has succeeded.
        /// </summary>
        public static void Parse(string assetId, out Guid workspaceId, out string deviceId)
        {
            if (!TryParse(assetId, out workspaceId, out var decoded))
            {
                throw new FormatException($"Invalid ID of Device asset: {assetId}");
            }

            deviceId = decoded;
        }

        /// <summary>
        /// Uses a 256-byte stack buffer when the worst-case UTF-8 size fits, otherwise a heap
        /// array. GetMaxByteCount returns (length + 1) * 3, so IDs of up to 84 characters (85 * 3 =
        /// 255) stay on the stack, while 85 characters (258 bytes) go to the heap.
        /// </summary>
        private static string Encode(string deviceId)
        {
            var byteCount = _strictUtf8.GetMaxByteCount(deviceId.Length);
            Span<byte> utf8 = byteCount <= _maxStackallocLength
                ? stackalloc byte[_maxStackallocLength]
                : new byte[byteCount];

            int written;
            try
            {
                written = _strictUtf8.GetBytes(deviceId.AsSpan(), utf8);
            }
            catch (EncoderFallbackException ex)
            {
                // Unpaired surrogate in the .NET string. Surface as a precondition violation to be
                // consistent with other Format validation (ArgumentException.ThrowIfNullOrEmpty).
                throw new ArgumentException($"Device ID contains an unpaired surrogate character and cannot be encoded: {deviceId}", nameof(deviceId), ex);
            }

            // Only the bytes actually written are encoded, since the buffer may be larger.
            // Base64url uses '-' and '_' instead of '+' and '/' and omits padding, so the segment
            // never contains '/'.
            return Base64Url.EncodeToString(utf8[..written]);
        }

        /// <summary>
        /// Rejects in stages without throwing: invalid base64url text, then an empty decode, then
        /// bytes that are not valid UTF-8; only after all three does it build the string.
        /// </summary>
        private static bool TryDecode(ReadOnlySpan<char> encodedDeviceId, [NotNullWhen(true)] out string? deviceId)
        {
            deviceId = null;

            if (!Base64Url.IsValid(encodedDeviceId))
            {
                return false;
            }

            // Decoded size is about three bytes per four characters, and the same 256-byte stack
            // threshold applies as in Encode.
            var maxDecodedLength = Base64Url.GetMaxDecodedLength(encodedDeviceId.Length);
            Span<byte> utf8 = maxDecodedLength <= _maxStackallocLength
                ? stackalloc byte[_maxStackallocLength]
                : new byte[maxDecodedLength];

            // A zero-byte result is rejected so that a segment decoding to nothing does not parse,
            // in line with Format refusing empty device IDs.
            if (!Base64Url.TryDecodeFromChars(encodedDeviceId, utf8, out var decodedLength) || decodedLength == 0)
            {
                return false;
            }

            var decodedUtf8 = utf8[..decodedLength];

            // Validate UTF-8 without throwing for invalid input; the strict decoder below would throw on it.
            if (!System.Text.Unicode.Utf8.IsValid(decodedUtf8))
            {
                // Invalid UTF-8 (e.g. lone continuation bytes, truncated sequences).
                return false;
            }

            // The bytes were validated above, so the strict decode does not throw here.
            deviceId = _strictUtf8.GetString(decodedUtf8);
            return true;
        }
    }
}
