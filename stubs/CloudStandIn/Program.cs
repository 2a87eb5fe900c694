// Stand-in for the product's cloud web API (StrRes.cs_cyraro_base_url / cs_user_base_url), which
// cannot be had here. It answers the paths AxWeb, the dialogs, WebLog and the update check post to
// (form-urlencoded), with the reply shapes their callers parse ("0" = success), and keeps what is
// added, updated and deleted per signed-in user in bin/CloudStandIn.data/store.json (created from
// CloudStandIn.seed.json). Sign-in is plain: any non-empty user/password, the first sign-in creates
// the user. Billing always answers unpaid; only the test-only path test/setpaid puts an interface
// in force.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using cyraRo.Res;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class Program
    {
        private static readonly object gate = new object();
        private static string prefix, storeFile, versionFile, filesDir;
        private static JObject store;

        private static void Main()
        {
            prefix = "http://127.0.0.1:" + ConfigurationManager.AppSettings["port"] + "/";
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            string dataDir = Path.Combine(exeDir, "CloudStandIn.data");
            storeFile = Path.Combine(dataDir, "store.json");
            versionFile = Path.Combine(dataDir, "version.json");
            filesDir = Path.Combine(dataDir, "files");
            if (!Directory.Exists(dataDir))
            {
                Directory.CreateDirectory(dataDir);
                File.Copy(Path.Combine(exeDir, "CloudStandIn.seed.json"), storeFile);
                File.Copy(Path.Combine(exeDir, "CloudStandIn.version.json"), versionFile);
            }
            Directory.CreateDirectory(filesDir);
            store = JObject.Parse(File.ReadAllText(storeFile));

            // The plug-in files the version data names are taken from beside the exe while missing.
            foreach (JToken dll in JObject.Parse(File.ReadAllText(versionFile))["dll"])
            {
                string name = (string)dll["filename"];
                if (!File.Exists(Path.Combine(filesDir, name)) && File.Exists(Path.Combine(exeDir, name)))
                    File.Copy(Path.Combine(exeDir, name), Path.Combine(filesDir, name));
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("CloudStandIn listening on " + prefix);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            try
            {
                if (path.StartsWith("files/", StringComparison.OrdinalIgnoreCase))
                {
                    string file = Path.Combine(filesDir, Path.GetFileName(path.Substring(6)));
                    if (File.Exists(file))
                        Reply(ctx, File.ReadAllBytes(file), "application/octet-stream");
                    else
                    {
                        ctx.Response.StatusCode = 404;
                        Reply(ctx, new byte[0], "text/plain");
                    }
                    return;
                }
                NameValueCollection f = ctx.Request.QueryString;
                if (ctx.Request.HttpMethod == "POST")
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        f = HttpUtility.ParseQueryString(reader.ReadToEnd());
                string text;
                lock (gate)
                    text = path.Equals(StrRes.cs_pay_url, StringComparison.OrdinalIgnoreCase)
                        ? PayPage(f["out_trade_no"])
                        : Answer(path, f).ToString(Formatting.None);
                Reply(ctx, Encoding.UTF8.GetBytes(text), text.StartsWith("<") ? "text/html; charset=utf-8" : "application/json; charset=utf-8");
            }
            catch (Exception ex)
            {
                Reply(ctx, Encoding.UTF8.GetBytes(Fail(ex.Message).ToString(Formatting.None)), "application/json; charset=utf-8");
            }
        }

        private static void Reply(HttpListenerContext ctx, byte[] body, string contentType)
        {
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private static JObject Answer(string path, NameValueCollection f)
        {
            if (path == "api/user/login")
                return Login(f["user_no"], f["user_pswd"]);
            if (path == StrRes.cs_version_url || path == StrRes.cs_update_url)
                return Version();

            string id = f[StrRes.csf_id];
            string uid = (string)Table("tokens").FirstOrDefault(t => (string)t[StrRes.csf_access_token] == f[StrRes.csf_access_token])?[StrRes.csf_user_id];
            if (string.IsNullOrEmpty(f[StrRes.csf_access_token]) || uid == null)
                return Fail("登录已失效，请重新登录", path == StrRes.cs_Api_Log_TongJi ? StrRes.s_error : StrRes.s_failure);

            switch (path)
            {
                case StrRes.cs_api_system_fenlei:
                    return Ok(new JArray(Table("fenlei").Select(n => new JObject { ["_id"] = n, ["name"] = n })));
                case StrRes.cs_api_shujuyuan_leixing:
                    return Ok(new JArray(Table("leixing").Select(n => new JObject { ["_id"] = n, ["name"] = n })));
                case StrRes.cs_api_system_cslist:
                    return Ok(new JArray(Table("cslist").Select(n => (string)n)
                        .Union(Visible("systems", uid).Select(s => (string)s["changshang"]))
                        .Where(n => !string.IsNullOrEmpty(n)).Select(n => new JObject { ["_id"] = n, ["csmc"] = n })));
                case StrRes.cs_api_system_xzlist:
                    return Ok(new JArray(Visible("systems", uid).Select(s => SystemView(s, uid))));
                case StrRes.cs_api_system_xt:
                    return Visible("systems", uid).FirstOrDefault(s => (string)s[StrRes.csf_id] == id) is JObject sys
                        ? Ok(SystemView(sys, uid)) : Fail("系统不存在");
                case StrRes.cs_api_system_woadd:
                case StrRes.cs_api_system_woupdate:
                    return Save("systems", path == StrRes.cs_api_system_woadd ? null : id, uid, f, rec =>
                        rec[StrRes.csf_sys_class] = Indexed(f, StrRes.csf_sys_class, v => v));
                case StrRes.cs_api_system_delwoxt:
                    return Delete("systems", id, uid);

                case StrRes.cs_api_form_xzlist:
                    string[] bdIds = (f["bd_ids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    return Ok(new JArray(Visible("forms", uid)
                        .Where(r => string.IsNullOrEmpty(f["xt_id"]) || (string)r["xt_id"] == f["xt_id"])
                        .Where(r => bdIds.Length == 0 || bdIds.Contains((string)r[StrRes.csf_id]))
                        .Where(r => string.IsNullOrEmpty(f["changshang"]) || (string)Find("systems", (string)r["xt_id"])?["changshang"] == f["changshang"])
                        .Select(r => FormView(r, uid))));
                case StrRes.cs_Api_Form_Get:
                    return Visible("forms", uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id) is JObject form
                        ? Ok(FormView(form, uid)) : Fail("表单不存在");
                case StrRes.cs_api_form_woadd:
                case StrRes.cs_api_form_woupdate:
                    return Save("forms", path == StrRes.cs_api_form_woadd ? null : id, uid, f, rec =>
                        rec["zds"] = string.IsNullOrEmpty(f["zds"]) ? new JArray() : JToken.Parse(f["zds"]));
                case StrRes.cs_api_form_wodel:
                    return Delete("forms", id, uid);

                case StrRes.cs_api_shujuyuan_list:
                    return Ok(new JArray(Own("datasources", uid).Select(DataSourceView)));
                case StrRes.cs_api_shujuyuan_add:
                case StrRes.cs_api_shujuyuan_update:
                    // Passwords stay local: one that is posted is not kept.
                    return Save("datasources", path == StrRes.cs_api_shujuyuan_add ? null : id, uid, f, rec =>
                        rec.Remove(StrRes.csf_sys_user_pswd));
                case StrRes.cs_api_shujuyuan_del:
                    return Delete("datasources", id, uid);

                case StrRes.cs_api_interface_mylist:
                    return Ok(new JArray(Own("interfaces", uid).Select(InterfaceView)));
                case StrRes.cs_Api_Interface_Get:
                    return Own("interfaces", uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id) is JObject intf
                        ? Ok(InterfaceView(intf)) : Fail("接口不存在");
                case StrRes.cs_api_interface_add:
                case StrRes.cs_api_interface_update:
                    return Save("interfaces", path == StrRes.cs_api_interface_add ? null : id, uid, f, rec => SetInterface(rec, f));
                case StrRes.cs_api_interface_del:
                    JObject del = Own("interfaces", uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id);
                    if (del != null && IsInForce(del))
                        return Fail("已生效的接口不能删除");
                    return Delete("interfaces", id, uid);
                case StrRes.cs_api_interface_goumai:
                    return Own("interfaces", uid).Any(r => (string)r[StrRes.csf_id] == id)
                        ? Ok(new JObject { ["goumaiqixian"] = Table("goumaiqixian").DeepClone() }) : Fail("接口不存在");

                case StrRes.cs_Api_Pay_Create:
                    return PayCreate(uid, id, f["qi"]);
                case StrRes.cs_Api_Pay_Validate:
                    JObject order = Own("orders", uid).FirstOrDefault(o => (string)o["out_trade_no"] == f["out_trade_no"]);
                    if (order == null)
                        return Fail("订单不存在");
                    // Because no path marks an order paid, success is always "false" here, and msg
                    // is "未支付" whatever the flag holds.
                    return new JObject { ["code"] = StrRes.s_ok, ["msg"] = "未支付", ["success"] = (bool)order["paid"] ? "true" : "false" };

                case StrRes.csc_Api_Log_Add:
                    JObject log = JObject.Parse(f["json"]);
                    log.Remove(StrRes.csf_access_token);
                    log[StrRes.csf_user_id] = uid;
                    Table("logs").Add(log);
                    Persist();
                    return Ok(null);
                case StrRes.cs_Api_Log_TongJi:
                    return TongJi(uid, f["jk_id"]);

                case "test/setpaid":
                    // Test-only: puts an interface in force until the given expiry time.
                    JObject paid = Own("interfaces", uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id);
                    if (paid == null)
                        return Fail("接口不存在");
                    paid["ztcode"] = (string)paid[StrRes.csf_is_enabled] == StrRes.num_0 ? StrRes.csf_ztcode_notenabled : StrRes.csf_ztcode_normal;
                    paid["dqsj"] = f["dqsj"];
                    Persist();
                    return Ok(null);
            }
            return Fail("未知路径 " + path);
        }

        private static JObject Login(string userNo, string pswd)
        {
            if (string.IsNullOrEmpty(userNo) || string.IsNullOrEmpty(pswd))
                return Fail("用户名和密码不能为空");
            string hash;
            using (var sha = SHA256.Create())
                hash = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(pswd)));
            JObject user = Table("users").Children<JObject>().FirstOrDefault(u => (string)u["user_no"] == userNo);
            if (user == null)
                Table("users").Add(user = new JObject { ["user_id"] = NewId(), ["user_no"] = userNo, ["user_pswd"] = hash });
            else if ((string)user["user_pswd"] != hash)
                return Fail("用户名或密码错误");
            string token = NewId();
            Table("tokens").Add(new JObject { [StrRes.csf_access_token] = token, [StrRes.csf_user_id] = user["user_id"] });
            Persist();
            return Ok(new JObject { ["user_id"] = user["user_id"], ["user_no"] = userNo, [StrRes.csf_access_token] = token });
        }

        private static JObject Version()
        {
            JObject data = JObject.Parse(File.ReadAllText(versionFile));
            foreach (JToken dll in data["dll"])
                if (!((string)dll["url"]).StartsWith("http"))
                    dll["url"] = prefix + (string)dll["url"];
            return Ok(data);
        }

        /// <summary>Adds (id null) or updates one of the user's own records from the posted fields.</summary>
        private static JObject Save(string table, string id, string uid, NameValueCollection f, Action<JObject> special)
        {
            JObject rec = id == null
                ? new JObject { [StrRes.csf_id] = NewId(), [StrRes.csf_user_id] = uid, [StrRes.csf_crt_time] = Now() }
                : Own(table, uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id);
            if (rec == null)
                return Fail("记录不存在或不属于当前用户");
            // An interface's paid state (ztcode, dqsj) is the stand-in's own: no post sets it.
            foreach (string key in f.AllKeys.Where(k => k != null && k != StrRes.csf_access_token && k != StrRes.csf_id && k != "ztcode" && k != "dqsj" && !k.Contains("[")))
                rec[key] = f[key];
            special(rec);
            rec[StrRes.csf_upd_time] = Now();
            if (id == null)
                Table(table).Add(rec);
            Persist();
            return Ok(id == null ? new JObject { [StrRes.csf_id] = rec[StrRes.csf_id] } : null);
        }

        private static void SetInterface(JObject rec, NameValueCollection f)
        {
            bool inForce = IsInForce(rec);
            rec.Remove(StrRes.csf_time_unit);
            rec["sjfl"] = f[StrRes.csf_time_unit];
            rec["hlxq"] = Indexed(f, "hlxq", v => int.Parse(v));
            rec[StrRes.csf_field_map] = string.IsNullOrEmpty(f[StrRes.csf_field_map]) ? new JArray() : JToken.Parse(f[StrRes.csf_field_map]);
            rec[StrRes.csf_per_read] = int.TryParse(f[StrRes.csf_per_read], out int perRead) ? perRead : 1;
            rec[StrRes.csf_per_save] = int.TryParse(f[StrRes.csf_per_save], out int perSave) ? perSave : 1;
            // Only a paid interface is in force; it is enabled or not by is_enabled.
            rec["ztcode"] = !inForce ? StrRes.csf_ztcode_invalid
                : f[StrRes.csf_is_enabled] == StrRes.num_0 ? StrRes.csf_ztcode_notenabled : StrRes.csf_ztcode_normal;
            if (rec["dqsj"] == null)
                rec["dqsj"] = Now();
        }

        private static JObject Delete(string table, string id, string uid)
        {
            JObject rec = Own(table, uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id);
            if (rec == null)
                return Fail("记录不存在或不属于当前用户");
            rec.Remove();
            Persist();
            return Ok(null);
        }

        private static JObject PayCreate(string uid, string id, string qi)
        {
            JObject intf = Own("interfaces", uid).FirstOrDefault(r => (string)r[StrRes.csf_id] == id);
            JToken period = Table("goumaiqixian").FirstOrDefault(p => (string)p["value"] == qi);
            if (intf == null || period == null)
                return Fail("接口或购买时长不存在");
            var order = new JObject
            {
                ["out_trade_no"] = DateTime.Now.ToString("yyyyMMddHHmmss") + NewId().Substring(0, 6),
                ["user_id"] = uid,
                ["jk_id"] = id,
                ["qi"] = qi,
                ["total_money"] = period["jg"],
                ["body"] = (string)period["name"],
                ["paid"] = false,
                [StrRes.csf_crt_time] = Now()
            };
            Table("orders").Add(order);
            Persist();
            return Ok(new JObject
            {
                ["appid"] = "CloudStandIn",
                ["out_trade_no"] = order["out_trade_no"],
                ["total_money"] = order["total_money"],
                ["body"] = order["body"],
                ["notify_url"] = "",
                ["sign"] = ""
            });
        }

        private static string PayPage(string tradeNo)
        {
            JToken order = Table("orders").FirstOrDefault(o => (string)o["out_trade_no"] == tradeNo);
            string text = order == null ? "订单不存在。"
                : "订单 " + tradeNo + "，" + order["body"] + "，金额 " + order["total_money"] + "。这是计费替身，不收款，订单保持未支付。";
            return "<html><head><meta charset=\"utf-8\"></head><body><p>" + HttpUtility.HtmlEncode(text) + "</p></body></html>";
        }

        /// <summary>The interface statistics, counted from the logs sent for it (run_code "0" = success).</summary>
        private static JObject TongJi(string uid, string jkId)
        {
            if (!Own("interfaces", uid).Any(r => (string)r[StrRes.csf_id] == jkId))
                return Fail("接口不存在", StrRes.s_error);
            var logs = Own("logs", uid).Where(l => (string)l["jk_id"] == jkId).ToList();
            var ok = logs.Where(l => (string)l["run_code"] == StrRes.s_ok).ToList();
            var err = logs.Except(ok).ToList();
            DateTime first = logs.Select(l => DateTime.TryParse((string)l["log_time"], out DateTime t) ? t : DateTime.Now).DefaultIfEmpty(DateTime.Now).Min();
            return Ok(new JObject
            {
                [StrRes.csf_id] = jkId,
                ["yh_id"] = uid,
                ["jk_id"] = jkId,
                ["rows_count_ok"] = ok.Sum(l => (long)l["rows_count"]),
                ["rows_count_err"] = err.Sum(l => (long)l["rows_count"]),
                ["active_date"] = logs.Count == 0 ? "" : first.ToString(StrRes.s_time_format),
                ["active_days"] = logs.Count == 0 ? 0 : (DateTime.Now.Date - first.Date).Days + 1,
                ["run_count_ok"] = ok.Count,
                ["run_count_err"] = err.Count,
                ["data_size_ok"] = ok.Sum(l => (long)l["data_size"]),
                ["data_size_err"] = err.Sum(l => (long)l["data_size"])
            });
        }

        private static JObject SystemView(JObject sys, string uid)
        {
            var view = (JObject)sys.DeepClone();
            bool me = (string)sys[StrRes.csf_user_id] == uid;
            view[StrRes.csf_me] = me ? 1 : 0;
            view["me_desc"] = me ? "我的系统" : "公共系统";
            view[StrRes.csf_sys_full_name] = sys["changshang"] + "-" + sys["xtmc"] + "-" + sys["bb"];
            return view;
        }

        private static JObject FormView(JObject form, string uid)
        {
            var view = (JObject)form.DeepClone();
            view[StrRes.csf_me] = (string)form[StrRes.csf_user_id] == uid ? 1 : 0;
            return view;
        }

        private static JObject DataSourceView(JObject ds)
        {
            var view = (JObject)ds.DeepClone();
            JObject sys = Find("systems", (string)ds[StrRes.csf_sys_id]);
            if (sys != null)
            {
                view[StrRes.csf_sys_full_name] = sys["changshang"] + "-" + sys["xtmc"] + "-" + sys["bb"];
                view[StrRes.csf_sys_class] = string.Join(",", sys[StrRes.csf_sys_class].Select(c => (string)c));
                view[StrRes.csf_sys_type_name] = (string)sys[StrRes.csf_user_id] == (string)ds[StrRes.csf_user_id] ? "我的系统" : "公共系统";
            }
            return view;
        }

        private static JObject InterfaceView(JObject intf)
        {
            var view = (JObject)intf.DeepClone();
            view["cxtmc"] = SystemName((string)intf[StrRes.csf_c_xt_id]);
            view["cbdmc"] = (string)Find("forms", (string)intf[StrRes.csf_c_bd_id])?["bdmc"];
            view["xxtmc"] = SystemName((string)intf[StrRes.csf_x_xt_id]);
            view["xbdmc"] = (string)Find("forms", (string)intf[StrRes.csf_x_bd_id])?["bdmc"];
            string code = (string)intf["ztcode"];
            view["zt"] = code == StrRes.csf_ztcode_normal ? "正常" : code == StrRes.csf_ztcode_notenabled ? "未启用" : "未生效";
            return view;
        }

        private static string SystemName(string sysId)
        {
            JObject sys = Find("systems", sysId);
            return sys == null ? null : sys["changshang"] + "-" + sys["xtmc"] + "-" + sys["bb"];
        }

        private static bool IsInForce(JObject intf) =>
            (string)intf["ztcode"] == StrRes.csf_ztcode_normal || (string)intf["ztcode"] == StrRes.csf_ztcode_notenabled;

        private static JArray Indexed(NameValueCollection f, string name, Func<string, JToken> convert) =>
            new JArray(f.AllKeys.Where(k => k != null && k.StartsWith(name + "["))
                .OrderBy(k => int.Parse(k.Substring(name.Length + 1).TrimEnd(']')))
                .Select(k => convert(f[k])));

        private static JArray Table(string name) => (JArray)(store[name] ?? (store[name] = new JArray()));

        private static JObject Find(string table, string id) =>
            Table(table).Children<JObject>().FirstOrDefault(r => (string)r[StrRes.csf_id] == id);

        /// <summary>The user's own records.</summary>
        private static IEnumerable<JObject> Own(string table, string uid) =>
            Table(table).Children<JObject>().Where(r => (string)r[StrRes.csf_user_id] == uid).ToList();

        /// <summary>The shared records (seeded, without a user) and the user's own.</summary>
        private static IEnumerable<JObject> Visible(string table, string uid) =>
            Table(table).Children<JObject>().Where(r => string.IsNullOrEmpty((string)r[StrRes.csf_user_id]) || (string)r[StrRes.csf_user_id] == uid);

        private static void Persist() => File.WriteAllText(storeFile, store.ToString(Formatting.Indented));

        private static JObject Ok(JToken data)
        {
            var reply = new JObject { ["code"] = StrRes.s_ok, ["msg"] = "成功" };
            if (data != null)
                reply["data"] = data;
            return reply;
        }

        private static JObject Fail(string msg, string code = StrRes.s_failure) =>
            new JObject { ["code"] = code, ["msg"] = msg };

        private static string NewId() => Guid.NewGuid().ToString("N");

        private static string Now() => DateTime.Now.ToString(StrRes.s_time_format);
    }
}
