using System;
using System.IO;
using System.ServiceModel;
using PanoramicSender.PublishLive;
using PublishService;
using Xunit;

namespace Program.Tests
{
    public class PanoramicSenderTests
    {
        // Ping and UploadBinaryFile through publishSoapClient; the stand-in holds the bytes that were sent.
        [Fact]
        public void UploadBinaryFileStoresTheBytes()
        {
            int port = HostRun.FreePort();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var service = new PublishServiceHost(port, folder);
            service.Start();
            try
            {
                byte[] bytes = new byte[3000];
                new Random(8).NextBytes(bytes);
                var client = new publishSoapClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:" + port + "/publish.asmx"));
                client.Ping();
                string result = client.UploadBinaryFile(bytes, "pano.jpg", "c1", "tok");
                Assert.Equal("stored pano.jpg (3000 bytes)", result);
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(folder, "pano.jpg")));
            }
            finally
            {
                service.Stop();
                Directory.Delete(folder, true);
            }
        }
    }
}
