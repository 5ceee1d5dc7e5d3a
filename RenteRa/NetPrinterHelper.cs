/*
 * Sends print jobs to a network printer over one TCP socket that is created lazily and reused. The
 * Model setter must supply an M_NetPrinter first, because connecting reads its IP and RemotePort;
 * without it, Open and the print methods return false. Text goes through PrinterContent.GetByte.
 * Print(byte[]) reconnects once when PrintNew fails. Close drops the socket so the next call
 * reconnects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace RenteRa
{
    public class NetPrinterHelper  : IPrinterHelper
    {
        Socket Client_socket;
        M_NetPrinter _cWelbenoNetPrinter = null;
        private object _Model = null;

        public bool Open()
        {
            if (_cWelbenoNetPrinter == null)
            {
                return false;
            }
            // Connection errors from _finishClientSocket propagate out of Open instead of becoming
            // false.
            return this._finishClientSocket().Connected;
        }

        private Socket _finishClientSocket()
        {
            // An existing socket is reused without checking that it is still connected.
            if (Client_socket == null && _cWelbenoNetPrinter != null)
            {
                Client_socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                try
                {
                    this.Client_socket.Connect(IPAddress.Parse(_cWelbenoNetPrinter.IP), _cWelbenoNetPrinter.RemotePort);
                }
                catch
                {
                    // Clearing the field before rethrowing lets the next call attempt a fresh
                    // connection instead of reusing a half-made socket.
                    Client_socket.Close();
                    Client_socket = null;
                    throw;
                }
            }
            return Client_socket;

        }

        public List<string> GetPrinterList()
        {
            return new List<string>();
        }

        public bool Print(string data, Encoding _Encode)
        {
            var bytes = PrinterContent.GetByte(data, _Encode);
            return Print(bytes);

        }

        /// <summary>
        /// Tries one send; on failure drops the socket, reconnects and sends once more. The result
        /// of the second send is returned when a retry was needed.
        /// </summary>
        public bool Print(byte[] data)
        {
            try
            {
                var isSucess = PrintNew(data);
                if (isSucess == false)
                {
                    // The old socket is discarded, since PrintNew would otherwise send on it
                    // again.
                    if (Client_socket != null)
                    {
                        Client_socket.Close();
                        Client_socket.Dispose();
                    }
                    Client_socket = null;
                    // A reconnect that throws lands in the outer catch and yields false.
                    Client_socket = _finishClientSocket();
                    isSucess = PrintNew(data);
                }
                return isSucess;
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddFatal("打印失败",ex);
                return false;
            }
        }

        public bool PrintNew(byte[] data)
        {
            try
            {
                var clientSocket = this.Client_socket;
                if (clientSocket == null)
                {
                    clientSocket = _finishClientSocket();
                }
                if (clientSocket == null)
                {
                    return false;
                }
                clientSocket.Send(data);
                // Success means only that Send did not throw.
                return true;
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddFatal("打印失败", ex);
                // Turning every error into false is what lets Print(byte[]) decide to retry.
                return false;
            }

        }

        public bool Close()
        {
            try
            {
                if (Client_socket != null)
                {
                    Client_socket.Disconnect(true);
                    Client_socket.Close();
                    Client_socket.Dispose();
                    Client_socket = null;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public object Model
        {
            get
            {
                return _Model;
            }
            set
            {
                // A null value also fails this test and throws, so the model cannot be cleared; a
                // rejected value leaves the previous model in place.
                if (value is M_NetPrinter)
                {
                    this._Model = value;
                }
                else
                {
                    throw new Exception("模型类型必须为HuluNetPrinter");
                }
                // An open socket is kept when the model changes; the new address applies only
                // after Close or a failed send drops the current socket.
                _cWelbenoNetPrinter = (M_NetPrinter)value;
            }
        }
    }
}
