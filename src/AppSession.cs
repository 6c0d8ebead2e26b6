/*
 * Holds the mutable state of one session: its code and name, search options, paging and scroll
 * positions, run flags, a settings object, and lists of targets, results, logs and ids, with
 * insert, update and ignored counters. The constructor gives every field a starting value, so no
 * list is null right after construction. SetData then swaps in new result and log lists and stamps
 * the time. Every property is a plain pass-through with no checks, so callers can still assign
 * null or out-of-range values later.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        /// <summary>
        /// Each backing field is hidden from debugger variable windows, while its public property
        /// stays visible. The debugger therefore shows each value once, through the property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private string _code;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private string _name;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private string _lastProcess;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private string _searchKeyword;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private string _category;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private int _targetLimit;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private bool _isDebug;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private bool _isLoadImage;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private int _page;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private int _scrollKe;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private bool _isProcessing;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private bool _isStopScroll;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private AppSettings _cfg;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private List<LeadTarget> _targets;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private List<Lead> _results;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private List<Log> _logs;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private List<string> _listIds;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private List<string> _listIdsStr;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private int _jmlInsert;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private int _jmlUpdate;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private int _jmlIgnored;

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never
        )]
        private DateTime _lastUpdate;

        public string Code { get => _code; set => _code = value; }

        public string Name { get => _name; set => _name = value; }

        public string LastProcess { get => _lastProcess; set => _lastProcess = value; }

        public string SearchKeyword { get => _searchKeyword; set => _searchKeyword = value; }

        public string Category { get => _category; set => _category = value; }

        /// <summary>
        /// No bound is enforced here. Zero or negative values are stored as given.
        /// </summary>
        public int TargetLimit { get => _targetLimit; set => _targetLimit = value; }

        public bool IsDebug { get => _isDebug; set => _isDebug = value; }

        public bool IsLoadImage { get => _isLoadImage; set => _isLoadImage = value; }

        public int Page { get => _page; set => _page = value; }

        public int ScrollKe { get => _scrollKe; set => _scrollKe = value; }

        public bool IsProcessing { get => _isProcessing; set => _isProcessing = value; }

        public bool IsStopScroll { get => _isStopScroll; set => _isStopScroll = value; }

        public AppSettings Cfg { get => _cfg; set => _cfg = value; }

        /// <summary>
        /// Assigning this property replaces the list reference. Code still holding the old list
        /// keeps reading the old contents.
        /// </summary>
        public List<LeadTarget> Targets { get => _targets; set => _targets = value; }

        public List<Lead> Results { get => _results; set => _results = value; }

        public List<Log> Logs { get => _logs; set => _logs = value; }

        public List<string> ListIds { get => _listIds; set => _listIds = value; }

        public List<string> ListIdsStr { get => _listIdsStr; set => _listIdsStr = value; }

        /// <summary>
        /// These three counters have no limit and no reset logic in this class. SetData leaves them
        /// as they are.
        /// </summary>
        public int JmlInsert { get => _jmlInsert; set => _jmlInsert = value; }

        public int JmlUpdate { get => _jmlUpdate; set => _jmlUpdate = value; }

        public int JmlIgnored { get => _jmlIgnored; set => _jmlIgnored = value; }

        public DateTime LastUpdate { get => _lastUpdate; set => _lastUpdate = value; }

        /// <summary>
        /// The code, name and settings object are stored exactly as passed, with no null check. The
        /// settings object is kept by reference, so later changes to it show through Cfg.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            // Category starts from whatever Module1.XorString returns for these arguments. The
            // value is not fixed in this file.
            Category = global::Module1.XorString("뷫뷜뷐", 568573353);
            // TargetLimit starts at 10. Page and ScrollKe below start at 1 rather than 0.
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            // The five collections start empty, so callers can add to them at once without a null
            // check.
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // The timestamp is in UTC, the same clock SetData uses, so the two can be compared
            // directly.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Stores the given lists by reference, not copies, so later edits by the caller appear in
        /// Results and Logs. A null argument is stored as null. Targets, the id lists and the
        /// counters are left unchanged. Only LastUpdate is refreshed.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
