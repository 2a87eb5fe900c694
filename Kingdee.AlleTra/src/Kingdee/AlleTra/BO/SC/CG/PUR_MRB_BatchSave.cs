/*
 * Wraps a list of purchase return bill heads for saving together; callers add one
 * PUR_MRB_Save_FBillHead to Model per bill.
 */
using System.Collections.ObjectModel;
using Kingdee.AlleTra.BO.pub;

namespace Kingdee.AlleTra.BO.SC.CG
{
    /// <summary>
    /// 采购退料单 批量保存
    /// </summary>
    public class PUR_MRB_BatchSave : StdHeaderFormSave
    {
        private ObservableCollection<PUR_MRB_Save_FBillHead> _Model;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PUR_MRB_BatchSave()
        {
            // Model starts as an empty collection, so Add works at once; only the setter can make
            // it null.
            this._Model = new ObservableCollection<PUR_MRB_Save_FBillHead>();
        }

        /// <summary>
        /// 采购退料单
        /// </summary>
        public ObservableCollection<PUR_MRB_Save_FBillHead> Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
    }
}
