using System;
using System.Collections.Generic;
using System.ComponentModel;
using Z.Shared.ApiDatatable;
using Z.Shared.DataModel;
using Z.Shared.Entities;
using Z.Shared.FirebaseModel;

namespace Obsalin
{
    /// <summary>
    /// Holds the state of one collection run; every list starts empty and every counter at zero, so
    /// a new session never carries data from an earlier run.
    /// </summary>
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }
        public int Page { get; set; }
        public int ScrollKe { get; set; }
        public bool IsProcessing { get; set; }
        public bool IsStopScroll { get; set; }
        public AppSettings Cfg { get; set; }
        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }
        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }
        public DateTime LastUpdate { get; set; }

        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            // The starting category comes from a runtime-decoded string rather than a literal, so
            // read it from the session instead of repeating the value elsewhere.
            Category = global::Module1.SERT("뷫뷜뷐", 568573353);
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            // Paging and scroll counting both start at 1, not 0.
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // Times are kept in UTC; convert before showing them.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Stores the given lists as they are, not copies, so later changes made through either
        /// reference show in both. Nulls are stored too.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
