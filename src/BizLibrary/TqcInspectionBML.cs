/*
 * Carries one inspection record as plain settable properties, with no behavior: keys and user,
 * shift and machine details, the inspection date, plan, good and NG counts, lot-inspection fields
 * and sequence markers.
 */
using System;

namespace BizLibrary {
    public class TqcInspectionBML {
        public int PKey { get; set; }
        public string Itemnum { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public int Shift { get; set; }
        public string Company_Name { get; set; }
        public string Machine_Low { get; set; }
        public string Parent_Machine { get; set; }
        public string Unit { get; set; }
        public string Version { get; set; }
        public DateTime InspectionDate { get; set; }
        /// <summary>
        /// No code here ties PlanCount, GoodCount and NgCount together, so whatever fills the
        /// object must keep them consistent.
        /// </summary>
        public int PlanCount { get; set; }
        public int GoodCount { get; set; }
        public int NgCount { get; set; }
        public string OqcLotUid { get; set; }
        public int Inventory_Count { get; set; }
        public string CarryOver { get; set; }
        public int LotInspection { get; set; }
        public string IsConfirm { get; set; }
        public int SampleSize { get; set; }
        public string LotInspectionResult { get; set; }
        public int Lastseq { get; set; }
        public string First { get; set; }
        public string Last { get; set; }
        /// <summary>
        /// Despite its name this is a DateTime, not a numeric timestamp; like InspectionDate, it is
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime InspectionUnixDate { get; set; }




    }
}
