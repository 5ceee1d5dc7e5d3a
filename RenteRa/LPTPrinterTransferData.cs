/*
 * Bridges a serial port to a parallel-port printer. Start takes the port name, baud rate and
 * printer model from GlobalStatic, opens the SerialPort and launches a background task that polls
 * it. Each poll drains the bytes waiting on the port and offers them to ReceiveByteEvent. They go
 * to LPTPrinterHelper.Print when no handler is attached or the handler reports success. WriteByte
 * lets callers print directly through the same helper. Stop cancels the shared
 * CancellationTokenSource, briefly waits for the polling task, then closes the port and clears the
 * helper, so Start must run again before printing works.
 */
using GlobalParams;
using LogFileHelper;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RenteRa
{
    /// <summary>
    /// 并口打印机传输控制
    /// </summary>
    public class LPTPrinterTransferData : ITransDataPrinter
    {
        #region 全局变量

        #region 通讯数据

        /// <summary>
        /// 读取超时及轮询间隔 1000 毫秒
        /// </summary>
        private int SizeOfReadBuffer = 1 * 1000;

        /// <summary>
        /// 自定义并口打印机实例
        /// </summary>
        private LPTPrinterHelper printHelper;

        /// <summary>
        /// 串口对象
        /// </summary>
        private SerialPort serialPort;

        #endregion 通讯数据

        #region 线程控制

        /// <summary>
        /// 串口读 主线程
        /// </summary>
        private Task serialPort_task;

        /// <summary>
        /// 取消任务线程
        /// </summary>
        private CancellationTokenSource cancelTokenSource;

        #endregion 线程控制

        #endregion 全局变量

        #region 事件

        /// <summary>
        /// Handlers get the bytes just read and set isSucess to decide whether those bytes are then
        /// sent to the printer.
        /// </summary>
        public delegate void ReceiveByteHandle(byte[] bs, out bool isSucess);

        /// <summary>
        /// 接收到数据回调
        /// </summary>
        public event ReceiveByteHandle ReceiveByteEvent;

        #endregion 事件

        #region 构造函数

        public LPTPrinterTransferData()
        {
            SizeOfReadBuffer = 1 * 1000;

            // A token source is created here; Start replaces it once it has been cancelled.
            if (cancelTokenSource == null)
            {
                cancelTokenSource = new CancellationTokenSource();
            }
        }

        #endregion 构造函数

        #region 串口辅助函数

        /// <summary>
        /// Collects the bytes that were waiting when the call began: the count is taken once from
        /// BytesToRead, and reads repeat until that many have arrived. For example, with 10 bytes
        /// pending, reads of 6 then 4 return all 10. A Read that times out after SizeOfReadBuffer
        /// milliseconds, or fails otherwise, ends the loop and returns what was gathered so far;
        /// with nothing pending the result is empty.
        /// </summary>
        private byte[] SerialReadDatas(SerialPort o)
        {
            List<byte> _list = new List<byte>();
            int len = o.BytesToRead;
            o.ReadTimeout = SizeOfReadBuffer;
            int totallen = 0;
            while (totallen < len)
            {
                try
                {
                    byte[] buffer = new byte[len];
                    int rdLen = o.Read(buffer, 0, buffer.Length);
                    totallen += rdLen;
                    if (rdLen > 0)
                    {
                        // Only the rdLen bytes actually read are copied, so unused buffer space
                        // never reaches the result.
                        byte[] dst = new byte[rdLen];
                        Array.Copy(buffer, dst, rdLen);
                        _list.AddRange(dst);
                    }
                }
                catch
                {
                    break;
                }
            }
            return _list.ToArray();
        }

        #endregion 串口辅助函数

        #region ITransDataPrinter 成员

        /// <summary>
        /// 启动打印机
        /// </summary>
        public bool Start()
        {
            bool isStart = false;
            Int32 baudRate = 0;
            string portName = null;
            try
            {
                printHelper = new LPTPrinterHelper();
                printHelper.Model = GlobalStatic.LPTNumber;
                portName = GlobalStatic.TransPrinterIPOrCom;
                baudRate = GlobalStatic.TransBaurateOrPort;

                //创建端口
                if (string.IsNullOrWhiteSpace(portName))
                {
                    // A blank port name makes Start return false without opening a port or
                    // starting the reader.
                    isStart = false;
                }
                else
                {
                    serialPort = new SerialPort();
                    serialPort.BaudRate = baudRate;
                    serialPort.PortName = portName;
                    // If Open throws, serialPort already holds the unopened port; the catch logs
                    // and returns false, and Stop will still close that object.
                    serialPort.Open();

                    //指令读写
                    if (cancelTokenSource == null || cancelTokenSource.IsCancellationRequested)
                    {
                        // A Task whose token is already cancelled cannot be started, so a source
                        // cancelled by an earlier Stop is replaced before the task is created.
                        cancelTokenSource = new CancellationTokenSource();
                    }
                    // The lambda reads the serialPort and cancelTokenSource fields when the task
                    // runs, so it uses the values they hold at that moment.
                    serialPort_task = new Task(() => { ReadPrintState(serialPort, cancelTokenSource.Token); }, cancelTokenSource.Token);
                    serialPort_task.Start();
                    isStart = true;
                }
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal("并口打印机初始化异常：", ex);
                isStart = false;
            }
            return isStart;
        }

        /// <summary>
        /// 端口是否是打开的
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool IsOpen(SerialPort o)
        {
            string portName = null;
            int baud = 0;
            bool isSucess = false;
            try
            {
                if (o.IsOpen == false)
                {
                    // A closed port is reopened; if Open returns without opening it, a fresh
                    // SerialPort with the same name and baud rate is built and opened.
                    o.Open();
                    if (o.IsOpen == false)
                    {
                        portName = o.PortName;
                        baud = o.BaudRate;
                        o.Dispose();
                        o = new SerialPort();
                        o.PortName = portName;
                        o.BaudRate = baud;
                        o.Open();
                    }
                }
                // True is returned whenever no exception occurs; any failure while opening is
                // logged and gives false.
                isSucess = true;
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal("并口打印机尝试打开端口异常：", ex);
                isSucess = false;
            }
            return isSucess;
        }

        /// <summary>
        /// 读取并口缓存 读取打印机数据指令
        /// </summary>
        private void ReadPrintState(SerialPort o, CancellationToken cancelToken)
        {
            //下面代码 指令反馈数据
            byte[] buffer = null;
            while (true)
            {
                try
                {
                    // Cancellation is checked at the start of each pass. After Stop cancels,
                    // the loop may still finish a read in progress; the pause between polls
                    // ends as soon as cancellation is requested.
                    if (cancelToken.IsCancellationRequested)
                    {
                        o.Close();
                        o.Dispose();
                        break;
                    }
                    // The read below runs whatever this returns; if the port is still closed, the
                    // resulting exception is caught further down.
                    IsOpen(o);
                    buffer = SerialReadDatas(o);
                    bool isSucess = false;
                    if (buffer.Length > 0)
                    {
                        if (ReceiveByteEvent == null)
                        {
                            // With no handler attached the data counts as accepted and is printed
                            // as is.
                            isSucess = true;
                        }
                        else
                        {
                            ReceiveByteEvent(buffer, out isSucess);
                        }
                        if (isSucess)
                        {
                            // Accepted bytes go to the printer unchanged; a print failure is
                            // logged inside WriteByte and does not end the loop.
                            WriteByte(buffer, true);
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Waits one polling interval of 1000 ms between passes, including after a failed
                // pass; the wait returns early once the token is cancelled.
                cancelToken.WaitHandle.WaitOne(SizeOfReadBuffer);
            }
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        public bool WriteByte(byte[] bs, bool isCloseStream = true)
        {
            try
            {
                // Before Start or after Stop printHelper is null, so the call throws, is logged
                // and returns false.
                return printHelper.Print(bs);
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal("并口打印机向端口写入数据异常：", ex);
                return false;
            }
        }

        public bool WriteByte(string content, Encoding _encode)
        {
            // The text is converted with the given encoding and printed through the byte overload.
            byte[] bs = PrinterContent.GetByte(content, _encode);
            return WriteByte(bs, true);
        }

        /// <summary>
        /// 停止打印机
        /// </summary>
        public bool Stop()
        {
            int sleepTick = 0;
            bool isSucess = false;
            try
            {
                if (cancelTokenSource != null)
                {
                    //取消任务
                    cancelTokenSource.Cancel();
                    sleepTick = 0;
                    // sleepTick is checked before each 10 ms sleep and the loop quits once it
                    // exceeds 5, so the wait lasts about 60 ms at most; a pass still blocked in a
                    // read of up to 1000 ms outlasts it and leaves the result false.
                    while (true)
                    {
                        if (sleepTick > 5)
                        {
                            break;
                        }
                        sleepTick++;
                        if (serialPort_task == null)
                        {
                            isSucess = true;
                            break;
                        }
                        // A task that has ended, whichever way, counts as a successful stop here.
                        if (serialPort_task.IsCompleted)
                        {
                            isSucess = true;
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                }
                // The task reference is dropped whether or not the task finished.
                serialPort_task = null;
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal("并口打印机向端口关闭串口异常：", ex);
            }

            try
            {
                if (serialPort != null)
                {
                    // The port is closed even when the task has not finished and even if the block
                    // above threw.
                    serialPort.Close();
                    serialPort.Dispose();
                }
                // Clearing the helper makes WriteByte fail until Start creates a new one.
                printHelper = null;
            }
            catch
            {
            }
            // The result shows only whether the polling task ended in time, not whether closing
            // the port succeeded.
            return isSucess;
        }

        #endregion ITransDataPrinter 成员
    }
}
