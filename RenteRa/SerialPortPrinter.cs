/*
 * Drives a printer over a serial port: the caller hands in a configured SerialPort through Model,
 * then Open opens it and Print writes raw bytes, with text first turned into bytes by
 * PrinterContent.GetByte. Close disposes the port and clears the field, so Open and Print return
 * false until Model is set again. GetPrinterList only reads the machine's port names and does not
 * use the stored port.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using LogFileHelper;
using CommonHelper;

namespace RenteRa
{
    /// <summary>
    /// 操作串口打印机
    /// </summary>
    public class SerialPortPrinter : IPrinterHelper
    {
        private SerialPort serialPort;
        private object _Model;

        #region
        /// <summary>
        /// 打开串口打印机
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // With no port supplied through Model there is nothing to open, so this reports false
            // instead of throwing.
            if (serialPort == null)
            {
                return false;
            }
            if (serialPort.IsOpen)
            {
                return true;
            }
            serialPort.Open();
            return serialPort.IsOpen;
        }
        #endregion
        #region         IPrinterHelper 成员
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="data"></param>
        /// <param name="_Encode"></param>
        /// <returns></returns>
        public bool Print(string data, Encoding _Encode)
        {
            byte[] buffer = PrinterContent.GetByte(data, _Encode);
            return Print(buffer);
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Print(byte[] data)
        {
            try
            {
                // A missing port is logged as fatal and reported as false rather than thrown.
                if (serialPort != null)
                {
                    if (serialPort.IsOpen)
                    {
                        serialPort.Write(data, 0, data.Length);
                    }
                    else
                    {
                        // A closed port is replaced by a fresh SerialPort that copies only
                        // PortName and BaudRate; any other settings go back to SerialPort
                        // defaults, and Model still returns the earlier instance.
                        string portName = serialPort.PortName;
                        int baudRate = serialPort.BaudRate;
                        serialPort.Close();
                        serialPort = null;
                        serialPort = new SerialPort();
                        serialPort.PortName = portName;
                        serialPort.BaudRate = baudRate;
                        serialPort.Open();
                        serialPort.Write(data, 0, data.Length);
                    }
                }
                else
                {
                    LoggerManagerHelp.AddFatal("串口没有打开");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while reopening or writing is logged together with the bytes and
                // turned into a false result, so callers see no exception.
                LoggerManagerHelp.AddInfo("SerialPort Print", ex);
                LoggerManagerHelp.AddInfo("Data:" + data.ByteToString());
                return false;
            }
        }

        /// <summary>
        /// 获取的所有言打印机列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetPrinterList()
        {
            var ret = new List<string>();
            string[] list = SerialPort.GetPortNames();
            ret.AddRange(list);
            return ret;
        }
        /// <summary>
        /// 关闭打印机
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            if (serialPort != null)
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            // Cleared even when already null, so Close can be called repeatedly and always returns
            // true.
            serialPort = null;
            return true;
        }
        /// <summary>
        /// 打印机类型
        /// </summary>
        public object Model
        {
            get
            {
                return _Model;
            }
            set
            {
                // Only a SerialPort is accepted; any other value, null included, throws and leaves
                // the previous port in place.
                if (value is SerialPort)
                {
                    _Model = value;
                    serialPort = (SerialPort)value;
                }
                else
                {
                    throw new Exception("传入的类型不对应,人传的应该是串口类型");
                }
            }
        }
        #endregion
    }
}
