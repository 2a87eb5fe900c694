using System;
using System.Windows.Forms;

namespace cyraRo.InstW
{
    static class Program
    {
        /// <summary>
        /// cyraRo.InstW.exe &lt;userId&gt; &lt;taskId&gt;: one run of one interface, started by cyraRo.exe.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new InstWin(args));
        }
    }
}
