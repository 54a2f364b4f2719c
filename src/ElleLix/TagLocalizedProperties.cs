/*
 * Stores localized tag properties, each keyed by a locale id and a property name, grouped per tag,
 * and keeps lists of those groups. It also defines status records per server that can nest partner
 * statuses, and a holder for historian metadata connection settings. Properties go into a
 * TagLocalizedPropertyGroup, whose lookups filter by LCID, and groups go into a
 * TagLocalizedPropertyGroupList, which can remove a group by tag name. A status is built with
 * server, pending and error values, can later be overwritten in place, and gathers child statuses.
 * The Item methods on the collections return null for an out-of-range index instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using HistorianAccessError = ElleLix.CloudHistorian.Contract.HistorianError;

namespace ElleLix
{
    /// <summary>
    /// A plain mutable record; LCID is a uint, while the group lookups take a ulong and compare
    /// against it by widening.
    /// </summary>
    public class TagLocalizedProperty
    {
        private uint lcid;
        private string tagUnit;
        private string propertyName;
        private string propertyValue;

        public uint LCID
        {
            get { return this.lcid; }
            set { this.lcid = value; }
        }

        public string TagUnit
        {
            get { return this.tagUnit; }
            set { this.tagUnit = value; }
        }

        public string PropertyName
        {
            get { return this.propertyName; }
            set { this.propertyName = value; }
        }

        public string PropertyValue
        {
            get { return this.propertyValue; }
            set { this.propertyValue = value; }
        }
    }

    /// <summary>
    /// Holds the properties of the one tag named by TagName; nothing checks that the entries added
    /// belong to that tag.
    /// </summary>
    [DefaultMember("Item")]
    public class TagLocalizedPropertyGroup : System.Collections.CollectionBase
    {
        private string tagName;

        public string TagName
        {
            get { return this.tagName; }
            set { this.tagName = value; }
        }

        public void Add(TagLocalizedProperty tagLocalizedProperty)
        {
            base.List.Add(tagLocalizedProperty);
        }

        /// <summary>
        /// Returns null rather than throwing: with 3 entries, index 5 gives null. The int.MaxValue
        /// test keeps the later cast to int from wrapping, since 3000000000 cast to int would be
        /// negative.
        /// </summary>
        public TagLocalizedProperty Item(uint index)
        {
            System.Collections.IList innerList = base.InnerList;
            if ((index > int.MaxValue) || (index >= innerList.Count))
            {
                return null;
            }
            return (TagLocalizedProperty)innerList[(int)index];
        }

        /// <summary>
        /// Scans linearly and returns the first entry whose LCID equals lcid and whose name matches
        /// without regard to case, or null if none does. With duplicates the earliest added wins,
        /// and an lcid above uint.MaxValue can never match.
        /// </summary>
        public TagLocalizedProperty GetProperty(ulong lcid, string tagLocalizedPropertyName)
        {
            System.Collections.IEnumerator enumerator = null;
            TagLocalizedProperty tempLocalizedProperty = null;
            TagLocalizedProperty returnLocalizedProperty = null;

            try
            {
                enumerator = base.InnerList.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    tempLocalizedProperty = (TagLocalizedProperty)enumerator.Current;

                    // The locale test runs first, so entries for other locales skip the string
                    // comparison.
                    if (lcid != tempLocalizedProperty.LCID)
                    {
                        continue;
                    }

                    // string.Compare with ignoreCase true uses the current culture, and it treats
                    // two null names as equal.
                    if (string.Compare(tagLocalizedPropertyName, tempLocalizedProperty.PropertyName, true) == 0)
                    {
                        returnLocalizedProperty = tempLocalizedProperty;
                        break;
                    }
                }

                return returnLocalizedProperty;
            }
            finally
            {
                // GC.KeepAlive holds this instance reachable until the scan has finished.
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// Builds a new collection on each call, so it is empty rather than null when nothing
        /// matches. It holds the same object references, so changing a returned item also changes
        /// the group's entry.
        /// </summary>
        public System.Collections.ObjectModel.Collection<TagLocalizedProperty> GetProperties(ulong lcid)
        {
            System.Collections.ObjectModel.Collection<TagLocalizedProperty> returnProperties = null;
            System.Collections.IEnumerator enumerator = null;
            TagLocalizedProperty tempLocalizedProperty = null;

            try
            {
                enumerator = base.InnerList.GetEnumerator();
                returnProperties = new System.Collections.ObjectModel.Collection<TagLocalizedProperty>();

                while (enumerator.MoveNext())
                {
                    tempLocalizedProperty = (TagLocalizedProperty)enumerator.Current;

                    if (lcid != tempLocalizedProperty.LCID)
                    {
                        continue;
                    }

                    returnProperties.Add(tempLocalizedProperty);
                }

                return returnProperties;
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }


    }

    [DefaultMember("Item")]
    public class TagLocalizedPropertyGroupList : System.Collections.CollectionBase
    {
        public void Add(TagLocalizedPropertyGroup tagLocalizedPropertyGroup)
        {
            base.List.Add(tagLocalizedPropertyGroup);
        }

        public TagLocalizedPropertyGroup Item(uint index)
        {
            System.Collections.IList innerList = base.InnerList;
            if ((index > int.MaxValue) || (index >= innerList.Count))
            {
                return null;
            }

            return (TagLocalizedPropertyGroup)InnerList[(int)index];
        }

        /// <summary>
        /// Matches with ==, an ordinal and case-sensitive comparison, and removes only the first
        /// group with that name; a null name does nothing.
        /// </summary>
        public void Remove(string tagName)
        {
            if (tagName == null)
            {
                return;
            }

            for (int i = 0; i < base.InnerList.Count; i++)
            {
                if (((TagLocalizedPropertyGroup)base.InnerList[i]).TagName == tagName)
                {
                    // RemoveAt on InnerList bypasses the OnRemove and OnRemoveComplete hooks of
                    // CollectionBase.
                    base.InnerList.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// ArrayList.Remove uses Equals, which here is reference equality, and it does nothing if
        /// the group is not present.
        /// </summary>
        public void Remove(TagLocalizedPropertyGroup tagLocalizedPropertyGroup)
        {
            if (tagLocalizedPropertyGroup == null)
            {
                return;
            }

            base.InnerList.Remove(tagLocalizedPropertyGroup);
        }
    }


    /// <summary>
    /// Public fields with defaults: each of the metadata, storage and retrieval servers defaults to
    /// "localhost" with its own pipe name. Credential and key fields start null and the numeric
    /// limits start at 0.
    /// </summary>
    public class HistorianMetadataNamespace
    {
        public string CreatedBy = "";
        public string Namespace = "";
        public string MDSServerName = "localhost";
        public string MDSPipeName = "aahMetadataServer\\console";
        public string StorageServerName = "localhost";
        public string StoragePipeName = "aahStorageEngine\\console";
        public string RetrievalServerName = "localhost";
        public string RetrievalPipeName = "aahRetSvc\\console";
        public string Account;
        public string Password;
        public byte[] Key;
        public byte[] IV;
        public string Algorithm;
        public string DataSource;
        public uint MaxRuntimeTagCount;
        public uint MaxHistoryTagCount;
        public uint MaxAutoSummaryTagCount;
        public uint MaxRetrievalDurationInDays;
        public uint MaxUomCatalogSize;
    }

    /// <summary>
    /// Forms a tree: each status holds its own server outcome plus a list of child statuses added
    /// later.
    /// </summary>
    public class TagLocalizedPropertyGroupStatus
    {
        /// <summary>
        /// Starts with no error and no children; serverName and tagName are empty strings, not
        /// null.
        /// </summary>
        public TagLocalizedPropertyGroupStatus()
        {
            this.serverName = "";
            this.tagName = string.Empty;
            this.pending = false;
            this.errorOccurred = false;
            this.error = null;
            this.statusObjects = new List<TagLocalizedPropertyGroupStatus>();
        }

        /// <summary>
        /// Unlike the public constructor, this leaves tagName null. MarshalAs U1 marshals each bool
        /// as a single byte.
        /// </summary>
        internal TagLocalizedPropertyGroupStatus(string server, [MarshalAs(UnmanagedType.U1)] bool localPending, [MarshalAs(UnmanagedType.U1)] bool localErrorOccurred, HistorianAccessError localError)
        {
            this.serverName = server;
            this.pending = localPending;
            this.errorOccurred = localErrorOccurred;
            this.error = localError;
            this.statusObjects = new List<TagLocalizedPropertyGroupStatus>();
        }

        /// <summary>
        /// Enumerates only the direct children. It returns null only when the child list is null,
        /// which neither constructor leaves it.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            try
            {
                if (this.statusObjects != null)
                {
                    return this.statusObjects.GetEnumerator();
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }

            return null;
        }

        /// <summary>
        /// Overwrites the server and outcome fields in place, but keeps tagName and the child list
        /// as they are.
        /// </summary>
        internal void SetTagLocalizedPropertiesStatus(string server, [MarshalAs(UnmanagedType.U1)] bool localPending, [MarshalAs(UnmanagedType.U1)] bool localErrorOccurred, HistorianAccessError localError)
        {
            this.serverName = server;
            this.errorOccurred = localErrorOccurred;
            this.error = localError;
            this.pending = localPending;
        }

        /// <summary>
        /// Drops the child statuses only; this status's own pending and error values stay.
        /// </summary>
        internal void ClearTagLocalizedPropertiesStatus()
        {
            if (this.statusObjects == null)
            {
                return;
            }

            this.statusObjects.Clear();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Appends the given references rather than copies, and recreates the list first if it is
        /// null. A null listOfStatus makes AddRange throw ArgumentNullException.
        /// </summary>
        internal void AddPartnerTagLocalizedPropertiesStatus(List<TagLocalizedPropertyGroupStatus> listOfStatus)
        {
            if (this.statusObjects == null)
            {
                this.statusObjects = new List<TagLocalizedPropertyGroupStatus>();
            }
            this.statusObjects.AddRange(listOfStatus);
            GC.KeepAlive(this);
        }

        public string ServerName
        {
            get
            {
                return this.serverName;
            }
        }

        public string TagName
        {
            get
            {
                return this.tagName;
            }
            set
            {
                this.tagName = value;
            }
        }

        public bool Pending
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pending;
            }
        }

        public bool ErrorOccurred
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.errorOccurred;
            }
        }

        public HistorianAccessError Error
        {
            get
            {
                return this.error;
            }
        }

        /// <summary>
        /// Counts direct children only; nested partner statuses are not included.
        /// </summary>
        public int Length
        {
            get
            {
                try
                {
                    return this.statusObjects.Count;
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// The indexer throws ArgumentOutOfRangeException for a bad index, unlike the Item methods
        /// on the list classes, which return null.
        /// </summary>
        public TagLocalizedPropertyGroupStatus this[int index]
        {
            get
            {
                try
                {
                    return this.statusObjects[index];
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        private string serverName;
        private string tagName;
        private bool pending;
        private bool errorOccurred;
        private HistorianAccessError error;
        private List<TagLocalizedPropertyGroupStatus> statusObjects;
    }

    /// <summary>
    /// A flat list of top-level statuses; each one may still carry its own nested children.
    /// </summary>
    [DefaultMember("Item")]
    public class TagLocalizedPropertyGroupStatusList : System.Collections.CollectionBase
    {
        public void Add(TagLocalizedPropertyGroupStatus tagLocalizedPropertyStatus)
        {
            base.List.Add(tagLocalizedPropertyStatus);
        }

        /// <summary>
        /// The range check works the same way as in the group list: an index that is too large
        /// returns null.
        /// </summary>
        public TagLocalizedPropertyGroupStatus Item(uint index)
        {
            System.Collections.IList innerList = base.InnerList;
            if ((index > int.MaxValue) || (index >= innerList.Count))
            {
                return null;
            }

            return (TagLocalizedPropertyGroupStatus)InnerList[(int)index];
        }
    }
}
