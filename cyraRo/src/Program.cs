/*
 * Starts the Windows Forms application as a single instance. Main first hooks UI-thread and
 * app-domain exception handlers that write error entries to AppLog. It then refuses to start when
 * another process shares this one's name, stores the first command-line argument as
 * App.Instance.StartType, prepares the config database, and runs FormMain only when its bLogin
 * flag is set. A second method, main, wraps the same sequence in an administrator check and
 * otherwise relaunches the executable with the runas verb and the same arguments.
 */
using cyraRo.common;
using cyraRo.Intf;
using cyraRo.Log;
using System;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace cyraRo
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[]args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both handlers are registered before any other work, so later failures reach the log
            // handlers below.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            System.Diagnostics.Process instance = System.Diagnostics.Process.GetCurrentProcess();
            // The result includes the current process, so a length of 1 means no other process
            // with this name is running.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(instance.ProcessName);
            if (processes.Length == 1)
            {

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Only the first argument is used, lowercased, so "Service" becomes "service";
                // further arguments are ignored.
                if (args.Length>0)
                    App.Instance.StartType = args[0].ToLower();

                // The config database is created before FormMain is constructed, so the form is
                // built after it.
                AppShare.Instance.CreateConfigDb();
                FormMain fMain =  new FormMain();
                // bLogin is read right after construction. When it is false the form is never
                // shown, and Exit is called with no message loop running, so Main simply returns.
                if (fMain.bLogin)
                {

                    Application.Run(fMain);
                }
                else
                {
                    Application.Exit();
                }
            }
            else
            {
                MessageBox.Show("该应用程序已经有在运行，不能同时运行多个该程序!");
                Application.Exit();
            }
               
        }


        /// <summary>
        /// Runs the same startup sequence as Main, but only for a user in the Administrators role;
        /// otherwise it starts a new copy of this executable with elevation and exits.
        /// </summary>
        static void main(string[] args)
        {
            var identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // Check if the current user is an administrator
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                // Run the application with elevated privileges
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                System.Diagnostics.Process instance = System.Diagnostics.Process.GetCurrentProcess();
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(instance.ProcessName);
                if (processes.Length == 1)
                {

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    if (args.Length > 0)
                        App.Instance.StartType = args[0].ToLower();

                    AppShare.Instance.CreateConfigDb();
                    FormMain fMain = new FormMain();
                    if (fMain.bLogin)
                    {

                        Application.Run(fMain);
                    }
                    else
                    {
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show("该应用程序已经有在运行，不能同时运行多个该程序!");
                    Application.Exit();
                }
            }
            else
            {
                // Restart the application with elevated privileges
                var elevatedProcess = new System.Diagnostics.ProcessStartInfo();
                elevatedProcess.FileName = Application.ExecutablePath;
                // Arguments are rejoined with single spaces and passed on to the relaunched copy.
                elevatedProcess.Arguments = string.Join(" ", args);
                // The runas verb makes Windows show the elevation prompt; if the user declines,
                // Process.Start throws instead of returning.
                elevatedProcess.Verb = "runas"; // Run as administrator

                System.Diagnostics.Process.Start(elevatedProcess);
                Application.Exit();
            }
        }


        /// <summary>
        /// 程序域异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            // Logs ExceptionObject's full ToString text, which for an Exception includes the stack
            // trace; when it is null, the null-conditional leaves only the prefix.
            var log = new LogEntity
            {
                LogLevel = "error",
                Msg = "应用程序域异常:" + e.ExceptionObject?.ToString()
            };
            AppLog.Info(log);

        }

        /// <summary>
        /// 主线程异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {

            // Only the exception message is kept, without the stack trace, and the entry goes
            // through AppLog.Info with LogLevel "error". Once this handler returns, the UI message
            // loop keeps running.
            var log = new LogEntity
            {
                LogLevel = "error",
                Msg = "主UI线程异常:" + e.Exception.Message
            };
            AppLog.Info(log);
        }
    }
}
