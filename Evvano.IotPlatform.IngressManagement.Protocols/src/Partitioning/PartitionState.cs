namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

/// <summary>
/// Members are numbered by position; reordering them changes the numeric value of every stored
/// state.
/// </summary>
public enum PartitionState
{
    /// <summary>
    ///    Partition is open and ready for reading and writing 
    /// </summary>
    Ready,

    /// <summary>
    ///    Partition is only open for writing, not ready for reading 
    /// </summary>
    PublishingOnly,

    /// <summary>
    ///    Partition is open for reading, but closed for writing 
    /// </summary>
    Processing,

    /// <summary>
    ///    Partition is closed from reading, but is still open for writing
    ///    In this state data are still being ingested
    /// </summary>
    Cordoning,

    /// <summary>
    ///    Partition is closed for both reading and writing 
    ///    No data is being ingested, but still remaining for reading data
    /// </summary>
    Draining
    
    // Sequence of partition states
    // Ready -> Cordoning -> Draining
    // Ready -> PublishingOnly -> Processing (source) -> Draining
    // Draining is the partition state leading for its deletion
    // Ready is both source and destination state
}
