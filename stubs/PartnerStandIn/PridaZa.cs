// Stand-in for the PridaZa partner platform that PribeZaUpStd posts to through JJWebHelper (URL =
// data source sys_host, e.g. http://127.0.0.1:8703/pridaza/). It takes the
// yh_id/qy_id/key/method/biz_content/jkxq form, keeps each post (sender, jkxq as it came and the rows
// of biz_content) under its method, and answers a JJResult {code, msg, data}: code "1" with the
// number of rows kept, or code "0" when yh_id, qy_id, key or method is missing.
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerStandIn
{
    internal static class PridaZa
    {
        public static string Answer(NameValueCollection form)
        {
            string missing = new[] { "yh_id", "qy_id", "key", "method" }.FirstOrDefault(k => string.IsNullOrEmpty(form[k]));
            if (missing != null)
                return Reply("0", "缺少" + missing, null);
            var rows = (JArray)Store.Parse(form["biz_content"]);
            JArray posts = Store.Load("pridaza", form["method"]);
            posts.Add(new JObject { ["yh_id"] = form["yh_id"], ["qy_id"] = form["qy_id"], ["jkxq"] = form["jkxq"], ["rows"] = rows });
            Store.Save("pridaza", form["method"], posts);
            return Reply("1", "成功", rows.Count);
        }

        private static string Reply(string code, string msg, JToken data) =>
            new JObject { ["code"] = code, ["msg"] = msg, ["data"] = data }.ToString(Formatting.None);
    }
}
