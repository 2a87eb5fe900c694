using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Log;
using cyraRo.Res;
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO;
using Kingdee.AlleTra.BO.OP.ANA;
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using cyraRo.Intf;
namespace cyraRo.Plugins
{
    /// <summary>
    /// 计件工时登记
    /// </summary>
    public class BillHour_Reg_WB : ISaveJsonData
    {
        /// <summary>
        /// Created on the first call and reused afterwards. Login is checked only when the client
        /// is created, so later calls skip ValidateUser; a client whose login failed is not kept.
        /// </summary>
        private Kingdee.AlleTra.AlleTraHttpClient alleTraHttpClient;
        #region ISaveJsonData
        /// <summary>
        /// Excel数据集转换为AlleTra Json格式数据 批量提交
        /// </summary>
        /// <param name="saveReadEntity"></param>
        /// <param name="webDsDataEntity"></param>
        /// <param name="formEntity"></param>
        /// <param name="fieldMaps"></param>
        /// <returns></returns>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }
        #endregion

        /// <summary>
        /// AlleTra 批量保存excel表
        /// </summary>
        /// <param name="saveReadEntity"></param>
        /// <param name="webDsDataEntity"></param>
        /// <param name="formEntity"></param>
        /// <param name="fieldMaps"></param>
        /// <returns></returns>
        public LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                DataTable dt = saveReadEntity.ResultTable;
                string host = webDsDataEntity.sys_host;
                string userName = webDsDataEntity.sys_user_no;
                string dbId = webDsDataEntity.sys_db_name;
                string pwd = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                // Throws FormatException on a non-numeric port; the outer catch reports it as a
                // failure.
                int sys_port = Convert.ToInt32(port);

                string formId = "kbbc4bf4861254d1a9046bff4c7b1e60b";
                string result = string.Empty;
                string xierufields = formEntity.xieruziduan;
                string json = string.Empty;
                string pk_field = formEntity.pk_field;
                if (string.IsNullOrEmpty(pk_field)) //如没有对应的单据主键Id字段，则赋值成固定hid ,用于对数据集对应数据分隔提交到K3 批量提交
                {
                    pk_field = "hid";
                }
                // If login fails, the field is cleared again, so the next call logs in anew.
                if (this.alleTraHttpClient == null)
                {
                    this.alleTraHttpClient = new AlleTraHttpClient(host, dbId, userName, pwd, sys_port);
                    bool ValidateUserFlag = this.alleTraHttpClient.ValidateUser();
                    if (!ValidateUserFlag)
                    {
                        string checkMsg = this.alleTraHttpClient.CheckMsg;
                        this.alleTraHttpClient = null;
                        return new LogEntity() { CodeNo = StrRes.s_failure, Msg = "失败:" + checkMsg };
                    }
                }

                #region 组合数据集记录成K3 Json格式
                var r = new BH_Reg_BatchSave();
                #region 表头
                // Each spreadsheet row becomes its own header with exactly one entry row. Rows are
                // merged by hid afterwards.
                foreach (DataRow row in dt.Rows)
                {
                    var oo = new BH_Reg_Save_FBillHead();        //必录项不为空，业务对象<Model>单据头</Model>
                    oo.hid = row[pk_field].ToString();   //当前行记录，单据的主键id值
                    oo.FDate = row["FDate"].ToString(); //单据日期
                    oo.FBillNo = row["FBillNo"].ToString(); //单据编号
                    oo.FPrdOrgId.FNumber =  row["FPrdOrgId"].ToString();    //生产组织
                    #region 单据体
                    var e1 = new BH_Reg_Save_FEntity();    //单据体
                    e1.FWORKSHOPID.FNumber = row["FWORKSHOPID"].ToString();//生产车间
                    e1.FProductionhour = Convert.ToDouble(row["FProductionhour"]);//产量
                    e1.FMaterialId.FNumber = row["FMaterialId"].ToString();//物料
                    e1.FPRODUCTNO = row["FPRODUCTNO"].ToString();//生产订单号
                    e1.FPieceworkwage = Convert.ToDouble(row["FPieceworkwage"]);//计件工资
                    oo.FEntity.Add(e1);
                    #endregion
                     r.Model.Add(oo);
                }
                // One document per hid, in the order the hids first appear. Example: hids A, A, B
                // give a document A with two entries and a document B with one.
                var r1 = new BH_Reg_BatchSave();
                BH_Reg_Save_FBillHead firstR1=null;
                foreach (var firstR in r.Model.GroupBy(x => x.hid).Select(g => g.First()))
                {
                    // The clone starts with no entries; the query below includes the first row
                    // itself, so each row's entry is added once.
                    firstR1 = (BH_Reg_Save_FBillHead)firstR.Clone();
                    var query = r.Model.Where(x => x.hid == firstR1.hid).ToList();
                    foreach (var s in query)
                    {
                        foreach (var s1 in s.FEntity)
                        {
                            // Entries are cloned so the merged document does not share entry
                            // objects with the per-row headers.
                            firstR1.FEntity.Add((BH_Reg_Save_FEntity)s1.Clone());
                        }
                    }
                    r1.Model.Add(firstR1);
                }
                #endregion
                #endregion
                // If the table has no rows, r1.Model is empty and an empty batch is still
                // submitted.
                json = Newtonsoft.Json.JsonConvert.SerializeObject(r1);
                AppLog.Info(new LogEntity() {CodeNo = StrRes.s_ok, Msg = formEntity.FullFormName + ":" + json });
                result = this.alleTraHttpClient.Execute(formId, json,AlleTraActionEnum.BatchSave);            //单据体 批量保存
                // Success is judged by a plain substring match on the response text, not by
                // parsing it. Any change in spacing or key casing in the reply makes a successful
                // save read as a failure.
                if (result.Contains("IsSuccess\":true"))        //保存成功
                {
                    return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = result };
                }
                else //保存失败
                { 
                    return new LogEntity() { CodeNo = StrRes.s_failure,Msg = "失败", ResultObject = result };
                }
            }
            catch (Exception ex)
            {
                return new LogEntity() { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }
    }
}
