/*
 * Two data types describe profile changes between a local and a central copy. CentralProfileChange
 * is immutable and pairs a name, with null stored as empty, with a change kind.
 * CentralProfileFileConflict sorts such changes into three lists, one each for here, there and
 * both. It also records the central file's last write time, an earlier-session flag and a
 * pending-since time.
 */
#region using...
using System;
using System.Collections.Generic;
#endregion

namespace PDFShared.Classes
{
    #region CentralProfileChange
    public sealed class CentralProfileChange
    {
        #region fields...
        private readonly string name;
        private readonly CentralProfileChangeKinds kind;
        #endregion

        #region constructor

        public CentralProfileChange(string name, CentralProfileChangeKinds kind)
        {
            this.name = name ?? string.Empty;
            this.kind = kind;
        }
        #endregion

        #region properties...
        
        public string Name => name;
        public CentralProfileChangeKinds Kind => kind;
        #endregion
    }
	#endregion

	#region CentralProfileConflict
    public sealed class CentralProfileFileConflict
    {
		#region fields...
		private DateTime centralFileLastWriteTime;
		private bool fromEarlierSession;
		/// <summary>
		/// DateTime.MinValue stands for no pending time recorded yet.
		/// </summary>
		private DateTime pendingSince = DateTime.MinValue;

		private readonly List<CentralProfileChange> changedHere = [];
		private readonly List<CentralProfileChange> changedThere = [];
		private readonly List<CentralProfileChange> changedOnBoth = [];
		#endregion

		#region properties...
		public DateTime CentralFileLastWriteTime {get => centralFileLastWriteTime; set => centralFileLastWriteTime = value; }

		public bool FromEarlierSession { get => fromEarlierSession; set => fromEarlierSession = value; }

		public DateTime PendingSince { get => pendingSince; set => pendingSince = value; }

		/// <summary>
		/// The three lists are readonly and exposed by getters only, so callers fill them in place
		/// but cannot replace them.
		/// </summary>
		public List<CentralProfileChange> ChangedHere { get => changedHere; }

		public List<CentralProfileChange> ChangedThere { get => changedThere; }

		public List<CentralProfileChange> ChangedOnBoth { get => changedOnBoth; }
        #endregion
    }
    #endregion
}
