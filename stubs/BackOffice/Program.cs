// Stand-in for the maker's back-office server: the AlertWebService.asmx SOAP service (only the operations
// the project calls), UploadData.aspx, the files it hands out and WebAPI/WebAPI.ashx. Its answers are
// computed from the files in its data folder; every call is logged with its arguments to calls.log there.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace BackOffice
{
    internal static class Program
    {
        private const string Ns = "http://epos.service.example/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static string _data;

        /// <summary>
        ///     BackOffice.exe &lt;data folder&gt; [prefix or port], by default http://127.0.0.1:8080/
        /// </summary>
        private static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: mono BackOffice.exe <data folder> [http://127.0.0.1:8080/ | port]");
                return;
            }
            _data = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(_data);
            var prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8080/";
            int port;
            if (int.TryParse(prefix, out port)) prefix = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("BackOffice on " + prefix + ", data folder " + _data);
            while (true)
            {
                var ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Log("Error\t" + ex.Message);
                    Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url.AbsolutePath;
            if (path.EndsWith("/AlertWebService.asmx", StringComparison.OrdinalIgnoreCase))
            {
                Soap(ctx);
            }
            else if (path.EndsWith("/UploadData.aspx", StringComparison.OrdinalIgnoreCase))
            {
                Upload(ctx);
            }
            else if (path.EndsWith("/WebAPI/WebAPI.ashx", StringComparison.OrdinalIgnoreCase))
            {
                var method = ctx.Request.QueryString["method"];
                var data = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Log("WebAPI.ashx\tmethod=" + method + "\tdata=" + data);
                Reply(ctx, 200, "text/plain", Encoding.UTF8.GetBytes(Text("WebAPI/" + method + ".json") ?? ""));
            }
            else
            {
                // A file handed out by relative path, under the service's folder (/EposWeb/<path>).
                var rel = Uri.UnescapeDataString(path.Substring(Math.Max(0, path.IndexOf('/', 1)) + 1));
                var file = Path.GetFullPath(Path.Combine(_data, rel));
                var found = ctx.Request.HttpMethod == "GET" && file.StartsWith(_data + Path.DirectorySeparatorChar) && File.Exists(file);
                Log("GET\t" + rel + "\t" + (found ? "200" : "404"));
                if (found) Reply(ctx, 200, "application/octet-stream", File.ReadAllBytes(file));
                else Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
        }

        /// <summary>
        ///     SOAP 1.1 document/literal wrapped: &lt;Op&gt; with one child per parameter, answered by
        ///     &lt;OpResponse&gt;&lt;OpResult/&gt;[out parameters]&lt;/OpResponse&gt;.
        /// </summary>
        private static void Soap(HttpListenerContext ctx)
        {
            var doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            var op = (XmlElement) doc.DocumentElement[ "Body", SoapNs ].SelectSingleNode("*");
            var args = op.SelectNodes("*").Cast<XmlElement>().ToDictionary(e => e.LocalName);
            Log(op.LocalName + string.Concat(args.Select(a => "\t" + a.Key + "=" + Show(a.Value))));
            Func<string, string> s = n => args.ContainsKey(n) ? args[n].InnerText : null;
            Func<string, long> l = n => long.Parse(s(n));
            object result = null;
            long? lastId = null;
            switch (op.LocalName)
            {
                case "GetWebTime":
                    result = DateTime.Now;
                    break;
                case "CheckShopPwdNew":
                    // The licence check: this stand-in never accepts a shop.
                    result = false;
                    break;
                case "GetWebOrdersUrlNew":
                    // WebOrders/<web order id>.dat: the first one after the id the shop already has.
                    result = Numbered("WebOrders", "*").Where(f => f.Key > l("weborderid")).Select(f => "WebOrders/" + f.Value).FirstOrDefault() ?? "No data";
                    break;
                case "GetRefundInfoUrlNew":
                    result = File.Exists(Path.Combine(_data, "Refunds", l("weborderid") + ".dat")) ? "Refunds/" + l("weborderid") + ".dat" : "No data";
                    break;
                case "GetSyncDataSetUrlNew":
                    // DataSync/<id>.dat: the oldest queued file, its id as lastId.
                    var next = Numbered("DataSync", "*").FirstOrDefault();
                    result = next.Value == null ? "No data" : "DataSync/" + next.Value;
                    lastId = next.Key;
                    break;
                case "DeleteDataSyncByLastIdNew":
                    foreach (var f in Numbered("DataSync", "*").Where(f => f.Key <= l("lastId")))
                        File.Delete(Path.Combine(_data, "DataSync", f.Value));
                    break;
                case "GetCancelWebOrderIdNew":
                    result = Text("CancelWebOrderId.txt") ?? "";
                    break;
                case "GetShopSyncConfigNew":
                    // SyncTables.txt: one table name a line; no file, no config.
                    var tables = Text("SyncTables.txt");
                    result = tables == null ? new DataSet() : Table("TableName", tables.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    break;
                case "UploadDataNew":
                    result = true;
                    break;
                case "SyncRemoteFormLocalNew":
                case "SyncRemoteFormLocalGetTimeNew":
                    // True when the file it names was uploaded.
                    result = File.Exists(Path.Combine(_data, "Uploads", Path.GetFileName(s("fileName") ?? "")));
                    break;
                case "CheckUpdateStatuNew":
                    result = UpdateFiles().Length;
                    break;
                case "GetEposServerUpdateNew":
                    result = Table("FilePath", UpdateFiles());
                    break;
                case "ShopUpdateCompleteNew":
                    foreach (var f in UpdateFiles()) File.Delete(Path.Combine(_data, f));
                    break;
                case "ClearShopDataRemoteNew":
                    // ClearShop/<id>.sql (the script) and <id>.items (its 14 flags); <id>.done once the shop ran it.
                    result = Numbered("ClearShop", "*.sql").Select(f => f.Key).FirstOrDefault(id => !File.Exists(Path.Combine(_data, "ClearShop", id + ".done")));
                    break;
                case "GetClearShopItemsNew":
                case "GetClearShopRemoteResultsNew":
                    result = Text("ClearShop/" + l("scriptId") + ".items") ?? "";
                    break;
                case "GetClearShopScriptNew":
                    result = Text("ClearShop/" + l("scriptId") + ".sql") ?? "";
                    break;
                case "SetClearShopStatusNew":
                    File.WriteAllText(Path.Combine(_data, "ClearShop", l("scriptId") + ".done"), s("localResults"));
                    result = true;
                    break;
                case "GetMarketSqlNew":
                    var market = new DataTable("Table");
                    foreach (var c in new[] { "ID", "SqlText", "Value", "Type", "ExpireDay", "MessageText" }) market.Columns.Add(c);
                    result = new DataSet();
                    ((DataSet) result).Tables.Add(market);
                    break;
                case "UpdatePosStatuNew":
                case "UpdateWebOrderGetStatuNew":
                case "BlockerPhoneNew":
                case "InsertTraceNew":
                case "DeleteTraceNew":
                case "SendMessageNew":
                case "SendMarketMessageNew":
                case "SendMailAddMessageNew":
                case "SendOrderMsg":
                    break;
                default:
                    Reply(ctx, 500, "text/xml; charset=utf-8", Envelope(w =>
                    {
                        w.WriteStartElement("soap", "Fault", SoapNs);
                        w.WriteElementString("faultcode", "soap:Client");
                        w.WriteElementString("faultstring", "Server did not recognize the value of HTTP Header SOAPAction: " + ctx.Request.Headers["SOAPAction"] + ".");
                        w.WriteEndElement();
                    }));
                    return;
            }
            Reply(ctx, 200, "text/xml; charset=utf-8", Envelope(w =>
            {
                w.WriteStartElement(op.LocalName + "Response", Ns);
                if (result != null)
                {
                    w.WriteStartElement(op.LocalName + "Result", Ns);
                    var ds = result as DataSet;
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        ds.WriteXmlSchema(w);
                        ds.WriteXml(w, XmlWriteMode.DiffGram);
                    }
                    else if (ds == null)
                    {
                        w.WriteString(result is bool ? XmlConvert.ToString((bool) result)
                            : result is DateTime ? XmlConvert.ToString((DateTime) result, XmlDateTimeSerializationMode.Local)
                            : result.ToString());
                    }
                    w.WriteEndElement();
                }
                if (lastId != null) w.WriteElementString("lastId", Ns, lastId.ToString());
                w.WriteEndElement();
            }));
        }

        /// <summary>
        ///     WebClient.UploadFile's multipart/form-data: the one file is kept as Uploads/&lt;its name&gt;.
        /// </summary>
        private static void Upload(HttpListenerContext ctx)
        {
            var ms = new MemoryStream();
            ctx.Request.InputStream.CopyTo(ms);
            var bytes = ms.ToArray();
            var text = Encoding.GetEncoding(28591).GetString(bytes);
            var head = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            var end = text.LastIndexOf("\r\n--", StringComparison.Ordinal);
            var name = head < 0 ? "" : Path.GetFileName(Regex.Match(text.Substring(0, head), "filename=\"([^\"]*)\"").Groups[1].Value);
            Log("UploadData.aspx\tfile=" + name + "\tbytes=" + (end - head - 4));
            if (name.Length == 0 || end < head + 4)
            {
                Reply(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("No file"));
                return;
            }
            Directory.CreateDirectory(Path.Combine(_data, "Uploads"));
            File.WriteAllBytes(Path.Combine(_data, "Uploads", name), bytes.Skip(head + 4).Take(end - head - 4).ToArray());
            Reply(ctx, 200, "text/plain", Encoding.UTF8.GetBytes("OK"));
        }

        /// <summary>
        ///     Files of a queue folder named by number (&lt;n&gt;.dat), in number order.
        /// </summary>
        private static IEnumerable<KeyValuePair<long, string>> Numbered(string folder, string pattern)
        {
            var dir = Path.Combine(_data, folder);
            long n = 0;
            return !Directory.Exists(dir) ? Enumerable.Empty<KeyValuePair<long, string>>()
                : Directory.GetFiles(dir, pattern)
                    .Where(f => long.TryParse(Path.GetFileNameWithoutExtension(f), out n))
                    .Select(f => new KeyValuePair<long, string>(long.Parse(Path.GetFileNameWithoutExtension(f)), Path.GetFileName(f)))
                    .OrderBy(f => f.Key).ToList();
        }

        /// <summary>
        ///     The queued update: every file under Update/, by its path relative to the data folder.
        /// </summary>
        private static string[] UpdateFiles()
        {
            var dir = Path.Combine(_data, "Update");
            return !Directory.Exists(dir) ? new string[0]
                : Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f)
                    .Select(f => f.Substring(_data.Length + 1).Replace(Path.DirectorySeparatorChar, '/')).ToArray();
        }

        private static string Text(string rel)
        {
            var file = Path.Combine(_data, rel);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        private static DataSet Table(string column, IEnumerable<string> values)
        {
            var table = new DataTable("Table");
            table.Columns.Add(column);
            foreach (var v in values) table.Rows.Add(v.Trim());
            var ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        ///     An argument as logged: its text, or the tables and row counts of a DataSet.
        /// </summary>
        private static string Show(XmlElement arg)
        {
            if (arg.SelectSingleNode("*") == null) return arg.InnerText.Replace('\r', ' ').Replace('\n', ' ');
            var ds = new DataSet();
            ds.ReadXmlSchema(new XmlNodeReader(arg.SelectSingleNode("*")));
            ds.ReadXml(new XmlNodeReader(arg.SelectSingleNode("*[2]")), XmlReadMode.DiffGram);
            return string.Join(",", ds.Tables.Cast<DataTable>().Select(t => t.TableName + "(" + t.Rows.Count + " rows)"));
        }

        private static byte[] Envelope(Action<XmlWriter> body)
        {
            var ms = new MemoryStream();
            using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return ms.ToArray();
        }

        private static void Reply(HttpListenerContext ctx, int status, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private static void Log(string line)
        {
            line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + line;
            Console.WriteLine(line);
            File.AppendAllText(Path.Combine(_data, "calls.log"), line + Environment.NewLine);
        }
    }
}
