/*
 * Bridges TCP clients to a network printer: Start binds a listener on ListenPort and, on
 * background threads, opens the outgoing printer connection and accepts clients, each served by
 * its own task. Bytes received from a client are offered to ReceiveByteEvent, then, unless the
 * handler declines, written to the printer, and the printer's reply is read back and sent to that
 * client. The printer connection lives in _tcpClient and _NetworkStream, opened on demand and torn
 * down after write failures. Static locks serialize writes and reads across every instance. Stop
 * sets IsClose and wakes the listener so the accept loop exits.
 */
using CommonHelper;
using GlobalParams;
using LogFileHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace RenteRa
{
    public partial class SocketTransferData : ITransDataPrinter
    {
        /// <summary>
        /// Static, so WriteByte calls from every instance share it and only one write-and-retry
        /// cycle runs on the printer connection at a time.
        /// </summary>
        private static object _lockSerilsat = new object();

        /// <summary>
        /// Held by SendData across a write and the read that follows, so one client's request and
        /// the printer's reply to it aren't interleaved with another client's exchange.
        /// </summary>
        private static object _lockWrite = new object();

        private static object _lockRead = new object();

        /// <summary>
        /// Listening socket created in Start; CloseExistServer closes it and sets it to null.
        /// </summary>
        private Socket _socketClient;

        /// <summary>
        /// Set by Stop and cleared by Start; the accept loop and every client loop check it to
        /// decide whether to exit.
        /// </summary>
        private bool IsClose;

        #region 服务端属性

        /// <summary>
        /// 客户端IP
        /// </summary>
        public string TargetIP { get; set; }


        /// <summary>
        /// 本机端口
        /// </summary>
        public int ListenPort { get; set; }

        /// <summary>
        /// 目标端口
        /// </summary>
        public int TargetPort { get; set; }

        /// <summary>
        /// 服务端构造函数
        /// </summary>
        public SocketTransferData()
        {
            // Printer endpoint and listen port are read once here; later changes to GlobalStatic
            // don't reach an existing instance unless these properties are set again.
            TargetPort = GlobalStatic.PrinterPort;
            TargetIP = GlobalStatic.PrinterIP;
            ListenPort =Convert.ToInt32( GlobalStatic.TransBaurateOrPort);
        }

        /// <summary>
        /// 开启服务端
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            IPEndPoint localEndPoint = null;
            ThreadStart CommandDataLoight = null;
            ThreadStart CommandData = null;
            try
            {

                // An invalid printer IP returns false before the listener is touched, so a
                // listener that is already running stays up.
                if (TargetIP.CheckIPValidate())
                {
                    // Releases the listener from any earlier Start so the port can be bound again.
                    CloseExistServer();
                    IsClose = false;

                    _socketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);//创建负责监听的套接字
                    // Binds on every local address; if the port is already in use, Bind throws,
                    // and the catch logs it and returns false.
                    localEndPoint = new IPEndPoint(IPAddress.Any, ListenPort);
                    //进行绑定
                    _socketClient.Bind(localEndPoint);

                    //开启监听队列
                    _socketClient.Listen(2000);

                    if (CommandData == null)
                    {
                        CommandData = new ThreadStart(ReconnectServer);
                    }
                    // Opens the printer connection in the background so Start doesn't block on
                    // Connect; WriteByte reconnects by itself if this hasn't finished or has
                    // failed.
                    new Thread(CommandData).Start();

                    //轻量级操作
                    if (CommandDataLoight == null)
                    {
                        CommandDataLoight = new ThreadStart(CommandServerOnline);
                    }
                    new Thread(CommandDataLoight).Start();

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("开启服务失败，请查看服务信息", ex);
                return false;
            }

        }


        /// <summary>
        /// 发送轻量级操作
        /// </summary>
        private void CommandServerOnline()
        {
            // The thread keeps to the listener it was started for, so one left over from before a Stop
            // can't close the listener of the next Start.
            Socket listener = _socketClient;
            try
            {
                while (true)
                {
                    LogFileHelper.LoggerManagerHelp.AddWarn("============开始监听命令==============");

                    // Blocks until a client connects; Stop's loopback connection also wakes it, so
                    // the IsClose check below can run.
                    Socket socketClient = listener.Accept();

                    //处理命令

                    if (IsClose)
                    {
                        socketClient.Close();
                        listener.Close();

                        return;
                    }
                    // Each client gets its own task, so a slow printer exchange doesn't hold up
                    // new accepts; the tasks still queue on _lockWrite in SendData.
                    var threadCommand = new Task(() =>
                    {
                        CommandReceiveDeal(socketClient);
                    });

                    threadCommand.Start();

                }
            }
            catch (SocketException ex)
            {
                // Closing the listener while Accept is blocked ends up here, which ends the
                // thread.
                LoggerManagerHelp.AddWarn("socket命令服务出错，请检查错误信息", ex);
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddWarn("socket命令服务出错，请检查错误信息", ex);
            }
        }

        /// <summary>
        /// 处理超级操作指定的命令
        /// </summary>
        private void CommandReceiveDeal(Socket _client)
        {
            //接受收发数据
            int _returnData = 0;
            while (true)
            {
                // _returnData counts consecutive SocketExceptions; the 31st in a row closes the
                // client, and any successful receive resets it to 0.
                if (_returnData > 30)
                {
                    try
                    {
                        _client.Close();
                    }
                    catch { }

                    return;
                }

                if (IsClose)
                {
                    try
                    {
                        _client.Close();
                    }
                    catch { }

                    return;
                }

                List<byte> _CommandDataSend = new List<byte>();

                // -1 leaves Receive waiting with no timeout until data arrives or the client goes
                // away.
                _client.ReceiveTimeout = -1;

                try
                {
                    var _data = new byte[1024];

                    // Takes at most 1024 bytes per receive; a longer request arrives over several
                    // iterations, and each part is forwarded separately.
                    var _length = _client.Receive(_data);

                    Console.WriteLine(_client.Connected);

                    if (_length > 0)
                    {

                        //为每次接受重复使用
                        byte[] _returnCommand = new byte[_length];

                        Array.Copy(_data, _returnCommand, _length);

                        List<byte> _returns = new List<byte>();

                        _returns.AddRange(_returnCommand);

                        bool isReturn = true;

                        if (ReceiveByteEvent != null)
                        {
                            // The handler gets the received bytes and may edit the list or set
                            // isReturn to false; whatever the list holds afterwards is what goes
                            // to the printer.
                            ReceiveByteEvent(_returns, _client, out isReturn);
                        }
                        Console.WriteLine("收到数据：" + Encoding.UTF8.GetString(_returns.ToArray()));

                        if (isReturn)
                        {
                            //收取数据后返回给打印编码
                            SendData(_returns.ToArray(), _client);
                        }

                        _returnData = 0;
                    }
                    else
                    {
                        // A zero-byte receive means the client shut down its side, so the
                        // connection is closed and the task ends.
                        try
                        {
                            _client.Close();
                        }
                        catch { }

                        return;
                    }

                }
                catch (System.Net.Sockets.SocketException)
                {
                    _returnData++;
                    if (_CommandDataSend.Count > 0)
                    {

                        byte[] _SendData = _CommandDataSend.ToArray();

                        SendData(_SendData, _client);

                    }
                }
                catch (Exception)
                {
                    // Any error other than a SocketException ends the task.
                    return;
                }

            }

        }

        /// <summary>
        /// 给指定的客户端发送命令
        /// </summary>
        /// <param name="bs">命令值</param>
        /// <param name="_client">指定的客户端</param>
        public void SendData(byte[] bs, Socket _client)
        {
            byte[] _receviceBytes = null;
            lock (_lockWrite)
            {
                try
                {

                    // Passing false keeps the current printer connection open, so ReadCommand can
                    // read the reply on the same stream.
                    WriteByte(bs, false);

                    _receviceBytes = ReadCommand();

                    if (_receviceBytes != null && _receviceBytes.Length > 0)
                    {

                        // An empty reply sends nothing to the client; this happens when the read
                        // timed out with no data or there was no stream.
                        _client.Send(_receviceBytes);
                    }
                }
                catch (Exception ex)
                {

                    LoggerManagerHelp.AddFatal("给客户端发送数据失败", ex);
                }

            }
        }
        #endregion

        #region 客户端属性

        private TcpClient _tcpClient { get; set; }

        private NetworkStream _NetworkStream { get; set; }

        /// <summary>
        /// 建立连接
        /// </summary>
        private void ConnectServer()
        {
            try
            {
                //关闭现有的服务
                if (_tcpClient != null)
                {
                    CloseClientServer();
                }
                IPEndPoint _ipEndpoint = null;

                // _tcpClient is assigned before Connect, so a failed connect leaves it non-null
                // while _NetworkStream stays null. WriteByte then fails on the null stream, closes
                // the connection and reconnects on its next attempt.
                _tcpClient = new TcpClient();
                _ipEndpoint = new IPEndPoint(IPAddress.Parse(TargetIP), TargetPort);

                _tcpClient.Connect(_ipEndpoint);
                _NetworkStream = _tcpClient.GetStream();
                //设置读写时间100毫秒超时 方便后面的一些操作
                _NetworkStream.ReadTimeout = 100;
                // Short timeouts make writes to an unresponsive printer fail fast, which sends
                // WriteByte on to its next attempt.
                _NetworkStream.WriteTimeout = 100;

            }
            catch
            {

            }
        }



        /// <summary>
        /// 给打印机发送数据
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="isCloseStream"></param>
        public bool WriteByte(byte[] bs, bool isCloseStream = true)
        {
            lock (_lockSerilsat)
            {
                int _Count = 0;

                bool returnB = false;

                // Up to five attempts: _Count runs from 1 to 5, and a successful write breaks out
                // early.
                while (_Count <= 4)
                {
                    _Count++;
                    if (isCloseStream)
                    {
                        // With isCloseStream true, every attempt, including the first, opens a
                        // fresh connection.
                        CloseClientServer();
                    }
                    if (_tcpClient == null)
                    {
                        try
                        {
                            ConnectServer();
                        }
                        catch
                        {
                            CloseClientServer();
                        }
                    }
                    try
                    {
                        _NetworkStream.Write(bs, 0, bs.Length);
                        _NetworkStream.Flush();
                        returnB = true;
                        break;
                    }
                    catch
                    {
                        // Drops the connection so the next attempt reconnects.
                        CloseClientServer();
                    }
                    if (returnB == false)
                    {
                        Thread.Sleep(1);
                    }
                }
                return returnB;

            }
        }

        /// <summary>
        /// 按指定编码给打印机发送字符串
        /// </summary>
        /// <param name="content"></param>
        /// <param name="_encode"></param>
        /// <returns></returns>
        public bool WriteByte(string content, Encoding _encode)
        {
            byte[] _bytes = PrinterContent.GetByte(content, _encode);
            // Always uses a fresh connection and reads no reply.
            return WriteByte(_bytes, true);
        }

        /// <summary>
        /// 关闭客户端
        /// </summary>
        private void CloseClientServer()
        {
            // Each part is released in its own try, so one failing close doesn't stop the rest;
            // both fields end up null, so the next write reconnects.
            try
            {
                if (_NetworkStream != null)
                {
                    _NetworkStream.Close();
                    _NetworkStream = null;
                }
            }
            catch
            { }

            try
            {
                if (_tcpClient != null)
                {

                    try
                    {
                        // Disposes the underlying socket before the TcpClient itself is closed.
                        _tcpClient.Client.Dispose();
                    }
                    catch
                    {

                    }


                    try
                    {
                        _tcpClient.Close();

                        //释放该Socket对象占用的所有资源。
                        _tcpClient = null;

                        _NetworkStream = null;
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Run on its own thread by Start: drops any old printer connection, then opens a new one.
        /// </summary>
        private void ReconnectServer()
        {

            CloseClientServer();

            ConnectServer();
        }




        /// <summary>
        /// 关闭现有的服务
        /// </summary>
        private void CloseExistServer()
        {
            try
            {
                if (_socketClient != null)
                {

                    try
                    {
                        _socketClient.Disconnect(true);
                    }
                    catch
                    {

                    }

                    // Close, Dispose and null, so a later Start creates and binds a new listener;
                    // earlier errors are ignored.
                    _socketClient.Close();
                    _socketClient.Dispose();
                    _socketClient = null;

                }
            }
            catch
            {

            }
        }

        #endregion

        #region 公共方法



        /// <summary>
        /// 读取字符串
        /// </summary>
        public event ReceiveByteHandle ReceiveByteEvent;

        /// <summary>
        /// 这样写是为了考虑 数据过多情况 每次1024个字节 循环读取直到超时
        /// </summary>
        /// <returns></returns>
        private byte[] ReadCommand()
        {
            lock (_lockRead)
            {
                int i = 0;
                byte[] ReadData = null;

                byte[] BufferData = null;

                List<byte> _readcommand = new List<byte>();
                try
                {

                    // Replaces the 100 ms read timeout set in ConnectServer, and it stays at 200
                    // ms for later reads on this stream.
                    _NetworkStream.ReadTimeout = 200;
                    // Reads 1024-byte chunks until the printer closes its side (Read returns 0) or
                    // a read times out, which throws and is swallowed. For example, a 1500-byte
                    // reply is read as 1024 and then 476 bytes, and the third read times out, so
                    // 1500 bytes are returned.
                    while ((i = _NetworkStream.Read(ReadData = new byte[1024], 0, ReadData.Length)) > 0)
                    {
                        BufferData = new byte[i];

                        Array.Copy(ReadData, BufferData, i);

                        _readcommand.AddRange(BufferData);

                    }

                }
                catch (Exception)
                {

                }
                // Returns whatever arrived; the array is empty if nothing did or the stream was
                // null.
                return _readcommand.ToArray();

            }
        }



        /// <summary>
        /// 停止服务
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            //改变状态
            IsClose = true;

            IPEndPoint _ipend = null;
            TcpClient _tcpClient = null;
            try
            {
                if (_socketClient != null)
                {

                    // Connecting to its own port on loopback wakes the blocked Accept; the accept
                    // loop sees IsClose, closes that socket and the listener, and exits.
                    _tcpClient = new TcpClient();
                    _ipend = new IPEndPoint(IPAddress.Parse("127.0.0.1"), ListenPort);
                    //可以非正常退出关闭停止服务
                    _tcpClient.Connect(_ipend);
                    _tcpClient.Close();


                }
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal("停止服务出错，请检查原因", ex);
            }

            // Releases the listener even if the wake-up connection failed.
            CloseExistServer();

            // Always reports success; failures are only logged.
            return true;
        }
        #endregion
    }
}
