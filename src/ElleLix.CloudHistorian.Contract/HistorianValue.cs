/*
 * Represents one timestamped tag sample with its type, quality fields and a boxed value. It
 * defines equality over four of its members, so samples can be compared or used as hash keys.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "HV", Namespace = "NCH")]
    public class HistorianValue : IEquatable<HistorianValue>
    {
        [DataMember(Name = "a")]
        public bool ApplyScaling { get; set; }

        [DataMember(Name = "b")]
        public DataType DataType { get; set; }

        [DataMember(Name = "c")]
        public DateTime Time { get; set; }

        [DataMember(Name = "d")]
        public ushort OPCQuality { get; set; }

        [DataMember(Name = "e")]
        public ushort QualityDetail { get; set; }

        [DataMember(Name = "f")]
        public Guid TagId { get; set; }

        /// <summary>
        /// Being object-typed, Value is compared with object.Equals, so a boxed int 5 and a boxed
        /// long 5 are unequal.
        /// </summary>
        [DataMember(Name = "g")]
        public object Value { get; set; }

        [DataMember(Name = "h")]
        public string TagName { get; set; }

        [DataMember(Name = "i")]
        public ushort Quality { get; set; }

        /// <summary>
        /// Static object.Equals returns true for two nulls, false for one null, and otherwise calls
        /// the overridden Equals(object).
        /// </summary>
        public static bool operator ==(HistorianValue left, HistorianValue right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(HistorianValue left, HistorianValue right)
        {
            return !Equals(left, right);
        }

        public bool Equals(HistorianValue other)
        {
            if (ReferenceEquals(null, other))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Only TagId, Time, OPCQuality and Value count. ApplyScaling, DataType, QualityDetail,
            // TagName and Quality are ignored. DateTime equality compares ticks only, so equal
            // ticks with different Kind match.
            if (TagId.Equals(other.TagId))
                if (Time.Equals(other.Time))
                    if (OPCQuality == other.OPCQuality)
                        return Equals(Value, other.Value);

            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact runtime type, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != this.GetType())
                return false;
            return Equals((HistorianValue) obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same four members Equals uses, so equal samples hash alike. unchecked
            // lets the multiply by 397 wrap on overflow. Changing them while the sample is a hash
            // key moves its bucket.
            unchecked
            {
                var hashCode = TagId.GetHashCode();
                hashCode = (hashCode * 397) ^ Time.GetHashCode();
                hashCode = (hashCode * 397) ^ OPCQuality.GetHashCode();
                hashCode = (hashCode * 397) ^ (Value != null ? Value.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
