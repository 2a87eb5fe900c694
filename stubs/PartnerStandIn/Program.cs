// Stand-in for the partner hosts that the plug-ins post to and that cannot be had here: the SCM
// web service (cyraRo.SCM, see Scm.cs) under /scm/ and the PridaZa partner platform (PridaZa, see
// PridaZa.cs) under /pridaza/. It listens on 127.0.0.1 at the port of App.config, reads each post
// as a form and keeps what it stores as JSON files in PartnerStandIn.data/ beside the exe.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerStandIn
{
    internal static class Program
    {
        private static void Main()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + ConfigurationManager.AppSettings["port"] + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string reply;
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                    string path = ctx.Request.Url.AbsolutePath.Trim('/');
                    if (path.StartsWith("scm/"))
                        reply = Scm.Answer(path.Substring(4), form);
                    else if (path == "pridaza")
                        reply = PridaZa.Answer(form);
                    else
                    {
                        ctx.Response.StatusCode = 404;
                        reply = "not found";
                    }
                }
                catch (Exception ex)
                {
                    ctx.Response.StatusCode = 500;
                    reply = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }
    }

    /// <summary>What the stand-in keeps: one JSON array per host area and name.</summary>
    internal static class Store
    {
        private static string FilePath(string area, string name) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PartnerStandIn.data", area, name + ".json");

        /// <summary>Parses JSON keeping date-like text as it came.</summary>
        public static JToken Parse(string json) =>
            JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None });

        public static JArray Load(string area, string name)
        {
            string file = FilePath(area, name);
            return File.Exists(file) ? (JArray)Parse(File.ReadAllText(file)) : new JArray();
        }

        public static void Save(string area, string name, JArray items)
        {
            string file = FilePath(area, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, items.ToString());
        }
    }
}
