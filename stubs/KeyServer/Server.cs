// Stand-in for the KeyServer back-office server: the HTTP listener and the SOAP 1.1 RPC/encoded envelope handling.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace KeyServerStandIn
{
    /// <summary>
    /// Serves POSTs to http://127.0.0.1:PORT/soap/ikeyserver. The method is the first element of
    /// the SOAP body; its parameters are its children, matched by name.
    /// </summary>
    public class Server
    {
        public const string ServiceNamespace = "urn:nevrona.com/indysoap/v1/encodedTypes";

        private readonly string seedPath;
        private HttpListener listener;
        private Thread acceptThread;
        private WebMethods methods;

        public Server(string seedPath)
        {
            this.seedPath = seedPath;
        }

        /// <summary>Loads the seed into a fresh state and starts listening.</summary>
        public void Start(int port)
        {
            methods = new WebMethods(State.Load(seedPath));
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/soap/");
            listener.Start();
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "KeyServer" };
            acceptThread.Start();
        }

        public void Stop()
        {
            var l = listener;
            listener = null;
            if (l != null)
            {
                try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                var l = listener;
                if (l == null || !l.IsListening) return;
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    return;   // listener stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string methodName = "";
            try
            {
                if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/soap/ikeyserver", StringComparison.OrdinalIgnoreCase))
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();

                var call = ParseRequest(body);
                methodName = call.Method;
                SoapReply reply = methods.Invoke(call);
                Send(context, 200, reply.ToEnvelope(methodName));
            }
            catch (SoapFault f)
            {
                Send(context, 500, FaultEnvelope(f.Message));
            }
            catch (Exception ex)
            {
                Send(context, 500, FaultEnvelope((methodName == "" ? "" : methodName + ": ") + ex.Message));
            }
        }

        private static void Send(HttpListenerContext context, int status, string envelope)
        {
            var bytes = Encoding.UTF8.GetBytes(envelope);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                // The client stopped waiting (it quit or timed out): the reply is dropped and the server goes on.
                Console.Error.WriteLine("KeyServer: reply dropped, the client has gone: " + ex.Message);
                context.Response.Abort();
            }
        }

        public static SoapCall ParseRequest(string body)
        {
            var doc = new XmlDocument();
            doc.LoadXml(body);
            XmlElement bodyElement = null;
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n is XmlElement && n.LocalName == "Body") bodyElement = (XmlElement)n;
            if (bodyElement == null) throw new SoapFault("No SOAP body");
            var methodElement = bodyElement.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            if (methodElement == null) throw new SoapFault("No method in SOAP body");

            var call = new SoapCall { Method = methodElement.LocalName };
            foreach (var p in methodElement.ChildNodes.OfType<XmlElement>())
            {
                var nil = p.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance");
                call.Parameters[p.LocalName] = nil == "true" || nil == "1" ? null : p.InnerText;
            }
            return call;
        }

        private static string FaultEnvelope(string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<SOAP-ENV:Body><SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>"
                + SoapReply.Escape(message) + "</faultstring><detail/></SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }
    }

    /// <summary>A fault the client sees as a SoapException carrying the message.</summary>
    public class SoapFault : Exception
    {
        public SoapFault(string message) : base(message) { }
    }

    public class SoapCall
    {
        public string Method;
        public Dictionary<string, string> Parameters = new Dictionary<string, string>(StringComparer.Ordinal);

        public string Str(string name)
        {
            string v;
            return Parameters.TryGetValue(name, out v) && v != null ? v : "";
        }

        public int Int(string name)
        {
            int v;
            return int.TryParse(Str(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        public double Double(string name)
        {
            double v;
            return double.TryParse(Str(name), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        public bool Bool(string name)
        {
            var v = Str(name).Trim();
            return v == "true" || v == "1";
        }
    }

    /// <summary>
    /// The response wrapper's children in order: the return value first (the client takes the
    /// first child as the return value), then the out parameters, which it binds by name.
    /// </summary>
    public class SoapReply
    {
        private readonly StringBuilder parts = new StringBuilder();

        public SoapReply Add(string name, string value)
        {
            if (value == null)
                parts.Append("<" + name + " xsi:nil=\"true\"/>");
            else
                parts.Append("<" + name + " xsi:type=\"xsd:string\">" + Escape(value) + "</" + name + ">");
            return this;
        }

        public SoapReply Add(string name, bool value)
        {
            return Scalar(name, "xsd:boolean", value ? "true" : "false");
        }

        public SoapReply Add(string name, int value)
        {
            return Scalar(name, "xsd:int", value.ToString(CultureInfo.InvariantCulture));
        }

        public SoapReply Add(string name, ushort value)
        {
            return Scalar(name, "xsd:unsignedShort", value.ToString(CultureInfo.InvariantCulture));
        }

        public SoapReply Add(string name, float value)
        {
            return Scalar(name, "xsd:float", value.ToString("R", CultureInfo.InvariantCulture));
        }

        public SoapReply Add(string name, string[] values)
        {
            parts.Append("<" + name + " xsi:type=\"SOAP-ENC:Array\" SOAP-ENC:arrayType=\"xsd:string[" + values.Length.ToString(CultureInfo.InvariantCulture) + "]\">");
            foreach (var v in values)
                parts.Append("<item xsi:type=\"xsd:string\">" + Escape(v) + "</item>");
            parts.Append("</" + name + ">");
            return this;
        }

        private SoapReply Scalar(string name, string type, string text)
        {
            parts.Append("<" + name + " xsi:type=\"" + type + "\">" + text + "</" + name + ">");
            return this;
        }

        public string ToEnvelope(string method)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\""
                + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\""
                + " SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">"
                + "<SOAP-ENV:Body><NS1:" + method + "Response xmlns:NS1=\"" + Server.ServiceNamespace + "\">"
                + parts
                + "</NS1:" + method + "Response></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }

        /// <summary>
        /// XML-escapes text; carriage returns are written as character references so the client
        /// gets them back instead of having line ends normalised.
        /// </summary>
        public static string Escape(string text)
        {
            return SecurityElement.Escape(text).Replace("\r", "&#13;");
        }
    }
}
