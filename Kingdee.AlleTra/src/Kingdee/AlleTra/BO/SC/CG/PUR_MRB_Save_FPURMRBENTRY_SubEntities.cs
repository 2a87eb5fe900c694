/*
 * Declares four flat record types for sub-rows of a PUR_MRB entry: cost, tax detail, serial and
 * link rows. None of them refers to another, and each copies itself with MemberwiseClone. Every
 * property is an int or a string, so that shallow copy already gives an independent value, because
 * strings are immutable. A new instance has FDetailID 0 and every string null until set, so a
 * reader sees null rather than empty text for any field left unfilled.
 */
using System;
using Kingdee.AlleTra.BO.SC.CG;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Each row carries its own FDetailID, and nothing in the class points back to a parent entry,
    /// so whoever builds the rows keeps that pairing.
    /// </summary>
    public class PUR_MRB_Save_FEntryPruCost : ICloneable
    {
        /// <summary>
        /// A shallow copy is enough here because the int is copied by value and the strings are
        /// shared immutable text. Setting FCostAmount on the copy leaves the original's FCostAmount
        /// as it was.
        /// </summary>
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        public int FDetailID { get; set; }
        public string FCostId { get; set; }
        public string FCostName { get; set; }
        public string FCostAmount { get; set; }
        public string FCostNOTE { get; set; }
    }
}

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Rates, amounts, percentages and withholding values are all strings, so this class does no
    /// parsing or rounding. A copy carries exactly the text that was set.
    /// </summary>
    public class PUR_MRB_Save_FTaxDetailSubEntity : ICloneable
    {
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        public int FDetailID { get; set; }
        public string FTaxRateId { get; set; }
        public string FTaxRate { get; set; }
        public string FTaxAmount { get; set; }
        public string FCostPercent { get; set; }
        public string FTaxCostAmount { get; set; }
        public string FVAT { get; set; }
        public string FSellerWithholding { get; set; }
        public string FBuyerWithholding { get; set; }
    }
}

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_MRB_Save_FSerialSubEntity : ICloneable
    {
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        public int FDetailID { get; set; }
        public string FSerialNo { get; set; }
        public string FSerialId { get; set; }
        public string FSerialNote { get; set; }
        public string FSN { get; set; }
        public string FIMEI1 { get; set; }
        public string FIMEI2 { get; set; }
        public string FMEID { get; set; }
    }
}

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// Unlike the other three rows, this one has no FDetailID and keys on the string FLinkId. Its
    /// Link_ properties come as Old/new pairs for CarryBaseQty and BASEUNITQTY, then six
    /// TrackerId/SState/Amount triples (Lnk and Lnk1 to Lnk5). Each of these is a separate string
    /// with no check between them.
    /// </summary>
    public class PUR_MRB_Save_FPURMRBENTRY_Link : ICloneable
    {
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        public string FLinkId { get; set; }
        public string FPURMRBENTRY_Link_FFlowId { get; set; }
        public string FPURMRBENTRY_Link_FFlowLineId { get; set; }
        public string FPURMRBENTRY_Link_FRuleId { get; set; }
        public string FPURMRBENTRY_Link_FSTableId { get; set; }
        public string FPURMRBENTRY_Link_FSTableName { get; set; }
        public string FPURMRBENTRY_Link_FSBillId { get; set; }
        public string FPURMRBENTRY_Link_FSId { get; set; }
        public string FPURMRBENTRY_Link_FCarryBaseQtyOld { get; set; }
        public string FPURMRBENTRY_Link_FCarryBaseQty { get; set; }
        public string FPURMRBENTRY_Link_FBASEUNITQTYOld { get; set; }
        public string FPURMRBENTRY_Link_FBASEUNITQTY { get; set; }
        public string FPURMRBENTRY_Link_FLnk1TrackerId { get; set; }
        public string FPURMRBENTRY_Link_FLnk1SState { get; set; }
        public string FPURMRBENTRY_Link_FLnk1Amount { get; set; }
        public string FPURMRBENTRY_Link_FLnkTrackerId { get; set; }
        public string FPURMRBENTRY_Link_FLnkSState { get; set; }
        public string FPURMRBENTRY_Link_FLnkAmount { get; set; }
        public string FPURMRBENTRY_Link_FLnk2TrackerId { get; set; }
        public string FPURMRBENTRY_Link_FLnk2SState { get; set; }
        public string FPURMRBENTRY_Link_FLnk2Amount { get; set; }
        public string FPURMRBENTRY_Link_FLnk3TrackerId { get; set; }
        public string FPURMRBENTRY_Link_FLnk3SState { get; set; }
        public string FPURMRBENTRY_Link_FLnk3Amount { get; set; }
        public string FPURMRBENTRY_Link_FLnk4TrackerId { get; set; }
        public string FPURMRBENTRY_Link_FLnk4SState { get; set; }
        public string FPURMRBENTRY_Link_FLnk4Amount { get; set; }
        public string FPURMRBENTRY_Link_FLnk5TrackerId { get; set; }
        public string FPURMRBENTRY_Link_FLnk5SState { get; set; }
        public string FPURMRBENTRY_Link_FLnk5Amount { get; set; }
    }
}
