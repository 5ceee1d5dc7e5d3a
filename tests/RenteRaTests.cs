using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CommonHelper;
using GlobalParams;
using RenteRa;
using Xunit;

namespace Tests
{
    public class RenteRaTests
    {
        // Each code sits between two copies of its tag; the QR tag is 15 characters, the barcode tag 5 + 11.
        private const string Receipt = "Total 9.50\\n[f:d:1,y:2,w:1]ORDER-1[f:d:1,y:2,w:1][f:!][b:EAN13,h]6901234567892[f:!][b:EAN13,h]Thanks\\n";

        [Fact]
        public void ReceiptTextSplitsIntoTextQrAndBarcodeSections()
        {
            byte[] expected = Encoding.UTF8.GetBytes("Total 9.50\n")
                .Concat(BarCodes.GetQrCode("ORDER-1", 25))
                .Concat(BarCodes.GetBarCode("6901234567892", 40, 10))
                .Concat(Encoding.UTF8.GetBytes("Thanks\n")).ToArray();
            Assert.Equal(expected, PrinterContent.GetByte(Receipt, Encoding.UTF8));
            Assert.Equal(Encoding.UTF8.GetBytes("A\tB"), PrinterContent.GetByte("A\\tB", Encoding.UTF8));
            // A lone barcode tag holds no code: the text around it still prints.
            Assert.Equal(Encoding.UTF8.GetBytes("AB"), PrinterContent.GetByte("A[f:!][b:EAN13,h]B", Encoding.UTF8));
        }

        [Fact]
        public void NetworkPrinterPrintsReceiptAndFailsWhereNothingListens()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var model = new M_NetPrinter { IP = "127.0.0.1", RemotePort = ((IPEndPoint)listener.LocalEndpoint).Port };
            var printer = new NetPrinterHelper { Model = model };
            Assert.True(printer.Open());
            using (TcpClient device = listener.AcceptTcpClient())
            {
                Assert.True(printer.Print(Receipt, Encoding.UTF8));
                byte[] expected = PrinterContent.GetByte(Receipt, Encoding.UTF8);
                Assert.Equal(expected, Read(device.GetStream(), expected.Length));
                // Text goes out in the printer's encoding, whatever the system's code page.
                Encoding gbk = Encoding.GetEncoding(936);
                Assert.True(printer.Print("老王面馆 合计 ￥15.50", gbk));
                expected = gbk.GetBytes("老王面馆 合计 ￥15.50");
                Assert.Equal(expected, Read(device.GetStream(), expected.Length));
                Assert.True(printer.Close());
            }
            listener.Stop();

            var unreachable = new NetPrinterHelper { Model = model };
            Assert.Throws<SocketException>(() => unreachable.Open());
            Assert.False(unreachable.Print(new byte[] { 0x1B, 0x40 }));
            // Once the printer is back, the next Open connects.
            listener = new TcpListener(IPAddress.Loopback, model.RemotePort);
            listener.Start();
            Assert.True(unreachable.Open());
            unreachable.Close();
            listener.Stop();
        }

