using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace cyraRo.SCM.BO
{
    /// <summary>
    /// Envelope for the goods-receipt query; the receipts sit two levels deep, in data.data.
    /// </summary>
    public class ShouHuoDanResp
    {
        public int ret{ get; set; }
        public ShouHuoDanRespData data{ get; set; }
        public ShouHuoDanResp()
        {
            // Pre-built so data.code can be read even when the response omits the data object.
            data = new ShouHuoDanRespData();
        }
    }
    public class ShouHuoDanRespData
    {
        public int code { get; set; }
        public string msg { get; set; }
        public ObservableCollection<ShouHuoDanEntity> data { get; set; }
        public ShouHuoDanRespData()
        {
            // Starts empty so iterating or counting receipts never meets null when the list is
            // absent.
            data = new ObservableCollection<ShouHuoDanEntity>();
        }
    }
    /// <summary>
    /// One goods-receipt header. Dates and numbers stay as strings exactly as received and are
    /// copied into the ERP table without conversion.
    /// </summary>
    public class ShouHuoDanEntity
    {
        /// <summary>
        /// mongodb _id
        /// </summary>
        public string _id { get; set; }
        /// <summary>
        /// 收货日期
        /// </summary>
        public string sh_rq { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string gys_bh { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string gys_qy_mc { get; set; }
        /// <summary>
        /// 供应商出货单
        /// </summary>
        public string gys_shd_bh { get; set; }
        /// <summary>
        /// 采购单号
        /// </summary>
        public string cg_dh { get; set; }
        /// <summary>
        /// 采购单日期
        /// </summary>
        public string cg_rq { get; set; }
        /// <summary>
        /// 供应商联系人
        /// </summary>
        public string gys_lxr { get; set; }
        /// <summary>
        /// 供应商联系人电话
        /// </summary>
        public string gys_lxr_rj { get; set; }
        /// <summary>
        /// 收货单明细
        /// </summary>
        public List<ShouHuoDanDetailEntity> MxList = new List<ShouHuoDanDetailEntity>();
    }
    /// <summary>
    /// One material line of a receipt. sl is a string and is passed through unparsed, so its format
    /// is whatever the service sends.
    /// </summary>
    public class ShouHuoDanDetailEntity
    {
        /// <summary>
        /// 物料编号
        /// </summary>
        public string wl_bh { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string wl_mc { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string wl_gg { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string dw { get; set; }
        /// <summary>
        /// 单位编号
        /// </summary>
        public string dw_bh { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string sl { get; set; }
    }
}
