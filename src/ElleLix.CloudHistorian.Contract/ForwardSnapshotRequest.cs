/*
 * Carries one chunk of snapshot bytes, its offset and the snapshot id. The offset is a uint, so it
 * spans 0 to 4,294,967,295, while TotalSize is a ulong.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SR", Namespace = "NCH")]
    public class ForwardSnapshotRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public byte[] SnapshotChunk { get; set; }

        [DataMember(Name = "b")]
        public uint SnapshotChunkOffset { get; set; }

        [DataMember(Name = "c")]
        public Guid SnapshotId { get; set; }
    }
}
