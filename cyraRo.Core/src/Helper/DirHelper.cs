/*
 * Static helpers report the application's base directory and create a directory only when the path
 * is non-empty and absent.
 */
using System;

namespace cyraRo.Helper
{
    public class DirHelper
    {
        public static string CurPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public static void CreateDir(string strDir)
        {
            // A null path throws here when Length is read.
            if (strDir.Length == 0) return;
            if (!System.IO.Directory.Exists(strDir)) System.IO.Directory.CreateDirectory(strDir);
        }
    }
}
