using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using CommonHelper;
using CommonHelper.SingleClass;
using GlobalParams;
using M_Model;
using Xunit;

namespace Tests
{
    public class CommonHelperTests
    {
        /// <summary>Serves /file, echoes the method, body and X-Token header of other paths, and answers /missing with 404.</summary>
        private static HttpListener StartServer(out string baseUrl)
        {
            GlobalStatic.HttpWebRequestTimeout = 10000;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            baseUrl = "http://127.0.0.1:" + port;
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    string path = ctx.Request.Url.AbsolutePath;
                    byte[] answer = Encoding.UTF8.GetBytes(path == "/file" ? "file" + new string('x', 5000)
                        : ctx.Request.HttpMethod + " " + body + " " + ctx.Request.Headers["X-Token"]);
                    ctx.Response.StatusCode = path == "/missing" ? 404 : 200;
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void DownloadsAFileBlockingAsyncAndThroughTheProxy()
        {
            string dir = TestDirs.Create();
            using (StartServer(out string url))
            {
                var http = new HttpTransferData();
                Assert.True(http.DownloadFile(url + "/file", Path.Combine(dir, "a", "sync.txt")));
                Assert.StartsWith("filexxx", File.ReadAllText(Path.Combine(dir, "a", "sync.txt")));

                Model_TransferData done = null;
                var finished = new ManualResetEvent(false);
                http.DownDataComletedEvent += e => { done = e; finished.Set(); };
                Assert.True(http.DownFileAsync(url + "/file", Path.Combine(dir, "b", "async.txt")));
                Assert.True(finished.WaitOne(60000));
                Assert.True(done.IsSucess);
                Assert.Equal(Path.Combine(dir, "b", "async.txt"), done.DownLoadPath);
                Assert.Equal(5004, new FileInfo(done.DownLoadPath).Length);

                var proxy = new TcpListener(IPAddress.Loopback, 0);
                proxy.Start();
                HttpTransferData._ProxyIP = "127.0.0.1";
                HttpTransferData._ProxyPort = ((IPEndPoint)proxy.LocalEndpoint).Port;
                try
                {
                    new Thread(() =>
                    {
                        using (TcpClient client = proxy.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream()))
                        {
                            string requestLine = reader.ReadLine();
                            while (reader.ReadLine() != "") { }
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + requestLine.Length + "\r\nConnection: close\r\n\r\n" + requestLine);
                            client.GetStream().Write(answer, 0, answer.Length);
                        }
                    }) { IsBackground = true }.Start();
                    Assert.True(http.DownloadFile("http://shop.invalid/file", Path.Combine(dir, "proxy.txt")));
                    Assert.Equal("GET http://shop.invalid/file HTTP/1.1", File.ReadAllText(Path.Combine(dir, "proxy.txt")));
                }
                finally
                {
                    HttpTransferData._ProxyIP = "";
                    proxy.Stop();
                }
            }
        }

        [Fact]
        public void GetsAndPostsFormsAndJson()
        {
            using (StartServer(out string url))
            {
                var http = new HttpTransferData();
                Assert.Equal("GET  ", http.GetData(url + "/data", null, out bool ok));
                Assert.Equal("POST a=1&b=x+y ", http.GetData(url + "/data", new Dictionary<string, string> { { "a", "1" }, { "b", "x y" } }, out ok));
                Assert.Equal("POST {\"n\":\"价\"} ", HttpTransferData.HttpPostRaw(url + "/raw", "{\"n\":\"价\"}"));
                Assert.Equal("POST {} t1", HttpTransferData.HttpPostRaw(url + "/raw", "{}", new Dictionary<string, string> { { "X-Token", "t1" } }));
            }
        }

        [Fact]
        public void AFailedRequestGivesFalseOrEmpty()
        {
            string dir = TestDirs.Create();
            using (StartServer(out string url))
            {
                var http = new HttpTransferData();
                Assert.False(http.DownloadFile(url + "/missing", Path.Combine(dir, "m.txt")));
                Assert.Equal("", http.GetData(url + "/missing", null, out bool ok));
                Assert.False(ok);
                Assert.Equal("", HttpTransferData.HttpPostRaw(url + "/missing", "{}"));
            }
        }