        [Fact]
        public void SocketRelayStartedAgainForwardsTillBlocksToPrinterAndRepliesBack()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            GlobalStatic.PrinterIP = "127.0.0.1";
            GlobalStatic.PrinterPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            GlobalStatic.TransBaurateOrPort = FreePort();
            var relay = new SocketTransferData();
            var seen = new List<string>();
            relay.ReceiveByteEvent += (IList<byte> bs, object till, out bool forward) =>
            {
                lock (seen) seen.Add(Encoding.ASCII.GetString(bs.ToArray()));
                forward = bs[0] != 'X';
            };
            Assert.True(relay.Start());
            listener.AcceptTcpClient().Close();
            relay.Stop();
            Assert.True(relay.Start());
            try
            {
                using (TcpClient device = listener.AcceptTcpClient())
                using (var till = new TcpClient("127.0.0.1", GlobalStatic.TransBaurateOrPort))
                {
                    device.GetStream().WriteByte(0x12);
                    Write(till.GetStream(), "X-void");
                    Poll(() => { lock (seen) return seen.Count == 1; });
                    Write(till.GetStream(), "ABC");
                    Assert.Equal("ABC", Encoding.ASCII.GetString(Read(device.GetStream(), 3)));
                    Assert.Equal(new byte[] { 0x12 }, Read(till.GetStream(), 1));
                }
            }
            finally
            {
                relay.Stop();
                listener.Stop();
            }
        }

        [Fact]
        public void SerialPrinterReopensItsPortToPrintAndFailsOnceClosed()
        {
            using (var pair = new SerialPair())
            using (SerialPort device = pair.OpenB())
            {
                var printer = new SerialPortPrinter { Model = new SerialPort(pair.A, 9600) };
                Assert.True(printer.Print(Receipt, Encoding.UTF8));
                byte[] expected = PrinterContent.GetByte(Receipt, Encoding.UTF8);
                Assert.Equal(expected, Read(device.BaseStream, expected.Length));
                Assert.True(printer.Close());
                Assert.False(printer.Print(new byte[] { 0x1B, 0x40 }));
            }
        }

        [Fact]
        public void SerialRelayStoppedAndStartedAgainForwardsTillBlocksToPrinterPort()
        {
            using (var till = new SerialPair())
            using (var printer = new SerialPair())
            {
                GlobalStatic.TransPrinterIPOrCom = till.A;
                GlobalStatic.LPTNumber = printer.A;
                GlobalStatic.TransBaurateOrPort = 9600;
                GlobalStatic.PrinterPort = 9600;
                var relay = new SerialPortTransferData();
                var seen = new List<string>();
                relay.ReceiveByteEvent += (IList<byte> bs, object port, out bool forward) =>
                {
                    lock (seen) seen.Add(Encoding.ASCII.GetString(bs.ToArray()));
                    forward = bs[0] != 'X';
                };
                Assert.True(relay.Start());
                Assert.True(relay.Stop());
                Assert.True(relay.Start());
                try
                {
                    using (SerialPort tillPort = till.OpenB())
                    using (SerialPort device = printer.OpenB())
                    {
                        Write(tillPort.BaseStream, "X-void");
                        Poll(() => { lock (seen) return seen.Count == 1; });
                        Write(tillPort.BaseStream, "ABC");
                        Assert.Equal("ABC", Encoding.ASCII.GetString(Read(device.BaseStream, 3)));
                    }
                }
                finally
                {
                    relay.Stop();
                }
            }
        }

        [Fact]
        public void LptRelayHandsTillBlocksToItsHandler()
        {
            using (var till = new SerialPair())
            {
                GlobalStatic.TransPrinterIPOrCom = till.A;
                GlobalStatic.TransBaurateOrPort = 9600;
                GlobalStatic.LPTNumber = "LPT1";
                var relay = new LPTPrinterTransferData();
                var seen = new List<string>();
                relay.ReceiveByteEvent += (byte[] bs, out bool print) =>
                {
                    lock (seen) seen.Add(Encoding.ASCII.GetString(bs));
                    print = false;
                };
                Assert.True(relay.Start());
                relay.Stop();
                Assert.True(relay.Start());
                try
                {
                    using (SerialPort tillPort = till.OpenB())
                    {
                        Write(tillPort.BaseStream, "ABC");
                        Poll(() => { lock (seen) return seen.Contains("ABC"); });
                    }
                }
                finally
                {
                    relay.Stop();
                }
            }
        }

        internal static void Poll(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
                Thread.Sleep(50);
            Assert.True(done());
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static byte[] Read(Stream stream, int count)
        {
            stream.ReadTimeout = 30000;
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
                read += stream.Read(buffer, read, count - read);
            return buffer;
        }
    }

    /// <summary>Two linked pseudo-terminals made by socat: a serial cable between port A and port B.</summary>
    internal sealed class SerialPair : IDisposable
    {
        private readonly Process socat;
        public readonly string A, B;

        public SerialPair()
        {
            string dir = TestDirs.Create();
            A = Path.Combine(dir, "ttyA");
            B = Path.Combine(dir, "ttyB");
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={A} pty,raw,echo=0,link={B}") { UseShellExecute = false });
            RenteRaTests.Poll(() => File.Exists(A) && File.Exists(B));
        }

        public SerialPort OpenB()
        {
            var port = new SerialPort(B, 9600);
            port.Open();
            return port;
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
        }
    }
}
