/*
 * Relays data between two serial ports. Start opens both ports from GlobalParams settings and runs
 * TaskReceive on a task. Once per readTimeout, that loop reopens closed ports, copies the first
 * port's CTS and DSR states onto the second port's RTS and DTR, and reads the bytes pending on the
 * first port. It forwards them to the second port unless a ReceiveByteEvent handler clears its out
 * flag. Public WriteByte calls also write to the second port, under one static lock. Stop cancels
 * the token, waits for the loop to end, then closes and disposes both ports.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace RenteRa
{
    /// <summary>
    /// 串口连接助手
    /// </summary>
    public partial class SerialPortTransferData : ITransDataPrinter
    {
        /// <summary>
        /// 读取数据Timeout毫秒
        /// </summary>
        private int readTimeout = 1000;

        private bool stopTask = true;

        /// <summary>
        /// Input side: its bytes and modem status lines are read by TaskReceive.
        /// </summary>
        private SerialPort serialPort1 = null;

        /// <summary>
        /// Output side: every write goes here, and its RTS and DTR follow serialPort1.
        /// </summary>
        private SerialPort serialPort2 = null;

        /// <summary>
        /// 接收数据的线程
        /// </summary>
        private Task taskReceiveByteThread = null;

        private CancellationTokenSource tokenSource = null;

        public SerialPortTransferData()
        {
            // Created here so that calling Stop before Start has a source to cancel. With no task,
            // Stop then returns true at once.
            tokenSource = new CancellationTokenSource();
        }

        public event ReceiveByteHandle ReceiveByteEvent;

        private byte[] GetAllReceivedByte(SerialPort currentSerialPort)
        {
            List<byte> dataList = new List<byte>();
            // A snapshot of the pending byte count. Bytes that arrive after this wait for the next
            // loop pass. If it is 0, the loop is skipped and an empty array is returned.
            int toRead = currentSerialPort.BytesToRead;
            currentSerialPort.ReadTimeout = readTimeout;
            int readTotal = 0;
            // One Read may return fewer bytes than asked for, so reading repeats until the total
            // reaches the snapshot. Example: toRead 8, first Read gives 5, a second Read gives the
            // remaining 3.
            while (readTotal < toRead)
            {
                try
                {
                    byte[] bytes = new byte[toRead];
                    int readed = currentSerialPort.Read(bytes, 0, bytes.Length);
                    readTotal += readed;
                    if (readed > 0)
                    {
                        byte[] data = new byte[readed];
                        Array.Copy(bytes, data, readed);
                        dataList.AddRange(data);
                    }
                }
                catch (Exception ex)
                {
                    // A read that times out after readTimeout ms ends the gathering. The bytes
                    // collected so far are still returned.
                    break;
                }
            }
            return dataList.ToArray();
        }

        /// <summary>
        /// 将数据写入
        /// </summary>
        /// <param name="_port"></param>
        /// <param name="bs">要写入的数据</param>
        private bool WriteByte(SerialPort currentSerialPort, byte[] bs)
        {
            // The lock is static, so writes from the receive loop and from public calls on any
            // instance never interleave within one port write.
            lock (lockWrite)
            {
                currentSerialPort.Write(bs, 0, bs.Length);
            }
            return true;
        }

        private static object lockWrite = new object();

        /// <summary>
        /// 启动数据线程
        /// </summary>
        public bool Start()
        {
            bool flag = false;
            try
            {
                string ip = GlobalParams.GlobalStatic.TransPrinterIPOrCom;
                string com = GlobalParams.GlobalStatic.LPTNumber;

                int baudRate = GlobalParams.GlobalStatic.TransBaurateOrPort;
                int port = GlobalParams.GlobalStatic.PrinterPort;

                // If either port name is blank, Start returns false without opening anything or
                // logging.
                if (string.IsNullOrWhiteSpace(ip))
                {
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(com))
                {
                    return false;
                }
                else
                {
                    serialPort1 = new System.IO.Ports.SerialPort();
                    serialPort1.BaudRate = baudRate;
                    serialPort1.PortName = ip;
                    serialPort1.Open();

                    serialPort2 = new System.IO.Ports.SerialPort();
                    serialPort2.BaudRate = port;
                    serialPort2.PortName = com;
                    serialPort2.Open();

                    // A fresh source is needed because Stop leaves the previous one cancelled, and
                    // a cancelled source cannot be reset.
                    tokenSource = new CancellationTokenSource();
                    taskReceiveByteThread = new Task(() => TaskReceive(serialPort1, serialPort2, tokenSource.Token), tokenSource.Token);
                    taskReceiveByteThread.Start();
                }

                flag = true;
            }
            catch (Exception ex)
            {                
                LogFileHelper.LoggerManagerHelp.AddFatal("初始化打印机串口失败", ex);
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 打开端口
        /// </summary>
        /// <param name="_port">端口实体</param>
        private bool OpenPort(SerialPort currentSerialPort)
        {
            try
            {
                if (!currentSerialPort.IsOpen)
                {
                    currentSerialPort.Open();
                    if (!currentSerialPort.IsOpen)
                    {
                        string portName = currentSerialPort.PortName;
                        int baudRate = currentSerialPort.BaudRate;
                        currentSerialPort.Dispose();
                        currentSerialPort = new SerialPort();
                        currentSerialPort.PortName = portName;
                        currentSerialPort.BaudRate = baudRate;
                        currentSerialPort.Open();
                    }
                }
                
                return true;
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddFatal("串口初始化错误", ex);
                return false;
            }
        }



        /// <summary>
        /// 停止发送数据线程
        /// </summary>
        public bool Stop()
        {
            bool flag = false;
            try
            {
                if(tokenSource != null)
                {
                    tokenSource.Cancel();
                    // Waits until the loop has ended: it sees the cancel after its readTimeout sleep,
                    // so for up to three readTimeouts.
                    int safeCount = 0;
                    // With readTimeout 1000, this allows 301 checks about 10 ms apart, so roughly
                    // 3 seconds.
                    while (safeCount <= readTimeout * 3 / 10)
                    {
                        safeCount++;
                        if (taskReceiveByteThread == null
                            || taskReceiveByteThread.IsCompleted)
                        {
                            flag = true;
                            break;
                        }
                        Thread.Sleep(10);
                    }

                    // The reference is cleared even after a timed-out wait. In that case flag
                    // stays false and the ports are still closed below.
                    taskReceiveByteThread = null;
                }                
            }
            catch (Exception ex)
            {                
                LogFileHelper.LoggerManagerHelp.AddFatal("打印机串口线程出错", ex);
            }
            

            try
            {
                if(serialPort1 != null)
                {
                    // The loop may already have closed the ports on cancellation, so Close runs
                    // only while a port is still open.
                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                    serialPort1.Dispose();
                }
                

                if (serialPort2 != null)
                {
                    if (serialPort2.IsOpen)
                        serialPort2.Close();
                    serialPort2.Dispose();
                }
            }
            catch { }

            return flag;
        }

        public bool WriteByte(byte[] bs, bool isCloseStream = true)
        {
            try
            {
                // Before Start, serialPort2 is null. The resulting exception is caught and logged,
                // and false is returned.
                return WriteByte(serialPort2, bs);
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddFatal("打印数据发送到打印机出错", ex);
                return false;
            }
        }

        public bool WriteByte(string content, System.Text.Encoding _encode)
        {
            // The text is encoded through PrinterContent.GetByte. The bytes then take the logged,
            // exception-catching overload above.
            byte[] Transmitted = PrinterContent.GetByte(content, _encode);
            return WriteByte(Transmitted);
        }


        private void TaskReceive(SerialPort serialPort1,SerialPort serialPort2, CancellationToken token)
        {
            byte[] data;
            bool flag;
            while (true)
            {
                try
                {
                    // Cancellation is seen only here, at the top of a pass, which comes after the
                    // sleep at the end of the previous pass.
                    if (token.IsCancellationRequested)
                    {
                        serialPort1.Close();
                        serialPort2.Close();
                        serialPort1.Dispose();
                        serialPort2.Dispose();
                        return;
                    }

                    OpenPort(serialPort1);
                    OpenPort(serialPort2);

                    // Hardware handshake pass-through: the CTS input of port 1 drives the RTS
                    // output of port 2. Each line is written only when its state differs.
                    if (serialPort2.RtsEnable != serialPort1.CtsHolding)
                    {
                        serialPort2.RtsEnable = serialPort1.CtsHolding;
                    }

                    // Likewise, DSR on port 1 drives DTR on port 2.
                    if (serialPort2.DtrEnable != serialPort1.DsrHolding)
                    {
                        serialPort2.DtrEnable = serialPort1.DsrHolding;
                    }

                    data = GetAllReceivedByte(serialPort1);
                    flag = false;

                    if (data.Length > 0)
                    {
                        ReceiveByteHandle handler = ReceiveByteEvent;
                        if (handler != null)
                        {
                            // The handler gets the bytes and the output port. It may write on its
                            // own and set flag false to suppress the default forwarding.
                            handler(data, serialPort2, out flag);//打印机端口
                        }
                        else
                        {
                            // With no subscriber, received bytes are forwarded unchanged.
                            flag = true;
                        }

                        if (flag)
                        {
                            WriteByte(serialPort2, data);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                // Any exception in a pass is swallowed, and the loop carries on after this pause.
                Thread.Sleep(readTimeout);
            }
        }
    }
}
