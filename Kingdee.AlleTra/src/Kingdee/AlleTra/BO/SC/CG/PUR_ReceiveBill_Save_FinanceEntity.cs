/*
 * Holds the finance section of a receive bill: settlement organisation, settlement currency, local
 * currency and exchange type as NumberField objects, plus tax flags, a price point string and a
 * Double exchange rate. It is owned by PUR_ReceiveBill_Save_FBillHead, whose Clone calls this
 * class's Clone.
 */
using System;

namespace Kingdee.AlleTra.BO.SC.CG
{
    public class PUR_ReceiveBill_Save_FinanceEntity : ICloneable
    {
        public Object Clone()
        {
            PUR_ReceiveBill_Save_FinanceEntity cloneBO	=	(PUR_ReceiveBill_Save_FinanceEntity)this.MemberwiseClone();
            // Only the four NumberField references need their own clones, because FExchangeRate
            // and the flags are value types that are already copied. A null in any of the four
            // throws NullReferenceException here.
            cloneBO.FSettleOrgId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FSettleOrgId.Clone();
            cloneBO.FSettleCurrId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FSettleCurrId.Clone();
            cloneBO.FExchangeTypeId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FExchangeTypeId.Clone();
            cloneBO.FLocalCurrId			=	(Kingdee.AlleTra.BO.pub.NumberField)this.FLocalCurrId.Clone();
            return cloneBO;
        }
        
        public PUR_ReceiveBill_Save_FinanceEntity()
        {
            // Created so all four are non-null after construction, which Clone expects.
            FSettleOrgId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FSettleCurrId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FExchangeTypeId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
            FLocalCurrId				=	new	Kingdee.AlleTra.BO.pub.NumberField();
        }
        
        public Kingdee.AlleTra.BO.pub.NumberField FSettleOrgId { get; set; }
        
        public Kingdee.AlleTra.BO.pub.NumberField FSettleCurrId { get; set; }
        
        public Boolean FIsIncludedTax { get; set; }
        
        public String FPricePoint { get; set; }
        
        public Kingdee.AlleTra.BO.pub.NumberField FLocalCurrId { get; set; }
        
        public Kingdee.AlleTra.BO.pub.NumberField FExchangeTypeId { get; set; }
        
        public Double FExchangeRate { get; set; }
        
        public Boolean FISPRICEEXCLUDETAX { get; set; }
        
    }
}
