/*
 * Holds a snapshot of storage and connection status as a set of mutable flags, two unsigned space
 * values and a long version number, with no logic linking them. Each public property reads or
 * writes exactly one private field, so setting one value never changes another and callers may set
 * them in any order. Every bool accessor carries a one-byte MarshalAs attribute, so when the
 * object crosses an interop boundary its flags travel as single bytes rather than the default
 * wider Boolean forms. A new instance reports every flag as true and every number as zero until a
 * caller overwrites them.
 */
namespace ElleLix
{
    /// <summary>
    /// No validation or consistency check exists, so connected and pending flags, or problem and
    /// data-lost flags, can all be true at once, as they are straight after construction.
    /// </summary>
    public class HistorianStorageStatus
    {
        #region Member data
        /// <summary>
        /// All flags start true, so a reader cannot tell a flag that was set true from one never
        /// set; callers that need a meaningful false must write it explicitly.
        /// </summary>
        private bool isConnectedToServer = true;
        private bool isConnectedToStorage = true;
        private bool isConnectedToRetrieval = true;
        private bool isConnectedToActiveSF = true;
        private bool isConnectedToStandBySF = true;
        private bool isInStoreForward = true;
        /// <summary>
        /// The status values come in _Active and _Standby pairs, and each member of a pair is
        /// stored and set on its own.
        /// </summary>
        private bool isSFProblem_Active = true;
        private bool isSFProblem_Standby = true;
        private bool isSFDataLost_Active = true;
        private bool isSFDataLost_Standby = true;
        private bool isSFSpaceAvailable_Active = true;
        private bool isSFSpaceAvailable_Standby = true;
        /// <summary>
        /// These two start at zero even though the matching IsSFSpaceAvailable flags start true,
        /// and no code keeps the flag and the number in step.
        /// </summary>
        private uint sfSpaceAvailable_Active = 0;
        private uint sfSpaceAvailable_Standby = 0;
        private bool isSFBlocksForwarded = true;
        private bool isSendingToServer = true;
        /// <summary>
        /// The Pending flags are separate from the IsConnectedTo flags, so one connection can read
        /// as both connected and pending.
        /// </summary>
        private bool isConnectionToServerPending = true;
        private bool isConnectionToActiveSFPending = true;
        private bool isConnectionToStandBySFPending = true;
        private bool isInNeedOfAreaHierarchy = true;
        private bool isInNeedOfObjectHierarchy = true;
        /// <summary>
        /// The version is a plain long with no increment or comparison logic here; it holds
        /// whatever value was last assigned, starting from zero.
        /// </summary>
        private long nAreaVersion = 0;
        #endregion

        #region Properties
        /// <summary>
        /// Each bool property below repeats this pattern: a getter and setter over one backing
        /// field, both marked for one-byte marshalling.
        /// </summary>
        public bool IsConnectedToServer
        {
            // UnmanagedType.U1 marshals the return value as one byte, zero for false and nonzero
            // for true, instead of the four-byte Win32 BOOL used by default in platform invoke.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectedToServer; }
            // The same one-byte form is applied to the incoming value, so reads and writes use
            // matching sizes; dropping either attribute would make the two directions disagree on
            // width.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectedToServer = value; }
        }

        public bool IsConnectedToStorage
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectedToStorage; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectedToStorage = value; }
        }

        public bool IsConnectedToRetrieval
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectedToRetrieval; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectedToRetrieval = value; }
        }

        public bool IsConnectedToActiveSF
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectedToActiveSF; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectedToActiveSF = value; }
        }

        public bool IsConnectedToStandBySF
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectedToStandBySF; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectedToStandBySF = value; }
        }

        public bool IsInStoreForward
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isInStoreForward; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isInStoreForward = value; }
        }

        public bool IsSFProblem_Active
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFProblem_Active; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFProblem_Active = value; }
        }

        public bool IsSFProblem_Standby
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFProblem_Standby; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFProblem_Standby = value; }
        }

        public bool IsSFDataLost_Active
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFDataLost_Active; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFDataLost_Active = value; }
        }

        public bool IsSFDataLost_Standby
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFDataLost_Standby; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFDataLost_Standby = value; }
        }

        public bool IsSFSpaceAvailable_Active
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFSpaceAvailable_Active; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFSpaceAvailable_Active = value; }
        }

        public bool IsSFSpaceAvailable_Standby
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFSpaceAvailable_Standby; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFSpaceAvailable_Standby = value; }
        }

        /// <summary>
        /// A uint needs no MarshalAs attribute because its four-byte size is fixed; it ranges from
        /// 0 to 4294967295 and can never hold a negative value.
        /// </summary>
        public uint SFSpaceAvailable_Active
        {
            get { return this.sfSpaceAvailable_Active; }
            // The setter accepts any uint and leaves IsSFSpaceAvailable_Active unchanged, so
            // storing 0 here still leaves that flag reading true unless it is set separately.
            set { this.sfSpaceAvailable_Active = value; }
        }

        /// <summary>
        /// Same shape as the _Active value, with its own field, so updating one side of the pair
        /// leaves the other at its previous value.
        /// </summary>
        public uint SFSpaceAvailable_Standby
        {
            get { return this.sfSpaceAvailable_Standby; }
            set { this.sfSpaceAvailable_Standby = value; }
        }

        /// <summary>
        /// Like the other flags, this starts true and changes only through its own setter.
        /// </summary>
        public bool IsSFBlocksForwarded
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSFBlocksForwarded; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSFBlocksForwarded = value; }
        }

        public bool IsSendingToServer
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isSendingToServer; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isSendingToServer = value; }
        }

        /// <summary>
        /// Setting this to false does not set IsConnectedToServer, and the reverse also holds;
        /// callers keep the two aligned themselves.
        /// </summary>
        public bool IsConnectionToServerPending
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectionToServerPending; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectionToServerPending = value; }
        }

        public bool IsConnectionToActiveSFPending
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectionToActiveSFPending; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectionToActiveSFPending = value; }
        }

        public bool IsConnectionToStandBySFPending
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isConnectionToStandBySFPending; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isConnectionToStandBySFPending = value; }
        }

        /// <summary>
        /// This flag and IsInNeedOfObjectHierarchy below are independent, and both start true.
        /// </summary>
        public bool IsInNeedOfAreaHierarchy
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isInNeedOfAreaHierarchy; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isInNeedOfAreaHierarchy = value; }
        }

        public bool IsInNeedOfObjectHierarchy
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.isInNeedOfObjectHierarchy; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.isInNeedOfObjectHierarchy = value; }
        }

        /// <summary>
        /// Unlike the bool properties, this long carries no marshalling attribute and uses the
        /// default eight-byte form, so any value from long.MinValue to long.MaxValue is stored
        /// unchanged.
        /// </summary>
        public long AreaVersion
        {
            get { return this.nAreaVersion; }
            set { this.nAreaVersion = value; }
        }
        #endregion
    }
}
