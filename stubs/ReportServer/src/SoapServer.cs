// Stand-in for the ASP.NET .asmx handler that serves SQL Server 2005 Reporting Services'
// ReportService2005.asmx (Mono's xsp4 does not run here): SOAP 1.1 document/literal, wrapped
// parameters, on HttpListener. Each public method of ReportingService2005 is one operation;
// its request and response are (de)serialized with the XML member mappings that .NET's own
// web service client and server build from the same parameter and return attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ReportServer
{
    public class SoapServer
    {
        private const string SoapEnvNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Operation
        {
            public MethodInfo Method;
            public XmlSerializer Request;
            public XmlSerializer Response;
        }

        private readonly object _service;
        private readonly Dictionary<string, Operation> _operations = new Dictionary<string, Operation>();

        public SoapServer(object service)
        {
            _service = service;
            XmlReflectionImporter importer = new XmlReflectionImporter(Soap.Ns);
            foreach (MethodInfo method in service.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                List<XmlReflectionMember> inMembers = new List<XmlReflectionMember>();
                foreach (ParameterInfo p in method.GetParameters())
                    inMembers.Add(Member(p.Name, p.ParameterType, p));

                List<XmlReflectionMember> outMembers = new List<XmlReflectionMember>();
                if (method.ReturnType != typeof(void))
                    outMembers.Add(Member(method.Name + "Result", method.ReturnType, method.ReturnTypeCustomAttributes));

                XmlMembersMapping request = importer.ImportMembersMapping(method.Name, Soap.Ns, inMembers.ToArray(), true);
                XmlMembersMapping response = importer.ImportMembersMapping(method.Name + "Response", Soap.Ns, outMembers.ToArray(), true);
                XmlSerializer[] serializers = XmlSerializer.FromMappings(new XmlMapping[] { request, response });

                Operation op = new Operation();
                op.Method = method;
                op.Request = serializers[0];
                op.Response = serializers[1];
                _operations[method.Name] = op;
            }
        }

        private static XmlReflectionMember Member(string name, Type type, ICustomAttributeProvider attributes)
        {
            XmlReflectionMember member = new XmlReflectionMember();
            member.MemberName = name;
            member.MemberType = type;
            member.XmlAttributes = new XmlAttributes(attributes);
            return member;
        }

        /// <summary>Answers one HTTP request with a SOAP response or fault.</summary>
        public void Handle(HttpListenerContext context)
        {
            string operationName = null;
            byte[] body;
            int status = 200;
            try
            {
                // Only POST is answered in this stub, so a GET such as ?wsdl comes back as an
                // rsOperationNotSupported fault, unlike an ASP.NET .asmx handler, which answers it
                // with the service description.
                if (context.Request.HttpMethod != "POST")
                    throw new ReportServerException("rsOperationNotSupported", "Only SOAP requests (POST) are served.");

                XmlDocument envelope = new XmlDocument();
                envelope.XmlResolver = null;
                envelope.Load(context.Request.InputStream);
                XmlElement call = null;
                // The operation is picked from the first element inside the SOAP Body, and the
                // SOAPAction header is never read in this stub, unlike an ASP.NET .asmx service,
                // which by default routes document/literal requests by SOAPAction.
                foreach (XmlNode node in envelope.DocumentElement.GetElementsByTagName("Body", SoapEnvNs)[0].ChildNodes)
                {
                    if (node is XmlElement) { call = (XmlElement)node; break; }
                }
                Operation op;
                if (call == null || call.NamespaceURI != Soap.Ns || !_operations.TryGetValue(call.LocalName, out op))
                    throw new ReportServerException("rsOperationNotSupported", "The operation is not supported: " + (call == null ? "(none)" : "{" + call.NamespaceURI + "}" + call.LocalName));
                operationName = call.LocalName;

                object[] args = (object[])op.Request.Deserialize(new XmlNodeReader(call));
                object result;
                try
                {
                    result = op.Method.Invoke(_service, args);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                object[] values = op.Method.ReturnType == typeof(void) ? new object[0] : new object[] { result };
                body = Envelope(delegate(XmlWriter w) { op.Response.Serialize(w, values); });
            }
            catch (Exception e)
            {
                status = 500;
                ReportServerException rse = e as ReportServerException;
                string code = rse != null ? rse.Code : "rsInternalError";
                string message = rse != null ? e.Message : "An internal error occurred on the report server: " + e;
                body = Envelope(delegate(XmlWriter w)
                {
                    w.WriteStartElement("soap", "Fault", SoapEnvNs);
                    w.WriteElementString("faultcode", rse != null ? "soap:Client" : "soap:Server");
                    w.WriteElementString("faultstring", message);
                    w.WriteElementString("faultactor", context.Request.Url.ToString());
                    w.WriteStartElement("detail");
                    w.WriteElementString("ErrorCode", Soap.ErrorNs, code);
                    w.WriteElementString("HttpStatus", Soap.ErrorNs, "500");
                    w.WriteElementString("Message", Soap.ErrorNs, message);
                    w.WriteElementString("HelpLink", Soap.ErrorNs, "http://go.microsoft.com/fwlink/?LinkId=20476&EvtSrc=Microsoft.ReportingServices.Diagnostics.Utilities.ErrorStrings&EvtID=" + code);
                    w.WriteEndElement();
                    w.WriteEndElement();
                });
            }

            Console.WriteLine("{0} {1} {2}", DateTime.Now.ToString("HH:mm:ss"), operationName ?? context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath, status);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        private delegate void BodyWriter(XmlWriter writer);

        private static byte[] Envelope(BodyWriter writeBody)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapEnvNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapEnvNs);
                writeBody(w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return stream.ToArray();
        }
    }
}
