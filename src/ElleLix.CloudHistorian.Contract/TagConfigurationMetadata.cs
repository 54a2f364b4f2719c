using System;
using System.Linq;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    /// <summary>
    /// Wire name "TC". Each member uses a one-letter key from "a" upward. Changing a key drops that
    /// field for peers that still use the old one.
    /// </summary>
    [DataContract(Name = "TC", Namespace = "NCH")]
    public class TagConfiguration
    {

        /// <summary>
        /// Free text, serialized under key "a".
        /// </summary>
        [DataMember(Name = "a")]
        public string Description { get; set; }

        /// <summary>
        /// Serialized under key "b". TagMetadata inherits this field, as it does every other field
        /// here.
        /// </summary>
        [DataMember(Name = "b")]
        public string TagName { get; set; }

        /// <summary>
        /// Enum values go over the wire by member name. Renaming a DeadbandType member breaks peers
        /// even if its number stays the same.
        /// </summary>
        [DataMember(Name = "c")]
        public DeadbandType DeadbandType { get; set; }

        /* Interpolation type for this analog tag. */
        [DataMember(Name = "d")]
        public InterpolationType InterpolationType { get; set; }

        /* OFF message of the state tag. */
        [DataMember(Name = "e")]
        public string MessageOff { get; set; }

        /* ON message of the state tag. */
        [DataMember(Name = "f")]
        public string MessageOn { get; set; }

        /* Raw data type. */
        [DataMember(Name = "g")]
        public DataType RawType { get; set; }

        /* Cyclic, Delta, Forced. */
        [DataMember(Name = "h")]
        public StorageType StorageType { get; set; }

        /* Discrete, Analog, etc. */
        [DataMember(Name = "i")]
        public TagType TagType { get; set; }

        /* The engineering units of this tag. */
        [DataMember(Name = "j")]
        public string Unit { get; set; }

        /* Specifies whether or not the Rate Deadband and precision should be applied. */
        [DataMember(Name = "k")]
        public bool ApplyScaling { get; set; }

        /* True if the contents of this tag is supposed to be a double byte character string. */
        [DataMember(Name = "l")]
        public bool DoubleByte { get; set; }

        /* If the source has reported an incorrect value,
           this parameter can be used to divide the reported value by a factor and thus adjust it. */
        [DataMember(Name = "m")]
        public double IntegralDivisor { get; set; }

        /// <summary>
        /// The upper end of the engineering-unit range. It pairs with MinEngineeringUnits.
        /// </summary>
        [DataMember(Name = "n")]
        public double MaxEngineeringUnits { get; set; }

        /* The maximum message length of the state tag. */
        [DataMember(Name = "o")]
        public UInt64 MaxLength { get; set; }

        /// <summary>
        /// The upper end of the raw range. It pairs with MinRaw.
        /// </summary>
        [DataMember(Name = "p")]
        public double MaxRaw { get; set; }

        /// <summary>
        /// The lower end of the engineering-unit range.
        /// </summary>
        [DataMember(Name = "q")]
        public double MinEngineeringUnits { get; set; }

        /// <summary>
        /// The lower end of the raw range.
        /// </summary>
        [DataMember(Name = "r")]
        public double MinRaw { get; set; }

        /* Specifies the minimum time between high speed tags before they can be stored. If RATE_BASED_DISCRETE_DEADBAND + Forced + HighSpeed, this parameter can even be used to capture all and only state changes that occur at least x milliseconds apart. */
        [DataMember(Name = "s")]
        public double RateDeadband { get; set; }

        /// <summary>
        /// A double-valued rollover setting, serialized under key "t".
        /// </summary>
        [DataMember(Name = "t")]
        public double RolloverValue { get; set; }

        /* When true, the timestamp on any incoming values will be ignored and instead the server will record a timestamp when the value is received. */
        [DataMember(Name = "u")]
        public bool ServerTimestamp { get; set; }

        /// <summary>
        /// An unsigned storage rate setting. Its unit is not defined here.
        /// </summary>
        [DataMember(Name = "v")]
        public UInt64 StorageRate { get; set; }

        /* The maximum time in seconds between two successive stored values. */
        [DataMember(Name = "w")]
        public UInt64 TimeDeadband { get; set; }

        /// <summary>
        /// A value deadband, serialized as a double under key "x".
        /// </summary>
        [DataMember(Name = "x")]
        public double ValueDeadband { get; set; }

        /// <summary>
        /// Stored as a plain int rather than an enum, so any integer crosses the wire unchecked.
        /// </summary>
        [DataMember(Name = "y")]
        public int AcquisitionType { get; set; }
    }

    /// <summary>
    /// Wire name "TM". It extends TagConfiguration, so it carries all of that type's keys plus "Y"
    /// and "Z".
    /// </summary>
    [DataContract(Name = "TM", Namespace = "NCH")]
    public class TagMetadata : TagConfiguration
    {
        /// <summary>
        /// Key "Y" is uppercase and must not clash with the base key "y". Data member names are
        /// case-sensitive.
        /// </summary>
        [DataMember(Name = "Y")]
        public string Namespace { get; set; }

        /* This is Global Unique Identifier that can clients can use to differentiate tags from different remote systems that happen to have the same tagnames.
        This tag Id will also be used with SQL GUID. */
        [DataMember(Name = "Z")]
        public Guid TagId { get; set; }
    }

}
