// Stand-in for the publishing SOAP service (namespace http://www.publisher.example/VSPS/) that PanoramicSender's
// publishSoapClient calls. It listens on 127.0.0.1, answers Ping and UploadBinaryFile (SOAP 1.1), stores the uploaded
// bytes under their file name in a folder and answers with the stored name and the byte count it received.
// Start: mono PublishService.exe <port> [folder]   (folder defaults to ./published)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PublishService
{
    public class PublishServiceHost
    {
        private static readonly XNamespace kSoap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace kVsps = "http://www.publisher.example/VSPS/";

        private readonly HttpListener fListener = new HttpListener();
        private readonly string fFolder;

        public PublishServiceHost(int port, string folder)
        {
            fFolder = folder;
            fListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            Directory.CreateDirectory(fFolder);
            fListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            fListener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = fListener.GetContext();
                }
                catch (Exception)
                {
                    return;   // listener closed
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement request = XDocument.Load(context.Request.InputStream).Root.Element(kSoap + "Body").Elements().First();
            XElement reply;
            int status = 200;
            if (request.Name == kVsps + "Ping")
                reply = new XElement(kVsps + "PingResponse");
            else if (request.Name == kVsps + "UploadBinaryFile")
            {
                byte[] bytes = Convert.FromBase64String((string)request.Element(kVsps + "bytes") ?? "");
                string fileName = Path.GetFileName((string)request.Element(kVsps + "fileName"));
                File.WriteAllBytes(Path.Combine(fFolder, fileName), bytes);
                Console.WriteLine("stored {0} ({1} bytes, checksum {2})", fileName, bytes.Length, (string)request.Element(kVsps + "checksum"));
                reply = new XElement(kVsps + "UploadBinaryFileResponse",
                    new XElement(kVsps + "UploadBinaryFileResult", string.Format("stored {0} ({1} bytes)", fileName, bytes.Length)));
            }
            else
            {
                status = 500;
                reply = new XElement(kSoap + "Fault", new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", "Unknown operation " + request.Name));
            }
            byte[] body = Encoding.UTF8.GetBytes(new XDocument(new XElement(kSoap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", kSoap), new XElement(kSoap + "Body", reply))).ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = args.Length > 1 ? args[1] : "published";
            new PublishServiceHost(port, folder).Start();
            Console.WriteLine("PublishService listening on http://127.0.0.1:{0}/, storing into {1}", port, Path.GetFullPath(folder));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
