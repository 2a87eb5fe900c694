/*
 * Wraps a list of purchase change request heads for saving together; callers add one
 * PUR_POChange_Save_FBillHead to Model per request.
 */
using System.Collections.ObjectModel;
using Kingdee.AlleTra.BO.pub;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// 采购变更申请 批量保存
    /// </summary>
    public class PUR_POChange_BatchSave : StdHeaderFormSave
    {
        private ObservableCollection<PUR_POChange_Save_FBillHead> _Model;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PUR_POChange_BatchSave()
        {
            // Model starts as an empty collection, so Add works at once; only the setter can make
            // it null.
            this._Model = new ObservableCollection<PUR_POChange_Save_FBillHead>();
        }

        /// <summary>
        /// 采购变更申请单
        /// </summary>
        public ObservableCollection<PUR_POChange_Save_FBillHead> Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
    }
}
