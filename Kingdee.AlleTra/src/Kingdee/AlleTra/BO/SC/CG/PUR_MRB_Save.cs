/*
 * Wraps a single purchase return bill head for saving, the one-bill counterpart of
 * PUR_MRB_BatchSave.
 */
using Kingdee.AlleTra.BO.pub;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// 采购退料单
    /// </summary>
    public class PUR_MRB_Save : StdHeaderFormSave
    {
        private PUR_MRB_Save_FBillHead _Model;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PUR_MRB_Save()
        {
            // Model holds a ready head from construction; it becomes null only if null is
            // assigned.
            this._Model = new PUR_MRB_Save_FBillHead();
        }

        /// <summary>
        /// 采购退料单
        /// </summary>
        public PUR_MRB_Save_FBillHead Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
    }
}