        [Fact]
        public void AesAndRsaRoundTrip()
        {
            string key = "0123456789abcdef";
            Assert.Equal("金额 12.50", EncryptHelper.AESDecrypt(EncryptHelper.AESEncrypt("金额 12.50", key), key));

            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                RSAParameters p = rsa.ExportParameters(false);
                byte[] rsaKey = Der(0x30, Der(0x02, Unsigned(p.Modulus)), Der(0x02, Unsigned(p.Exponent)));
                byte[] algorithm = { 0x30, 0x0D, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01, 0x05, 0x00 };
                byte[] spki = Der(0x30, algorithm, Der(0x03, new byte[] { 0 }, rsaKey));
                string pem = "-----BEGIN PUBLIC KEY-----\n" + Convert.ToBase64String(spki, Base64FormattingOptions.InsertLineBreaks) + "\n-----END PUBLIC KEY-----\n";

                byte[] secret = EncryptHelper.RSAEncry("order 42", pem);
                Assert.Equal("order 42", Encoding.UTF8.GetString(rsa.Decrypt(secret, false)));
            }
        }

        private static byte[] Unsigned(byte[] value)
        {
            return value[0] < 0x80 ? value : Concat(new byte[] { 0 }, value);
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] body = Concat(parts);
            byte[] length = body.Length < 0x80 ? new[] { (byte)body.Length }
                : body.Length < 0x100 ? new byte[] { 0x81, (byte)body.Length } : new byte[] { 0x82, (byte)(body.Length >> 8), (byte)body.Length };
            return Concat(new[] { tag }, length, body);
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var all = new List<byte>();
            foreach (byte[] part in parts)
                all.AddRange(part);
            return all.ToArray();
        }

        [Fact]
        public void QrCodeReadsBackAndPrinterBytesDrawTheSameModules()
        {
            const string text = "取货码 77288877";
            Bitmap qr = PublicHelper.CreateQRCode(text);
            var big = new Bitmap(qr.Width * 8 + 64, qr.Height * 8 + 64);
            using (Graphics g = Graphics.FromImage(big))
            {
                g.Clear(Color.White);
                for (int x = 0; x < qr.Width; x++)
                    for (int y = 0; y < qr.Height; y++)
                        if (qr.GetPixel(x, y).A > 0)
                            g.FillRectangle(Brushes.Black, 32 + x * 8, 32 + y * 8, 8, 8);
            }
            Assert.Equal(text, new ZXing.BarcodeReader().Decode(big).Text);
            Assert.Equal("12345678", new ZXing.BarcodeReader().Decode(PublicHelper.CreateBarCode(300, 80, "12345678")).Text);

            byte[] bytes = PublicHelper.qrcode2(text, 3);
            string[] lines = Encoding.GetEncoding(28591).GetString(bytes).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal((qr.Height + 1) / 2, lines.Length);
            for (int y = 0; y < qr.Height; y++)
                for (int x = 0; x < qr.Width; x++)
                {
                    char c = lines[y / 2][3 + x];
                    bool dark = y % 2 == 0 ? c == (char)219 || c == (char)223 : c == (char)219 || c == (char)220;
                    Assert.Equal(qr.GetPixel(x, y).A > 0, dark);
                }
        }

        [Fact]
        public void CompareXmlMergesSettingsAndRandomCharsAreAlphanumeric()
        {
            string dir = TestDirs.Create();
            string org = Path.Combine(dir, "org.xml"), tar = Path.Combine(dir, "user", "tar.xml");
            File.WriteAllText(org, "<ConfigXml><Port>9100</Port><Printer><Name>A</Name><Width>58</Width></Printer><Keep>1</Keep></ConfigXml>");
            Assert.True(PublicHelper.CompareXml(org, tar));
            Assert.Equal(File.ReadAllText(org), File.ReadAllText(tar));

            File.WriteAllText(tar, "<ConfigXml><Port on=\"1\">9200</Port><Printer><Name>B</Name></Printer><New>x</New></ConfigXml>");
            Assert.True(PublicHelper.CompareXml(org, tar));
            var doc = new XmlDocument();
            doc.Load(org);
            Assert.Equal("9200", doc.SelectSingleNode("ConfigXml/Port").InnerText);
            Assert.Equal("1", doc.SelectSingleNode("ConfigXml/Port/@on").Value);
            Assert.Equal("B", doc.SelectSingleNode("ConfigXml/Printer/Name").InnerText);
            Assert.Equal("58", doc.SelectSingleNode("ConfigXml/Printer/Width").InnerText);
            Assert.Equal("x", doc.SelectSingleNode("ConfigXml/New").InnerText);
            Assert.Equal("1", doc.SelectSingleNode("ConfigXml/Keep").InnerText);

            Assert.Matches("^[a-zA-Z0-9]{16}$", PublicHelper.GetRandomChar(16));
        }

        [Fact]
        public void QueueDropsTheItemAtTheGivenIndex()
        {
            var queue = new System.Collections.Concurrent.ConcurrentQueue<string>(new[] { "a", "b", "c" });
            queue.TryDequeueNew(1);
            Assert.Equal(new[] { "a", "c" }, queue.ToArray());
        }

        [Fact]
        public void UnzipUnpacksWith7z()
        {
            string dir = TestDirs.Create();
            string zip = Path.Combine(dir, "pack.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("105/main.txt").Open()))
                writer.Write("v105");
            string target = Path.Combine(dir, "to");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "old.txt"), "old");

            GlobalStatic.AppStartFile = Path.Combine(TestDirs.Out, "WelbenoChajian.exe");
            Assert.True(ZipFileHelper.Unzip(target, zip));
            Assert.Equal("v105", File.ReadAllText(Path.Combine(target, "105", "main.txt")));
            Assert.False(File.Exists(Path.Combine(target, "old.txt")));
            Assert.False(ZipFileHelper.Unzip(target, Path.Combine(dir, "none.zip")));
        }

        [Fact]
        public void SharedPidsReadBackWhatWasWritten()
        {
            var mmf = new SimpleMMF();
            mmf.WriteWelbenoChajianPID(4321);
            mmf.WriteUpdatePID(98765);
            mmf.WriteForceCloseStatus(true);
            MMF_SHAREDATA data = new SimpleMMF().Read();
            Assert.Equal(4321, data.WelbenoChajianPID);
            Assert.Equal(98765, data.UpdatePID);
            Assert.True(data.IsForceClose);
        }

        [Fact]
        public void ADeletedShortcutIsGone()
        {
            string dir = TestDirs.Create();
            Assert.True(ShortCutManager.CreateShortCut(dir, "pos", "pos.exe"));
            ShortCutModel shortcut = ShortCutManager.GetAllShortCut(dir)[0];
            Assert.True(ShortCutManager.DeleteDesktopShortCut(shortcut));
            Assert.False(File.Exists(shortcut.Filepath));
        }

        [Fact]
        public void WiringAndPortQueryReachTheDriver()
        {
            var vspd = new VSPDHelper();
            Assert.Throws<DllNotFoundException>(() => vspd.SetWiring("COM10", new Wiring { DTR = 1, RTS = 1 }));
            Assert.Throws<DllNotFoundException>(() => vspd.QueryBus("COM10"));
        }
    }
}
