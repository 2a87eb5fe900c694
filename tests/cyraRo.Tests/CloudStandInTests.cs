using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using cyraRo.BO.Pay;
using cyraRo.BO.Pub;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Res;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>
    /// The interface jobs against the cloud stand-in (stubs/CloudStandIn), through AxWeb and the
    /// fields the dialogs post.
    /// </summary>
    public class CloudStandInTests
    {
        private static string Post(string path, NameValueCollection fields) => TestEnv.Post(path, fields);

        /// <summary>
        /// Both tests sign in as the same user, "cloud_test".
        /// </summary>
        private static void SignIn() => TestEnv.SignIn("cloud_test");

        /// <summary>Posts an interface as FormIntf.DoSave does (add, or update when id is given), with any more fields.</summary>
        private static string SaveInterface(string id, string interval, NameValueCollection more = null)
        {
            // The hlxq[0]/hlxq[1] pair is how the form carries an array; the read-back test
            // expects it as {6, 7}. The field map goes as a JSON string.
            var fields = new NameValueCollection
            {
                { "c_ds_id", "ds_a" }, { "c_xt_id", "sys_scm" }, { "c_bd_id", "form_scm_ActShouHuoDan" },
                { "x_ds_id", "ds_b" }, { "x_xt_id", "sys_kingdee" }, { "x_bd_id", "form_kingdee_PUR_ReceiveBill_WB" },
                { "yxjg", interval }, { "tj", "" },
                { StrRes.csf_field_map, new[] { new FieldMapEntity { is_enabled = "1", from_field_name = "a", to_field_name = "b" } }.SerializeObject() },
                { StrRes.csf_time_unit, "m" }, { StrRes.csf_task_time_out, "60" }, { "max_mem", "" },
                { StrRes.csf_is_enabled, StrRes.num_1 }, { StrRes.csf_per_read, "100" }, { StrRes.csf_per_save, "10" },
                { StrRes.csf_log_ds_id, "" }, { StrRes.csf_is_save_result, StrRes.num_0 },
                { "hlxq[0]", "6" }, { "hlxq[1]", "7" }
            };
            // A non-null id adds the id field here and also picks the update endpoint below
            // instead of add.
            if (id != null)
                fields.Add(StrRes.csf_id, id);
            // NameValueCollection.Add(collection) appends values, so a key already in the base set
            // would end up holding both values. The forged keys used below are not in the base
            // set.
            if (more != null)
                fields.Add(more);
            string reply = Post(id == null ? StrRes.cs_api_interface_add : StrRes.cs_api_interface_update, fields);
            Assert.Equal(StrRes.s_ok, reply.GetJsonItemValue("code"));
            // On add, the new id is the csf_id item inside the reply's data. On update, the
            // caller's id comes back unchanged.
            return id ?? reply.GetJsonItemValue("data").GetJsonItemValue(StrRes.csf_id);
        }

        [Fact]
        public void InterfaceIsAddedListedReadUpdatedAndDeleted()
        {
            SignIn();
            string id = SaveInterface(null, "10");
            // The new id must appear in the signed-in user's own list.
            Assert.Contains(AxWeb.GetApiInterfaceMyList().data, t => t._id == id);

            var task = AxWeb.GetUserInterfaceById(id);
            Assert.Equal("m", task.sjfl);
            Assert.Equal(new[] { 6, 7 }, task.hlxq);
            Assert.Equal("b", task.field_map[0].to_field_name);
            Assert.Equal("PUR_ReceiveBill_WB", task.xbdmc);
            // An interface that has just been added is not in force until it is paid.
            Assert.Equal(StrRes.csf_ztcode_invalid, task.ztcode);

            SaveInterface(id, "20");
            Assert.Equal("20", AxWeb.GetUserInterfaceById(id).yxjg);

            // After the delete, the read gives null rather than throwing, and the next assertion
            // relies on that.
            Assert.True(AxWeb.DelInvalidInterfaceById(id).IsSuccessful);
            Assert.Null(AxWeb.GetUserInterfaceById(id));
        }

        [Fact]
        public void BuyingAnswersUnpaid()
        {
            SignIn();
            string id = SaveInterface(null, "10");
            // Copied into a new collection for each post, so the "qi" added for the order never
            // leaks into the buying call.
            var idField = new NameValueCollection { { StrRes.csf_id, id } };

            string goumai = Post(StrRes.cs_api_interface_goumai, new NameValueCollection(idField));
            // goumaiqixian is itself a JSON string inside data, so it needs a second deserialize
            // to give the list of buyable periods.
            var periods = goumai.GetJsonItemValue("data").GetJsonItemValue("goumaiqixian").DeserializeJsonToObject<List<BuyDateTypeItem>>();

            // The first offered period is used; any order is enough to reach validation.
            var order = Post(StrRes.cs_Api_Pay_Create, new NameValueCollection(idField) { { "qi", periods.First().value } })
                .DeserializeJsonToObject<ApiPayCreateEntity>();
            Assert.Equal(StrRes.s_ok, order.code);

            var trade = Post(StrRes.cs_Api_Pay_Validate, new NameValueCollection { { "out_trade_no", order.data.out_trade_no } })
                .DeserializeJsonToObject<WebRespTradeInfo>();
            Assert.Equal(StrRes.s_ok, trade.code);
            // The validation call itself answers ok, but success is "false" because nothing was
            // paid, so the interface stays invalid.
            Assert.Equal("false", trade.success);
            Assert.Equal(StrRes.csf_ztcode_invalid, AxWeb.GetUserInterfaceById(id).ztcode);
            // Deleted so that the second half starts from a new interface.
            AxWeb.DelInvalidInterfaceById(id);

            // Nor does a posted paid state put an interface in force, added or updated.
            var forged = new NameValueCollection { { "ztcode", StrRes.csf_ztcode_normal }, { "dqsj", "2099-01-01 00:00:00" } };
            // The same forged fields go through both add and update.
            id = SaveInterface(null, "10", forged);
            SaveInterface(id, "10", forged);
            var task = AxWeb.GetUserInterfaceById(id);
            Assert.Equal(StrRes.csf_ztcode_invalid, task.ztcode);
            // dqsj is only checked against the posted value, not against any particular date.
            Assert.NotEqual("2099-01-01 00:00:00", task.dqsj);
            AxWeb.DelInvalidInterfaceById(id);
        }
    }
}
