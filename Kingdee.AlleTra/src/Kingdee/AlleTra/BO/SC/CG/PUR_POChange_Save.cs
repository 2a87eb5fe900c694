/*
 * Wraps a single purchase change request head, created in the constructor and replaceable through
 * Model.
 */
using Kingdee.AlleTra.BO.pub;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// 采购变更申请
    /// </summary>
    public class PUR_POChange_Save
    {
        private PUR_POChange_Save_FBillHead _Model;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PUR_POChange_Save()
        {
            // Model holds a ready head from construction; it becomes null only if null is
            // assigned.
            this._Model = new PUR_POChange_Save_FBillHead();
        }

        /// <summary>
        /// 采购变更申请单
        /// </summary>
        public PUR_POChange_Save_FBillHead Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
    }
}
