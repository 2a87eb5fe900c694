/*
 * Fetches the published version description, compares it with the local version file and plugin
 * files, and hands any needed update to a separate updater program. AutoCheckUpdate parses the web
 * JSON and calls NeedUpdate. NeedUpdate creates the temp file path and writes into it the version
 * entries that need downloading. DoUpgradeMainApp then starts the updater with that path. Parse
 * errors are collected in errList rather than thrown.
 */
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.Up;
using System;
using System.Collections.Generic;
using System.Linq;

namespace cyraRo
{
    public partial class UpgradeMgr
    {        

        #region 自动更新

        private string basePath;        // 程序基本路径
        private string mainProgExeName; // 主程序名称
        private string exePath;
        /// <summary>
        /// A relative path is resolved against the current directory, which may differ from the
        /// executable's folder.
        /// </summary>
        private readonly string localVersionFile = StrRes.cs_version_file;

        private VersionEntity verWeb = null;    // 最新版本页面文件下载
        private VersionEntity verLocal = null;  // 本地版本文件读取

        private List<DllVerEntity> verList = new List<DllVerEntity>();   // 动态版本信息
        private List<string> errList = new List<string>();               // 语法错误列表
        private List<DllUrlEntity> urlList = new List<DllUrlEntity>();   // 服务器版本地址的列表

        /// <summary>
        /// Set only by NeedUpdate, so NeedUpdate must run before DoUpgradeMainApp reads it.
        /// </summary>
        private string tmpSaveVerFile;

        private string _dateFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// basePath is the process's current directory, while exePath is the running executable.
        /// Only the file name of exePath is passed to the updater.
        /// </summary>
        public UpgradeMgr()
        {
            basePath = System.Environment.CurrentDirectory;

            exePath = System.Windows.Forms.Application.ExecutablePath; //获取启动路径
            mainProgExeName = System.IO.Path.GetFileName(exePath);

        }

        /// <summary>
        /// 自动检查修改 
        /// </summary>
        /// <param name="isAutoCheck"></param>
        public void AutoCheckUpdate(bool isAutoCheck = true)
        {
            var strVerFromUrl = AxWeb.GetVersionJson();
            verWeb = JsonToVersion(strVerFromUrl); //转换

            // A failed download parse returns silently, even on a manual check where no message is
            // shown.
            if (verWeb == null) return;

            if (NeedUpdate())
            {
                DoUpgradeMainApp(tmpSaveVerFile); // 开始更新
            }
            else
            {
                // The up-to-date message appears only for manual checks, when isAutoCheck is
                // false.
                if (!isAutoCheck) System.Windows.Forms.MessageBox.Show("已经是最新版本");

            }
        }

        /// <summary>
        /// Returns null on any deserialization exception and records its message in errList.
        /// </summary>
        private VersionEntity JsonToVersion(string strJson)
        {
            VersionEntity verEntity = null;
            try
            {
                verEntity = Helper.JsonHelper.DeserializeJsonToObject<VersionEntity>(strJson);
            }
            catch (Exception e)
            {
                errList.Add("读取版本出错:" + e.Message);
            }

            return verEntity;
        }

        // 是否需要更新
        private bool NeedUpdate()
        {
            // GetTempFileName creates a new empty temp file on every call, so each check uses a
            // fresh path.
            tmpSaveVerFile = System.IO.Path.GetTempFileName();

            // With no local version file, the whole web version is written, so the updater fetches
            // everything.
            if (!System.IO.File.Exists(localVersionFile))
            {
                SaveVersionFile(verWeb, tmpSaveVerFile);

                return true;
            }
            else
            {
                string strLocalVer = System.IO.File.ReadAllText(localVersionFile);
                verLocal = JsonToVersion(strLocalVer);

                if (verLocal == null)
                {
                    // 不存在的情况, 可能是刚创建用户需要全部下载
                    SaveVersionFile(verWeb, tmpSaveVerFile);
                    return true;
                }
                else
                {
                    bool isNeedUpdateTemp = false;
                    // Starts from a copy of the web version. Changed parts are then cloned into
                    // it, so the web entity itself is left unchanged.
                    VersionEntity retVerEntity = (VersionEntity)verWeb.Clone();
                    // Package versions are compared as strings for inequality, so any difference,
                    // older or newer, triggers an update.
                    if (verWeb.data.zip.bb != verLocal.data.zip.bb)
                    {
                        isNeedUpdateTemp = true;
                        retVerEntity.data.zip = (ZipVerEntity)verWeb.data.zip.Clone();
                    }

                    foreach (DllVerEntity webDllItem in verWeb.data.dll)
                    {
                        string mulu = webDllItem.mulu;
                        // Each plugin file is expected at plugin path / mulu / filename.
                        string localDllFile = StrRes.s_plugin_path + "/" + mulu + "/" + webDllItem.filename;
                        if (!System.IO.File.Exists(localDllFile))
                        {
                            isNeedUpdateTemp = true;
                        }
                        else
                        {
                            // A local entry matches only if mulu, url and filename all match, so a
                            // changed download url alone counts as needing an update.
                            var localDllItem = verLocal.data.dll.FirstOrDefault(r => r.mulu.Equals(webDllItem.mulu) && r.url.Equals(webDllItem.url) && r.filename.Equals(webDllItem.filename));
                            if (localDllItem == null)
                            {
                                isNeedUpdateTemp = true;
                            }
                        }

                        if (isNeedUpdateTemp)
                        {
                            retVerEntity.data.dll.Add((DllVerEntity)webDllItem.Clone());
                        }
                    }


                    // The temp version file is written only when an update is needed; otherwise it
                    // stays empty.
                    if (isNeedUpdateTemp)
                        SaveVersionFile(retVerEntity, tmpSaveVerFile);
                    return isNeedUpdateTemp;
                }

            }

        }

        // 保存版本文件
        private void SaveVersionFile(VersionEntity verEntity, string strFileName)
        {
            string strCont = Helper.JsonHelper.SerializeObject(verEntity);
            System.IO.File.WriteAllText(strFileName, strCont);
        }

        private void DoUpgradeMainApp(string strVerFile)
        {
            // Arguments are the quoted temp version file, the quoted main executable name, and a
            // fixed unquoted title.
            var psi = new System.Diagnostics.ProcessStartInfo(StrRes.s_updater_exename, ("\"" + strVerFile + "\" \"" + mainProgExeName + "\" " + "接口大师"));
            System.Diagnostics.Process.Start(psi);
        }
        #endregion

    }
}
