using System.Data;
using System.IO;
using System.Linq;
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Plugins;
using cyraRo.Res;
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>The Kingdee plug-ins, run by the worker against KingdeeStandIn.</summary>
    public class KingdeeTests
    {
        // Every column any *_WB plug-in reads; rows 1 and 2 make bill A, row 3 bill B.
        private const string Columns = "FACCEPTORID FActlandQty FActReceiveQty FActualQty FApplicationDate FApplicationDeptId FApplicationOrgId FAPPQty FApproveQty FBaseActualQty FBaseAppQty FBaseCurrId FBaseMustQty FBaseOutQty FBaseQty FBaseRealQty FBaseReqQty FBaseUnitId FBillNo FBillType FBillTypeID FBizType FCarryQty FCarryUnitId FCHARGEID FChildMaterialID FContractNumber FCurrencyId FCurrId FDate FDemandOrgId FDEPTID FEXCHANGETYPEID FInStockType FKEAPAMTQTY FKEEPERID FKEEPERTYPEID FLOCALCURRID FLot FMaterialDesc FMATERIALID FMtoNo FMustQty FOutQty FOutStockType FOWNERID FOwnerId0 FOwnerIdHead FOWNERTYPEID FOwnerTypeId0 FOwnerTypeIdHead FParentMaterialId FParentOwnerId FParentOwnerTypeId Fpeople FPickerId FPieceworkwage FPMoBillNo FPrdOrgId FPreDeliveryDate FPrice FPriceBaseQty FPRICEUNITID FPriceUnitQty FProductId FProductionhour FPRODUCTNO FPurchaseOrgId FPurOrgId FQty FRealQty FReceiveOrgId FReqBillNo FReqQty FREQSTOCKQTY FREQSTOCKUNITID FRequestType FRequireOrgId FReturnReason FReturnType FRMREALQTY FRowType FSalBaseQty FSalQty FSalUnitID FSettleCurrId FSettleId FSettleOrgId FStockActualQty FStockBaseQty FStockDirect FSTOCKID FStockInMaxQty FStockInMinQty FStockLocId FStockLocIdFF FStockOrgId FStockOutQty FStockQty FStockRealQty FSTOCKSTATUSID FStockUnitID FSubUnitID FSumFProductionhour FSUPDELQTY FSUPPLIERID FSupplyId FTransferBizTypeId FUnitID FWipQty FWORKSHOPID FWorkShopId1";
        /// <summary>
        /// These flag columns are seeded with 'False' rather than with the row number.
        /// </summary>
        private const string Flags = "FIsAffectCost FIsConvert FIsMobBill FISPRICEEXCLUDETAX FMobIsPending";

        /// <summary>
        /// pswd lets a test pass a wrong password. sys_port holds 2052, the same number given as
        /// the last constructor argument of AlleTraHttpClient further down.
        /// </summary>
        private static WebDsDataEntity KdDs(string pswd = "cyraro") => new WebDsDataEntity
        {
            _id = "ds_kd", ds_name = "kingdee", sys_full_name = "Kingdee AlleTra", sys_host = "http://127.0.0.1:8702/k3cloud",
            sys_db_name = "cyraro", sys_user_no = "cyraro", sys_user_pswd = pswd, sys_port = "2052"
        };

        /// <summary>
        /// Fills k_src, runs the task with the plug-in's seeded form as target (read by the worker, or handed over
        /// whole by a self-driven source plug-in) and returns the last run result and the key history.
        /// </summary>
        private static (DataRow last, DataTable his) Run(string type, string change = null, string pswd = "cyraro", bool selfDriven = false)
        {
            // Port 8702 matches the sys_host of KdDs.
            TestEnv.StartStandIn("KingdeeStandIn.exe", 8702);
            string[] cols = Columns.Split(' '), flags = Flags.Split(' ');
            // Besides hid and upd, every listed column is varchar(8).
            TestEnv.ExecMySql("drop table if exists k_src; create table k_src(hid varchar(5), upd datetime, "
                + string.Join(", ", cols.Concat(flags).Select(c => c + " varchar(8)")) + ")");
            // Rows 1 and 2 get key A and row 3 gets key B. Each data column holds the row number
            // and upd is one second apart. So key A yields one bill with two entries and key B one
            // bill with one entry.
            foreach (int r in new[] { 1, 2, 3 })
                TestEnv.ExecMySql("insert into k_src values ('" + (r < 3 ? "A" : "B") + "', '2026-01-01 10:00:0" + r + "', "
                    + string.Join(", ", cols.Select(c => "'" + r + "'").Concat(flags.Select(c => "'False'"))) + ")");
            // Applied after seeding, for example to blank one field for one key.
            if (change != null) TestEnv.ExecMySql(change);
            var cform = new WebFormDataEntity { _id = "f_k_src", bdmc = "k_src", duqusql = "select * from k_src", pk_field = "hid", update_field = "upd" };
            // A self-driven source runs the test plug-in named in dllming. Its last update time is
            // set to the minimum, so no row is left out.
            if (selfDriven)
            {
                cform.dllming = "cyraRo.Tests/SelfDrivenTestPlugin";
                cform.last_upd_time = "0001-01-01 00:00:00";
            }
            // The target is the seeded form named form_kingdee_ plus the plug-in type.
            WebFormDataEntity xform = TestEnv.SeededForm("form_kingdee_" + type);
            var task = new WebTaskDataEntity { _id = "t_kd_" + type, per_read = 100, per_save = 10, is_save_result = StrRes.s_un_enabled };
            TestEnv.PrepareTask(task, TestEnv.MySqlDs(), cform, KdDs(pswd), xform);
            DataTable result = TestEnv.RunWorker(task._id);
            // The history lives in <bin>/<run path>/<task id>/<source form id>.db, which the
            // worker writes.
            using (var db = new SQLiteHelper(Path.Combine(TestEnv.BinDir, StrRes.s_run_path, task._id, cform._id + ".db")))
                return (result.Rows[result.Rows.Count - 1], db.GetTableData("select * from t_save_all order by pk_id"));
        }

        /// <summary>The stand-in's bills of a form as "Id/Number/value of key" per line, read back through BillQuery.</summary>
        private static string[] Bills(string formId, string key) =>
            new BillQuery().GetJsonData(KdDs(), new WebFormDataEntity { wb_bd_id = formId, where = "id=FID,no=FBillNo,v=" + key })
                .ResultTable.Rows.Cast<DataRow>().Select(r => r["id"] + "/" + r["no"] + "/" + r["v"]).ToArray();

        [Theory]
        [InlineData("PUR_ReceiveBill_WB", "PUR_ReceiveBill", "FMaterialId.FNumber")]
        [InlineData("SP_InStock_WB", "SP_InStock", "FMaterialId.FNumber")]
        [InlineData("SP_PickMtrl_WB", "SP_PickMtrl", "FMaterialId.FNumber")]
        [InlineData("Prd_Mat_WB", "k64ea2bbccd8a4e39a4658356505de640", "FChildMaterialID.FNumber")]
        [InlineData("Out_Mat_WB", "k4e1248eff0914feeaa722e417bdfe543", "FChildMaterialID.FNumber")]
        [InlineData("PUR_MRB_WB", "PUR_MRB", "FMATERIALID.FNumber")]
        [InlineData("SP_ReturnMtrl_WB", "SP_ReturnMtrl", "FMaterialId.FNumber")]
        [InlineData("PieceWork_Sal_WB", "kbbc4bf4861254d1a9046bff4c7b1e60b", "FMaterialId.FNumber")]
        [InlineData("PUR_Requisition_WB", "PUR_Requisition", "FMaterialId.FNumber")]
        [InlineData("STK_MISCELLANEOUS_WB", "STK_MISCELLANEOUS", "FMATERIALID.FNumber")]
        [InlineData("SP_OutStock_WB", "SP_OUTSTOCK", "FMaterialId.FNumber")]
        [InlineData("WorkHour_Reg_WB", "k387d19ad06b24cc49186f8171726bae7", "FWORKSHOPID.FNumber")]
        [InlineData("BillHour_Reg_WB", "kbbc4bf4861254d1a9046bff4c7b1e60b", "FMaterialId.FNumber")]
        public void PluginSavesOneBillPerKey(string type, string formId, string key)
        {
            var (last, his) = Run(type);
            Assert.Equal(StrRes.s_ok, last[StrRes.csf_code].ToString());
            string[] ids = his.Rows.Cast<DataRow>().Select(r => r["remark"] + "/" + r["return_id"] + "/").ToArray();
            Assert.Equal(new[] { ids[0] + "1", ids[0] + "2", ids[1] + "3" }, Bills(formId, key).Where(b => ids.Any(b.StartsWith)).OrderBy(b => b));
        }

        [Fact]
        public void WholeTableOfSeveralKeysSavesOneBillPerKey()
        {
            TestEnv.StartStandIn("KingdeeStandIn.exe", 8702);
            string[] before = Bills("SP_InStock", "FMaterialId.FNumber");
            Run("SP_InStock_WB", selfDriven: true);
            string[][] bills = Bills("SP_InStock", "FMaterialId.FNumber").Except(before).Select(b => b.Split('/')).OrderBy(b => b[2]).ToArray();
            Assert.Equal(new[] { "1", "2", "3" }, bills.Select(b => b[2]));
            // Rows 1 and 2 (key A) share one bill id, and row 3 (key B) gets another.
            Assert.Equal(bills[0][0], bills[1][0]);
            Assert.NotEqual(bills[0][0], bills[2][0]);
        }

        [Fact]
        public void FailedSignInIsTriedAgainForTheNextBill()
        {
            // With a wrong password each of the two bills fails on its own sign-in, so the history
            // holds two rows, each with the wrong user or password message.
            var (last, his) = Run("SP_InStock_WB", pswd: "wrong");
            Assert.Equal(StrRes.s_error, last[StrRes.csf_code].ToString());
            Assert.Equal(2, his.Rows.Count);
            Assert.All(his.Rows.Cast<DataRow>(), r => Assert.Contains("用户名或密码错误", r["remark"].ToString()));
        }

        [Fact]
        public void BillWithoutRequiredFieldIsRejected()
        {
            TestEnv.StartStandIn("KingdeeStandIn.exe", 8702);
            int before = Bills("SP_InStock", "FMaterialId.FNumber").Length;
            // Blanking FMATERIALID for key B lets bill A save while B is rejected. Bills gives one
            // line per entry, so only A's two entries are added.
            var (last, his) = Run("SP_InStock_WB", "update k_src set FMATERIALID='' where hid='B'");
            Assert.Equal(StrRes.s_error, last[StrRes.csf_code].ToString());
            Assert.Contains("FEntity.FMaterialId.FNumber", last[StrRes.csf_msg].ToString());
            // The history order is key A (ok) first, then key B (error).
            Assert.Equal(new[] { StrRes.s_ok, StrRes.s_error }, his.Rows.Cast<DataRow>().Select(r => r["is_successed"].ToString()));
            Assert.Equal(before + 2, Bills("SP_InStock", "FMaterialId.FNumber").Length);
        }

        [Fact]
        public void SeededBillQueryReadsTheSavedBillsIntoATableOnce()
        {
            var (_, his) = Run("PUR_ReceiveBill_WB");
            // The target table holds only FID, FBillNo and FDate.
            TestEnv.ExecMySql("drop table if exists k_bills; create table k_bills(FID varchar(10), FBillNo varchar(60), FDate varchar(10))");
            var xform = new WebFormDataEntity { _id = "f_k_bills", bdmc = "k_bills", xietable = "k_bills" };
            WebFormDataEntity query = TestEnv.SeededForm("form_kingdee_BillQuery");
            // The worker takes the source form's where from the interface's condition.
            var task = new WebTaskDataEntity { _id = "t_kd_query", per_read = 100, per_save = 100, is_save_result = StrRes.s_un_enabled, tj = query.where };
            TestEnv.PrepareTask(task, KdDs(), query, TestEnv.MySqlDs(), xform);
            // The first run must succeed. The second run checks that reading again adds no
            // duplicate FID, as the Distinct check below shows.
            Assert.Equal(StrRes.s_ok, TestEnv.RunWorker(task._id).Rows.Cast<DataRow>().Last()[StrRes.csf_code].ToString());
            TestEnv.RunWorker(task._id);
            string[] ids = TestEnv.QueryMySql("select FID from k_bills").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            // Assert.Subset checks that the second set is within the first: every bill id saved by
            // the run above must be among the FIDs read.
            Assert.Subset(ids.ToHashSet(), his.Rows.Cast<DataRow>().Select(r => r["remark"].ToString()).ToHashSet());
            Assert.Equal(ids.Length, ids.Distinct().Count());
        }

        /// <summary>
        /// The right settings pass; a wrong password or an empty port gives failure.
        /// </summary>
        [Theory]
        [InlineData("cyraro", "2052", StrRes.s_ok)]
        [InlineData("wrong", "2052", StrRes.s_failure)]
        [InlineData("cyraro", "", StrRes.s_failure)]
        public void TestConnectionSignsIn(string pswd, string port, string code)
        {
            TestEnv.StartStandIn("KingdeeStandIn.exe", 8702);
            WebDsDataEntity ds = KdDs(pswd);
            ds.sys_port = port;
            Assert.Equal(code, new AlleTraHttpClient().TestConnection(ds).CodeNo);
        }

        [Fact]
        public void BillQueryByActionNameSendsOnlyTheQuery()
        {
            TestEnv.StartStandIn("KingdeeStandIn.exe", 8702);
            // Host and credentials match KdDs, with 2052 as the last argument.
            var client = new AlleTraHttpClient("http://127.0.0.1:8702/k3cloud", "cyraro", "cyraro", "cyraro", 2052);
            // The user is validated before Execute, so the query runs in a signed-in session.
            Assert.True(client.ValidateUser());
            string query = JsonConvert.SerializeObject(new BillQueryEntity { FormId = "SP_InStock", FieldKeys = "FID" });
            // The reply to a query by action name is a bare JSON array of rows.
            Assert.StartsWith("[", client.Execute("SP_InStock", query, "单据查询"));
        }
    }
}
