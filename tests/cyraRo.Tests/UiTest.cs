using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Intf;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>
    /// Runs window code on a thread of its own, as the program's UI thread; the message boxes it
    /// shows are answered with their first button and their texts kept in Messages.
    /// </summary>
    public static class UiTest
    {
        public static readonly List<string> Messages = new List<string>();

        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                // Mono's WindowsFormsSynchronizationContext posts awaited work through one control
                // made on the first window thread of the process; this thread takes it over.
                var control = new Control();
                control.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, control);
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerMessageBoxes();
                timer.Start();
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// The program as Program.Main starts it, for a user saved as the sign-in dialog saves one:
        /// the config database, then FormMain, which signs in and loads its window; closed after.
        /// </summary>
        public static void WithMainWindow(string user, Action<FormMain> body)
        {
            using (var db = TestEnv.ConfigDb())
                db.ExecuteNonQuery("delete from t_user; insert into t_user(user_id, user_pswd) values ('" + user + "','" + user + "')");
            Environment.CurrentDirectory = TestEnv.BinDir;
            // A fresh start: nothing read for an earlier user is kept.
            BoolFlags.IsWebDataSourceLoaded = false;
            App.sysFormFlags = new SysFormFlags();
            App.WebFormList = new WebFormListEntity();
            Messages.Clear();
            Run(() =>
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
                    if (!form.IsDisposed) Call(form, "miExitApp_Click", null, EventArgs.Empty);
                }
            });
        }

        /// <summary>Lets the window work until the condition holds; false after the time is up.</summary>
        public static bool Pump(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        private static void AnswerMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Type type = form.GetType();
                lock (Messages)
                    Messages.Add((string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                var buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                form.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            }
        }

        public static T Get<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }
}
