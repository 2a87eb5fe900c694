// Stand-in for the product's updater (StrRes.s_updater_exename). Started as
// `cyraRo.Updater.exe <versionFileOrUpdateUrl> <mainExeName> <title>`: reads the version data from
// the file (UpgradeMgr) or by posting to the URL (StrRes.cs_cyraro_base_url + cs_update_url),
// downloads each dll entry's file into plugins/<mulu>/<filename> under the working directory, and
// merges what it fetched into version.json (StrRes.cs_version_file). The main program package
// (zip) has no file to fetch; only its version is recorded.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using cyraRo.Helper;
using cyraRo.Res;
using cyraRo.Up;

namespace cyraRo.Updater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: cyraRo.Updater.exe <versionFileOrUpdateUrl> <mainExeName> <title>");
                return 1;
            }
            string title = args.Length > 2 ? args[2] : StrRes.s_cyraro_exe;
            try
            {
                VersionEntity web;
                using (var client = new WebClient())
                {
                    string json = args[0].StartsWith("http", StringComparison.OrdinalIgnoreCase)
                        ? Encoding.UTF8.GetString(client.UploadValues(args[0], new NameValueCollection()))
                        : File.ReadAllText(args[0]);
                    web = json.DeserializeJsonToObject<VersionEntity>();
                    if (web.code != StrRes.s_ok)
                    {
                        Console.WriteLine(title + " 更新失败: " + web.code + " " + web.msg);
                        return 1;
                    }
                    foreach (DllVerEntity dll in web.data.dll)
                    {
                        string dir = Path.Combine(StrRes.s_plugin_path, dll.mulu);
                        Directory.CreateDirectory(dir);
                        client.DownloadFile(dll.url, Path.Combine(dir, dll.filename));
                        Console.WriteLine(title + " 已更新 " + dll.mulu + "/" + dll.filename);
                    }
                }

                // The handed file may hold only what changed, so it is merged into the local data.
                VersionEntity local = File.Exists(StrRes.cs_version_file)
                    ? File.ReadAllText(StrRes.cs_version_file).DeserializeJsonToObject<VersionEntity>()
                    : new VersionEntity { code = web.code, msg = web.msg };
                if (!string.IsNullOrEmpty(web.data.zip.bb))
                {
                    local.data.zip = web.data.zip;
                    local.data.log = web.data.log;
                }
                local.data.dll = local.data.dll.Where(l => !web.data.dll.Any(w => w.mulu == l.mulu && w.filename == l.filename))
                    .Concat(web.data.dll).ToList();
                File.WriteAllText(StrRes.cs_version_file, local.SerializeObject());
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(title + " 更新失败: " + ex.Message);
                return 1;
            }
        }
    }
}
