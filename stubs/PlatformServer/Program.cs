// Stand-in for the agency's business platform (a SOAP server that can't be had here). It answers
// the operations that the program calls, for real, from a data file: the insurers, channels,
// addresses and accounts of an agency, its salesmen and products, and the insurer sessions. It
// keeps what `save` receives, answers 重复提交 for a repeat, and answers queryRepeatPolicy from what
// it keeps. Usage: PlatformServer.exe <port> [data file]; it listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    public class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Ns = "http://service.platform.insurance/";

        readonly JObject data;
        readonly HttpListener listener = new HttpListener();
        /// <summary>What save received: data, html and the parsed ext.</summary>
        public readonly List<Tuple<string, string, JObject>> Saved = new List<Tuple<string, string, JObject>>();

        public Program(int port, string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform-data.json");
            new Program(int.Parse(args[0]), file).Start();
            Console.WriteLine("platform stand-in on 127.0.0.1:" + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try { ctx = listener.EndGetContext(ar); } catch (Exception) { return; }
            listener.BeginGetContext(OnRequest, null);
            string reply;
            try
            {
                XElement op = XDocument.Load(ctx.Request.InputStream).Descendants(Soap + "Body").Elements().First();
                Func<string, string> arg = name => (string)op.Elements().FirstOrDefault(e => e.Name.LocalName == name) ?? "";
                Console.WriteLine(op.Name.LocalName + " " + string.Join(", ", op.Elements().Select(e => e.Name.LocalName + "=" + Cut(e.Value))));
                reply = Envelope(Answer(op.Name.LocalName, arg));
                ctx.Response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                reply = Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)));
                ctx.Response.StatusCode = 500;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Cut(string s)
        {
            return s.Length > 40 ? s.Substring(0, 40) + "..." : s;
        }

        static string Envelope(XElement body)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting);
        }

        JObject Agency(string compCode)
        {
            return data["agencies"][compCode] as JObject ?? throw new Exception("未知机构: " + compCode);
        }

        XElement Answer(string op, Func<string, string> arg)
        {
            switch (op)
            {
                case "getCompAndChannelInfo":
                    {
                        var companies = data["agencies"][arg("compCode")]?["companies"] ?? new JArray();
                        XElement response = JsonConvert.DeserializeXNode(new JObject { ["return"] = companies }.ToString(), "r").Root;
                        response.Name = Ns + op + "Response";
                        return response;
                    }
                case "queryRepeatPolicy":
                    {
                        bool held;
                        lock (Saved)
                        {
                            held = arg("policyNo") != "" && Saved.Any(r => (string)r.Item3["compCode"] == arg("compCode") && (string)r.Item3["clientCode"] == arg("clientCode")
                                && (string)r.Item3["insuranceType"] == arg("insuranceType") && (r.Item1.Contains(arg("policyNo")) || r.Item2.Contains(arg("policyNo"))));
                        }
                        return Common(op, held ? 9 : 8, held ? "已上传" : "未上传", "");
                    }
                case "save":
                    {
                        JObject ext = JObject.Parse(arg("ext"));
                        lock (Saved)
                        {
                            if (Saved.Any(r => r.Item1 == arg("data") && (string)r.Item3["clientCode"] == (string)ext["clientCode"] && (string)r.Item3["insuranceType"] == (string)ext["insuranceType"]))
                                return Common(op, 0, "重复提交: 业务管理系统已存在该保单", "");
                            Saved.Add(Tuple.Create(arg("data"), arg("html"), ext));
                            return Common(op, 1, "成功", Saved.Count.ToString());
                        }
                    }
                case "getSalesManInfos":
                    {
                        var men = Agency(arg("compCode"))["salesmen"].Where(m => ((string)m["name"]).Contains(arg("name")));
                        return Common(op, 1, "成功", new JArray(men).ToString(Formatting.None));
                    }
                case "getInsuranceList":
                    {
                        var items = data["agencies"].Children<JProperty>().SelectMany(a => a.Value["products"])
                            .Where(p => (string)p["compId"] == arg("companyId") && ((string)p["insuranceType"] == arg("insuranceType") || (string)p["insuranceType"] == ""))
                            .Select(p => new JObject { ["itemId"] = p["itemId"], ["itemName"] = p["itemName"] });
                        return Common(op, 1, "成功", new JArray(items).ToString(Formatting.None));
                    }
                case "getSessionInfo":
                    {
                        string session = (string)data["sessions"][arg("accId")];
                        return session == null ? Common(op, 0, "无会话", "") : Common(op, 1, "成功", session);
                    }
                default:
                    throw new Exception("未知操作: " + op);
            }
        }

        static XElement Common(string op, int code, string message, string value)
        {
            return new XElement(Ns + op + "Response", new XElement("return",
                new XElement("reposecode", code), new XElement("message", message), new XElement("data", value)));
        }
    }
}
