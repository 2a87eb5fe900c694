// Stand-in for the SCM web service that cyraRo.SCM's plug-ins post to (URL = data source sys_host
// + form wb_bd_id, e.g. http://127.0.0.1:8703/scm/<bd_id>, form zh/mm plus body or sj).
// A post with "body" (K3ToScm, or a supplier sending receipts) stores the records of that JSON
// array under the bd id, giving each record without one an _id; an _id already stored or sent twice
// is refused (code 11000) and nothing is stored. A post with "sj" (ActShouHuoDan) answers the
// records stored after that time. Replies have the ScmWebResp / ShouHuoDanResp shape
// {ret, msg, data: {code, msg, data: [...]}}; code 0 is success.
using System;
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerStandIn
{
    internal static class Scm
    {
        public static string Answer(string bdId, NameValueCollection form)
        {
            JArray stored = Store.Load("scm", bdId);
            if (form["body"] == null)
                return Read(stored, form["sj"]);
            var records = (JArray)Store.Parse(form["body"]);
            var ids = new JArray();
            foreach (JObject record in records)
            {
                if (record["_id"] == null)
                    record["_id"] = Guid.NewGuid().ToString("N").Substring(0, 24);
                string id = (string)record["_id"];
                if (ids.Any(i => (string)i == id) || stored.Any(s => (string)s["record"]["_id"] == id))
                    return Reply(11000, "重复的_id:" + id, new JArray());
                ids.Add(id);
            }
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            foreach (JObject record in records)
                stored.Add(new JObject { ["saved"] = now, ["zh"] = form["zh"], ["record"] = record });
            Store.Save("scm", bdId, stored);
            return Reply(0, "成功:保存" + records.Count + "条", ids);
        }

        private static string Read(JArray stored, string sj)
        {
            DateTime since;
            if (!DateTime.TryParse(sj, out since))
                return Reply(1, "sj不是时间:" + sj, new JArray());
            return Reply(0, "成功", new JArray(stored.Where(s => DateTime.Parse((string)s["saved"]) > since).Select(s => s["record"])));
        }

        private static string Reply(int code, string msg, JArray data) =>
            new JObject { ["ret"] = 0, ["msg"] = msg, ["data"] = new JObject { ["code"] = code, ["msg"] = msg, ["data"] = data } }
                .ToString(Formatting.None);
    }
}
