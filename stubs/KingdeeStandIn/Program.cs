// Stand-in for the Kingdee cloud Web API that Kingdee.AlleTra.AlleTraHttpClient posts to:
// AuthService.ValidateUser signs in the one account of App.config and hands out a session cookie;
// DynamicFormService.Save/BatchSave check each bill against the fields its form requires, store it
// per form id with a new Id and Number; ExecuteBillQuery answers from the stored bills.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KingdeeStandIn
{
    public static class Program
    {
        private const string SessionCookie = "kdservice-sessionid";
        private static readonly HashSet<string> sessions = new HashSet<string>();
        private static readonly Dictionary<string, List<JObject>> bills = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private static int lastId = 100000;

        private static string Setting(string key) => ConfigurationManager.AppSettings[key];

        public static void Main()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Setting("port") + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string reply;
                try
                {
                    reply = Handle(ctx.Request, ctx.Response);
                }
                catch (Exception ex)
                {
                    reply = Reply(false, new JArray(Error("", ex.Message, 0)), new JArray());
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                try
                {
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (Exception)
                {
                    // the caller has gone; keep serving the others
                }
            }
        }

        /// <summary>The body is {format, useragent, rid, parameters: "[...]" (JSON text), timestamp, v}.</summary>
        private static string Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            JArray args = JArray.Parse((string)JObject.Parse(body)["parameters"]);
            string path = request.Url.AbsolutePath;
            if (path.EndsWith("/Kingdee.BOS.WebApi.ServicesStub.AuthService.ValidateUser.common.kdsvc"))
                return ValidateUser(args, response);

            Cookie cookie = request.Cookies[SessionCookie];
            if (cookie == null || !sessions.Contains(cookie.Value))
                return Reply(false, new JArray(Error("", "会话信息已丢失，请重新登录", 0)), new JArray());
            string action = Regex.Match(path, @"/Kingdee\.BOS\.WebApi\.ServicesStub\.DynamicFormService\.(\w+)\.common\.kdsvc$").Groups[1].Value;
            switch (action)
            {
                case "Save":
                case "BatchSave":
                    return Save((string)args[0], JObject.Parse((string)args[1]), action == "Save");
                case "ExecuteBillQuery":
                    return Query(JObject.Parse((string)args[0]));
            }
            return Reply(false, new JArray(Error("", "不支持的操作: " + action, 0)), new JArray());
        }

        /// <summary>Arguments: account id, user, password, language id.</summary>
        private static string ValidateUser(JArray args, HttpListenerResponse response)
        {
            string msg = null;
            if ((string)args[0] != Setting("acctId"))
                msg = "数据中心不存在: " + args[0];
            else if ((string)args[1] != Setting("userName") || (string)args[2] != Setting("password"))
                msg = "用户名或密码错误";
            else if (!Setting("lcids").Split(',').Contains(args[3].ToString()))
                msg = "不支持的语言: " + args[3];
            if (msg == null)
            {
                string sessionId = Guid.NewGuid().ToString("N");
                sessions.Add(sessionId);
                response.Headers.Add("Set-Cookie", SessionCookie + "=" + sessionId + "; path=/");
            }
            return new JObject { ["Message"] = msg, ["LoginResultType"] = msg == null ? 1 : -1, ["IsSuccessByAPI"] = msg == null }.ToString(Formatting.None);
        }

        /// <summary>
        /// Save takes {Model: {bill}}, BatchSave {Model: [bills]}. Nothing is stored unless every bill
        /// carries the fields its form requires.
        /// </summary>
        private static string Save(string formId, JObject data, bool single)
        {
            string required = Setting("form:" + formId);
            if (required == null)
                return Reply(false, new JArray(Error("FormId", "业务对象不存在: " + formId, 0)), new JArray());
            JArray model = single ? new JArray(data["Model"]) : data["Model"] as JArray;
            if (model == null || model.Count == 0 || model.Any(m => !(m is JObject)))
                return Reply(false, new JArray(Error("Model", "Model 不能为空", 0)), new JArray());

            var errors = new JArray();
            for (int i = 0; i < model.Count; i++)
                foreach (string field in required.Split(','))
                    if (!Has(model[i], field.Split('.'), 0))
                        errors.Add(Error(field, "字段“" + field + "”是必录项", i));
            if (errors.Count > 0)
                return Reply(false, errors, new JArray());

            if (!bills.ContainsKey(formId))
                bills[formId] = new List<JObject>();
            var saved = new JArray();
            for (int i = 0; i < model.Count; i++)
            {
                var bill = (JObject)model[i];
                int id = ++lastId;
                string number = (string)bill.GetValue("FBillNo", StringComparison.OrdinalIgnoreCase);
                if (string.IsNullOrEmpty(number))
                    number = formId + id;
                // Every bill is added as a new one with a new FID, and any FID that was posted is
                // overwritten. Kingdee's Save instead updates the existing bill when FID is not
                // zero.
                bill["FID"] = id;
                bill["FBillNo"] = number;
                bills[formId].Add(bill);
                saved.Add(new JObject { ["Id"] = id, ["Number"] = number, ["DIndex"] = i });
            }
            return Reply(true, new JArray(), saved, single);
        }

        /// <summary>True when the path leads to a value that is not empty; through a list, in every item.</summary>
        private static bool Has(JToken token, string[] path, int i)
        {
            if (token is JArray list)
                return list.Count > 0 && list.All(item => Has(item, path, i));
            if (i == path.Length)
                return token != null && token.Type != JTokenType.Null && token.ToString() != "";
            JToken next = (token as JObject)?.GetValue(path[i], StringComparison.OrdinalIgnoreCase);
            return next != null && Has(next, path, i + 1);
        }

        /// <summary>
        /// Query {FormId, FieldKeys, StartRow, Limit, TopRowCount}: one row per bill, or one per line of
        /// its list of lines when a field key is found only in the lines; the answer is [[values]].
        /// </summary>
        private static string Query(JObject query)
        {
            string formId = (string)query["FormId"];
            if (Setting("form:" + formId) == null)
                return Reply(false, new JArray(Error("FormId", "业务对象不存在: " + formId, 0)), new JArray());
            // Only FormId, FieldKeys, StartRow, Limit and TopRowCount are read. FilterString and
            // OrderString are ignored, so rows come back for every stored bill in save order,
            // whereas Kingdee filters and sorts by them.
            string[] keys = ((string)query["FieldKeys"]).Split(',').Select(k => k.Trim()).ToArray();
            List<JObject> stored;
            bills.TryGetValue(formId, out stored);
            var rows = new List<JArray>();
            foreach (JObject bill in stored ?? new List<JObject>())
            {
                JArray lines = bill.Properties().Select(p => p.Value as JArray).FirstOrDefault(a => a != null && a.Count > 0 && a[0] is JObject);
                bool perLine = lines != null && keys.Any(k => Find(bill, k) == null && Find(lines[0], k) != null);
                foreach (JToken line in perLine ? (IEnumerable<JToken>)lines : new JToken[] { null })
                    rows.Add(new JArray(keys.Select(k => Find(bill, k) ?? Find(line, k) ?? JValue.CreateNull())));
            }
            IEnumerable<JArray> page = rows.Skip((int?)query["StartRow"] ?? 0);
            foreach (string limit in new[] { "Limit", "TopRowCount" })
                if (((int?)query[limit] ?? 0) > 0)
                    page = page.Take((int)query[limit]);
            return new JArray(page).ToString(Formatting.None);
        }

        /// <summary>The value at a field key such as "FMaterialId.FNumber", or null.</summary>
        private static JToken Find(JToken token, string key)
        {
            foreach (string part in key.Split('.'))
                token = (token as JObject)?.GetValue(part, StringComparison.OrdinalIgnoreCase);
            return token as JValue;
        }

        private static JObject Error(string field, string message, int index) =>
            new JObject { ["FieldName"] = field, ["Message"] = message, ["DIndex"] = index };

        /// <summary>The answer of every DynamicFormService call but the query; Save also gives Id and Number.</summary>
        private static string Reply(bool ok, JArray errors, JArray saved, bool single = false) => new JObject
        {
            ["Result"] = new JObject
            {
                ["Id"] = single ? saved[0]["Id"] : 0, ["Number"] = single ? saved[0]["Number"] : "",
                ["ResponseStatus"] = new JObject
                {
                    ["ErrorCode"] = ok ? 0 : 500, ["IsSuccess"] = ok, ["Errors"] = errors,
                    ["SuccessEntitys"] = saved, ["SuccessMessages"] = new JArray(), ["MsgCode"] = ok ? 0 : 11
                },
                ["NeedReturnData"] = new JArray()
            }
        }.ToString(Formatting.None);
    }
}
