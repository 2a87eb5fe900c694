/*
 * Holds one entry row with an id, a FWORKSHOPID reference, a people count and production hours,
 * and can copy itself.
 */
using System;
using Kingdee.AlleTra.BO.pub;
using Kingdee.AlleTra.BO;

namespace Kingdee.AlleTra.BO.OP.ANA
{
        public class WH_Reg_Save_FEntity : System.ICloneable
    {
        public WH_Reg_Save_FEntity()
        {
            FWORKSHOPID = new NumberField();
        }
        /// <summary>
        /// FWORKSHOPID is replaced by its own Clone result, so the copy holds a separate reference
        /// object.
        /// </summary>
        public object Clone()
        {
            WH_Reg_Save_FEntity r = (WH_Reg_Save_FEntity)this.MemberwiseClone();
            r.FWORKSHOPID = (NumberField)this.FWORKSHOPID.Clone();
            return r;
        }

        public int FEntryID { get; set; }
        public NumberField FWORKSHOPID { get; set; }
        public int Fpeople { get; set; }
        public double FProductionhour { get; set; }

}
}
