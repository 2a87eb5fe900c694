using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Res;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>
    /// The main program as Program.Main starts it: the config database, then FormMain, which signs
    /// in and loads its window, against the cloud stand-in.
    /// </summary>
    public class MainProgramTests
    {
        private const string User = "main_test";

        /// <summary>Leaves the user saved, as a sign-in through the dialog does.</summary>
        private static void SaveUser()
        {
            using (var db = TestEnv.ConfigDb())
            {
                db.ExecuteNonQuery("delete from t_user");
                db.ExecuteNonQuery("insert into t_user(user_id, user_pswd) values ('" + User + "','" + User + "')");
            }
        }

        /// <summary>Starts the program's main window and hands it to the body; the window is closed after.</summary>
        private static void WithMainWindow(Action<FormMain> body)
        {
            Environment.CurrentDirectory = TestEnv.BinDir;
            UiTest.Run(() =>
            {
                AppShare.Instance.CreateConfigDb();
                var form = new FormMain();
                Assert.True(form.bLogin);
                form.Show();
                try
                {
                    body(form);
                }
                finally
                {
                    UiTest.Call(form, "miExitApp_Click", null, EventArgs.Empty);
                }
            });
        }

        private static DataGridView TaskGrid(FormMain form) => UiTest.Get<DataGridView>(form, "grid_task");

        private static bool GridHas(DataGridView grid, string id) =>
            grid.DataSource is DataTable dt && dt.Rows.Cast<DataRow>().Any(r => r[StrRes.csf_id].ToString() == id);

        private static string AddInterface(string cds, string cform, string xds, string xform)
        {
            string reply = TestEnv.Post(StrRes.cs_api_interface_add, new NameValueCollection
            {
                { "c_ds_id", cds }, { "c_xt_id", "sys_mysql" }, { "c_bd_id", cform },
                { "x_ds_id", xds }, { "x_xt_id", "sys_pg" }, { "x_bd_id", xform },
                { "yxjg", "5" }, { StrRes.csf_time_unit, "m" }, { StrRes.csf_per_read, "100" }, { StrRes.csf_per_save, "100" },
                { StrRes.csf_is_enabled, StrRes.num_1 }, { StrRes.csf_is_save_result, StrRes.num_0 }
            });
            return reply.GetJsonItemValue(StrRes.csf_data).GetJsonItemValue(StrRes.csf_id);
        }

        [Fact]
        public void SignInDialogRefusesEmptyAndWrongUsersAndSavesTheRightOne()
        {
            TestEnv.SignIn(User);
            UiTest.Run(() =>
            {
                using (var login = new FormLogin())
                {
                    UiTest.Messages.Clear();
                    UiTest.Call(login, "DoOkClick");
                    Assert.Contains("用户名不能为空", UiTest.Messages);

                    UiTest.Get<TextBox>(login, "txt_user_no").Text = User;
                    UiTest.Get<TextBox>(login, "txt_user_pswd").Text = "wrong";
                    UiTest.Call(login, "DoOkClick");
                    Assert.Equal(DialogResult.None, login.DialogResult);
                    Assert.StartsWith("登录失败", UiTest.Messages.Last());

                    UiTest.Get<TextBox>(login, "txt_user_pswd").Text = User;
                    UiTest.Call(login, "DoOkClick");
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                }
            });
            using (var db = TestEnv.ConfigDb())
                Assert.Equal(User, db.GetTableData("select * from t_user").Rows[0]["user_id"]);
            Assert.True(FormLogin.DoAutoLogin());
        }

        [Fact]
        public void StartsSignedInWithTheInterfacesOfTheCloud()
        {
            TestEnv.SignIn(User);
            string id = AddInterface("ds_x", "form_x", "ds_y", "form_y");
            SaveUser();
            WithMainWindow(form => Assert.True(UiTest.Pump(() => GridHas(TaskGrid(form), id))));
        }
    }
}
