/*
 * TestPribeZa builds a data payload and an interface description as JSON. It copies credentials
 * into WebHelper's static fields, posts the encoded form to the sync URL and logs the reply.
 * CallPhoneExe starts a hidden process with redirected output and blocks until its exit event or
 * the global stop handle fires. It returns the exit code, -2 or -3.
 */
using cyraRo.Log;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Threading;
using System.Web;

namespace cyraRo
{
    public class TestClass
    {
        public void TestPribeZa()
        {
            cyraRo.BO.Web.WebDsDataEntity dsEntity = new cyraRo.BO.Web.WebDsDataEntity();

            dsEntity.sys_user_pswd = "YOUR_COMPANY_KEY";
            dsEntity.sys_user_no = "YOUR_USER_ID";
            dsEntity.sys_db_name = "YOUR_COMPANY_ID";

            JObject jo = new JObject();
            jo.Add("pk", "225866778A591C0000C804");
            jo.Add("nz", "201911");
            jo.Add("ygzgl", "56");
            jo.Add("bjs", "#FF0000");
            jo.Add("qjs", "#000000");
            string postData = jo.ToString();

            JObject joInfo = new JObject();
            joInfo.Add("jkbh", "5aec20c2591cb116408dc25e");
            joInfo.Add("jkmc", "每周员工在岗率");
            joInfo.Add("sql", "");
            joInfo.Add("rj", "软件名称");
            joInfo.Add("zxzq", "10");
            joInfo.Add("lxxx", "联系信息");
            joInfo.Add("xsdj","1");
            string commitInterfaceInfo = joInfo.ToString();

            // WebHelper's fields are static and GetPostData reads them, so they must be set first;
            // they stay set for every later caller.
            WebHelper.UserId = dsEntity.sys_user_no;
            WebHelper.CompanyId = dsEntity.sys_db_name;
            WebHelper.CompanyKey = dsEntity.sys_user_pswd;
                       
            // The first argument becomes the method field of the form and matches jkbh in the
            // interface description.
            string postString = WebHelper.GetPostData("5aec20c2591cb116408dc25e", postData, commitInterfaceInfo);


            string logResult = WebHelper.Post(postString);

            cyraRo.Log.AppLog.Info(new LogEntity() { CodeNo = "0", Msg= logResult });

        }
        /// <summary>
        /// Signalled by p_Exited when the child process ends; it wakes WaitAny in CallPhoneExe.
        /// </summary>
        private AutoResetEvent HSTOP = new AutoResetEvent(false);

        /// <summary>
        /// When signalled, CallPhoneExe takes the stop path and kills the running process.
        /// </summary>
        private AutoResetEvent GlobalStop = new AutoResetEvent(false);


        /// <summary>
        /// Blocks the calling thread. It returns the exit code on normal completion, -2 if the exit
        /// event fired but WaitForExit(2000) timed out, and -3 if stopped from outside.
        /// </summary>
        public int CallPhoneExe(string arg)
        {
            WaitHandle[] waitHandles = new WaitHandle[2];
            waitHandles[0] = HSTOP;
            waitHandles[1] = GlobalStop;

            int result = 0;

            Process process = new System.Diagnostics.Process();




            process.StartInfo.Arguments = arg;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // Without EnableRaisingEvents the Exited event never fires, so HSTOP would never be
            // set and only GlobalStop could end the wait.
            process.EnableRaisingEvents = true;
            process.Exited += new EventHandler(p_Exited);
            // 用于读取执行结果的输出
            process.OutputDataReceived += new DataReceivedEventHandler(ChangeOutput);
            process.Start();
            // Must follow Start. It begins asynchronous line reading, with each line delivered to
            // ChangeOutput.
            process.BeginOutputReadLine();
            // Returns the index of the handle that fired: 0 for HSTOP, 1 for GlobalStop.
            int waitIndex = WaitHandle.WaitAny(waitHandles);
            switch (waitIndex)
            {
                case 0:
                    // 执行完成
                    if (process.WaitForExit(2000))
                        result = process.ExitCode;
                    else
                        result = -2;
                    break;
                case 1:
                    // 被外部停止了
                    process.Kill();
                    // A second Kill is tried if the process has not exited after the first.
                    if (!process.HasExited)
                        process.Kill();
                    result = -3;
                    break;
            }
            // On the stop path the Exited event may still set HSTOP. Resetting it keeps that late
            // signal from ending the next call's wait at once.
            HSTOP.Reset();
            process.Close();

            return result;
        }

        private void p_Exited(object sender, EventArgs e)
        {
            // 执行完毕
            HSTOP.Set();
        }

        /// <summary>
        /// Output lines arrive here and are discarded.
        /// </summary>
        private void ChangeOutput(Object sendingProcess,
      DataReceivedEventArgs outLine)
        {
        }
    }
}
