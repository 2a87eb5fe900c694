/*
 * Runs the SCM and PridaZa plug-ins through the worker against the partner service on port 8703
 * and checks what that service stored. Each test seeds its source, either a MySQL table or a
 * receipt posted straight to the service. It then builds a task from a reading data source and
 * form plus a writing pair, and runs it with Run, which returns the code of the last run result.
 * The service writes each area's posts to one JSON array file per form id, so Clear removes that
 * file first and Stored then reads only what the current test sent.
 */
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using cyraRo.BO.Web;
using cyraRo.Intf.Web;
using cyraRo.Res;
using Newtonsoft.Json.Linq;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>
    /// The SCM and PridaZa plug-ins run by the worker against PartnerStandIn (bin/, port 8703), which
    /// keeps what it stores in bin/PartnerStandIn.data/.
    /// </summary>
    public class PartnerPluginTests
    {
        private const string Host = "http://127.0.0.1:8703/";

        /// <summary>
        /// xUnit builds a new instance for every test, so the service is started through TestEnv
        /// before each one.
        /// </summary>
        public PartnerPluginTests() => TestEnv.StartStandIn("PartnerStandIn.exe", 8703);

        /// <summary>
        /// The key lands in sys_user_pswd and defaults to "k1". Passing "" gives a data source the
        /// PridaZa side refuses. sys_user_no and sys_db_name come back in its stored post as yh_id
        /// and qy_id.
        /// </summary>
        private static WebDsDataEntity PartnerDs(string path, string key = "k1") => new WebDsDataEntity
        {
            _id = "ds_" + path, ds_name = path, sys_full_name = "Partner", sys_host = Host + path + "/",
            sys_user_no = "u1", sys_user_pswd = key, sys_db_name = "c1"
        };

        /// <summary>
        /// For example, area "scm" and form id "f1" give BinDir/PartnerStandIn.data/scm/f1.json.
        /// </summary>
        private static string StoreFile(string area, string name) => Path.Combine(TestEnv.BinDir, "PartnerStandIn.data", area, name + ".json");

        private static void Clear(string area, string name)
        {
            // Deleting only when present lets a test start clean even on a first run, when no file
            // exists yet.
            if (File.Exists(StoreFile(area, name))) File.Delete(StoreFile(area, name));
        }

        /// <summary>
        /// Reads the whole file as one JSON array, one element per stored post. It throws if
        /// nothing was stored since Clear, because the file is then missing.
        /// </summary>
        private static JArray Stored(string area, string name) => JArray.Parse(File.ReadAllText(StoreFile(area, name)));

        /// <summary>Runs the task through the worker and returns the code of its last run result.</summary>
        private static string Run(string id, WebDsDataEntity cds, WebFormDataEntity cform, WebDsDataEntity xds, WebFormDataEntity xform)
        {
            // A test that runs twice passes the same id both times; cbdmc and xbdmc are taken from
            // the two forms' bdmc.
            var task = new WebTaskDataEntity { _id = id, cbdmc = cform.bdmc, xbdmc = xform.bdmc, per_read = 100, per_save = 100, is_save_result = StrRes.s_un_enabled };
            TestEnv.PrepareTask(task, cds, cform, xds, xform);
            DataTable result = TestEnv.RunWorker(id);
            // Only the last row's code counts, and the tests compare it with StrRes.s_ok or
            // s_error. An empty result table would throw here.
            return result.Rows[result.Rows.Count - 1]["code"].ToString();
        }

        [Fact]
        public void K3ToScmPostsRowsAndARepostIsRefused()
        {
            WebFormDataEntity xform = TestEnv.SeededForm("form_scm_K3ToScm");
            Clear("scm", xform.wb_bd_id);
            // The table is dropped and recreated so rows left by an earlier test run never reach
            // SCM.
            TestEnv.ExecMySql("drop table if exists p_k3; create table p_k3(_id varchar(20) primary key, wl_bh varchar(20), sl decimal(10,2))");
            TestEnv.ExecMySql("insert into p_k3 values ('a1','M01',2),('a2','M02',3.5)");
            var cform = new WebFormDataEntity { _id = "f_k3", bdmc = "k3", duqusql = "select _id, wl_bh, sl from p_k3", pk_field = "_id" };

            Assert.Equal(StrRes.s_ok, Run("t_k3scm", TestEnv.MySqlDs(), cform, PartnerDs("scm"), xform));
            // Each stored element wraps the posted row under "record", in the order the select
            // returns them: a1, then a2.
            Assert.Equal(new[] { "a1:M01", "a2:M02" }, Stored("scm", xform.wb_bd_id).Select(s => s["record"]["_id"] + ":" + s["record"]["wl_bh"]));
            // A fresh history sends the same _ids again, which SCM refuses with a code other than 0.
            Assert.Equal(StrRes.s_error, Run("t_k3scm", TestEnv.MySqlDs(), cform, PartnerDs("scm"), xform));
            // The refused repost adds nothing, so the stored file still holds the first two rows.
            Assert.Equal(2, Stored("scm", xform.wb_bd_id).Count);
        }

        [Fact]
        public void ActShouHuoDanReadsReceiptsIntoTableAndFailsOnAReceiptThatDoesNotParse()
        {
            WebFormDataEntity cform = TestEnv.SeededForm("form_scm_ActShouHuoDan");
            Clear("scm", cform.wb_bd_id);
            // Posts one receipt with three detail lines directly to the service, signed in through
            // zh and mm, so the plug-in has something to read. Two of the lines share M01, with
            // quantities 4 and 1.
            AxWeb.DoWebPost(Host + "scm/" + cform.wb_bd_id, new NameValueCollection { { "zh", "s1" }, { "mm", "p" },
                { "body", "[{\"sh_rq\":\"2026-01-02\",\"gys_bh\":\"S01\",\"gys_shd_bh\":\"CH01\",\"MxList\":[{\"wl_bh\":\"M01\",\"dw_bh\":\"PCS\",\"sl\":\"4\"},{\"wl_bh\":\"M02\",\"dw_bh\":\"PCS\",\"sl\":\"6\"},{\"wl_bh\":\"M01\",\"dw_bh\":\"PCS\",\"sl\":\"1\"}]}]" } });
            TestEnv.ExecMySql("drop table if exists p_shd; create table p_shd(hid varchar(64), FBillNo varchar(20), FMaterialId varchar(20), FActReceiveQty varchar(20))");
            var xform = new WebFormDataEntity { _id = "f_pshd", bdmc = "p_shd", xietable = "p_shd" };

            Assert.Equal(StrRes.s_ok, Run("t_shd", PartnerDs("scm"), cform, TestEnv.MySqlDs(), xform));
            // Each detail line becomes one row carrying the receipt's gys_shd_bh as FBillNo.
            // Ordering by the varchar quantity puts "1" before "4" for the two M01 rows.
            DataTable rows = TestEnv.QueryMySql("select FBillNo, FMaterialId, FActReceiveQty from p_shd order by FMaterialId, FActReceiveQty");
            Assert.Equal(new[] { "CH01 M01 1", "CH01 M01 4", "CH01 M02 6" }, rows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
            // This receipt has MxList as a string rather than an array and lacks sh_rq, which
            // makes the next run end in s_error.
            AxWeb.DoWebPost(Host + "scm/" + cform.wb_bd_id, new NameValueCollection { { "zh", "s1" }, { "mm", "p" }, { "body", "[{\"gys_bh\":\"S01\",\"MxList\":\"M01\"}]" } });
            Assert.Equal(StrRes.s_error, Run("t_shd", PartnerDs("scm"), cform, TestEnv.MySqlDs(), xform));
        }

        [Fact]
        public void PribeZaUpStdPostsTableAndReportsARefusal()
        {
            WebFormDataEntity xform = TestEnv.SeededForm("form_pridaza_PribeZaUpStd");
            Clear("pridaza", xform.wb_bd_id);
            TestEnv.ExecMySql("drop table if exists p_std; create table p_std(id int primary key, sb_bh varchar(20), zt varchar(10))");
            TestEnv.ExecMySql("insert into p_std values (1,'SB01','0'),(2,'SB02','2')");
            var cform = new WebFormDataEntity { _id = "f_std", bdmc = "std", duqusql = "select id, sb_bh, zt from p_std", pk_field = "id" };

            Assert.Equal(StrRes.s_ok, Run("t_std", TestEnv.MySqlDs(), cform, PartnerDs("pridaza"), xform));
            JToken post = Stored("pridaza", xform.wb_bd_id).Single();
            // jkxq is itself a JSON string and needs a second parse to reach jkmc. rows[1] is the
            // second row read, SB02.
            Assert.Equal("u1 c1 PribeZaUpStd SB02", post["yh_id"] + " " + post["qy_id"] + " " + JObject.Parse((string)post["jkxq"])["jkmc"] + " " + post["rows"][1]["sb_bh"]);
            // Without its key the platform answers code "0", which the plug-in reports as an error.
            Assert.Equal(StrRes.s_error, Run("t_std", TestEnv.MySqlDs(), cform, PartnerDs("pridaza", ""), xform));
            // The refused post is not stored, so the file still holds exactly one post.
            Assert.Single(Stored("pridaza", xform.wb_bd_id));
        }

        [Fact]
        public void PribeZaUpStdPostsNamesWithAmpersandAndPlusWhole()
        {
            WebFormDataEntity xform = TestEnv.SeededForm("form_pridaza_PribeZaUpStd");
            Clear("pridaza", xform.wb_bd_id);
            // The query selects literal values, so no table has to exist for this test.
            var cform = new WebFormDataEntity { _id = "f_std2", bdmc = "std2", duqusql = "select 1 as id, 'SB01' as sb_bh", pk_field = "id" };
            WebDsDataEntity xds = PartnerDs("pridaza");
            // In form encoding & separates fields and + reads as a space, so this name checks that
            // the value arrives whole.
            xds.sys_full_name = "Li & Sons+";

            Assert.Equal(StrRes.s_ok, Run("t_std2", TestEnv.MySqlDs(), cform, xds, xform));
            Assert.Equal("Li & Sons+", (string)JObject.Parse((string)Stored("pridaza", xform.wb_bd_id).Single()["jkxq"])["rj"]);
        }
    }
}
