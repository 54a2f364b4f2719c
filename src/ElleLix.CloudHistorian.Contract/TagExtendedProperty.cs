/*
 * Describes one named extended property with a declared type, an object-typed value and three
 * nullable boolean flags.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    /// <summary>
    /// Value is typed object, so the serializer needs known types. This entry lets a DateTimeOffset
    /// stored there round-trip, and other non-primitive types would need their own entry.
    /// </summary>
    [DataContract(Name = "TEP", Namespace = "NCH")]
    [KnownType(typeof(DateTimeOffset))]
    public class TagExtendedProperty
    {
        [DataMember(Name = "pn")]
        public string PropertyName { get; set; }

        [DataMember(Name = "pt")]
        public TagExtendedPropertyDataType Type { get; set; }
        
        [DataMember(Name = "pv")]
        public object Value { get; set; }
        
        [DataMember(Name = "pf")]
        public bool? Facetable { get; set; }
        
        [DataMember(Name = "ps")]
        public bool? Searchable { get; set; }
        
        [DataMember(Name = "pss")]
        public bool? SubstringSearchable { get; set; }
    }
}
