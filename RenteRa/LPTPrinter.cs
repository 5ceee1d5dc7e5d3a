/*
 * Writes bytes directly to a port or device path, such as a parallel port name, through kernel32
 * file calls. The handle is held as an int, with -1 meaning no handle. p_status records whether
 * Open succeeded, so Open does nothing when the port is already open and Close releases only an
 * open handle. SendCommand opens the port, writes the whole buffer in one WriteFile call and
 * closes it, and getStatus probes the port the same way without writing.
 */
using System.Runtime.InteropServices;

namespace RenteRa
{
    public class LPTPrinter
    {
        /// <summary>
        /// Value CreateFile returns on failure (INVALID_HANDLE_VALUE), also used here as the marker
        /// for no handle.
        /// </summary>
        public const int Const_InvalidHandle = -1;
        
        private int m_hPort;
        private bool p_status;
        private string prt_add = "";

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(int hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int CreateFile(
          string lpFileName,            //文件或者设备名称
          uint dwDesiredAccess,         //对设备的存取方式. 发送数据到端口的话必须为GENERIC_WRITE(WRITE)
          int dwShareMode,              //共享模式
          int lpSecurityAttributes,    //SD结构的指针
          int dwCreationDisposition,   // 如何创建
          int dwFlagsAndAttributes,    //文件属性
          int hTemplateFile            //用于复制文件的句柄
          );
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool WriteFile(
           //文件句柄
           int hFile,
           //输出缓冲区
           byte[] lpBuffer,
           //输出缓冲区大小
           int nNumberOfBytesToWrite,
           //输入缓冲区的字节长度的指针
           ref int lpNumberOfBytesWritten,
           
           int lpOverlapped
        );



        public LPTPrinter(string name)
        {
            // The port is not opened here; Open does that when it is needed.
            m_hPort = (int)Const_InvalidHandle;
            prt_add = name;
        }

/// <summary>
/// 关闭打印机端口
/// </summary>
/// <returns></returns>
        public bool Close()
        {
            // The p_status check keeps a second Close from closing the same handle again.
            if (p_status)
            {
                p_status = false;
                CloseHandle(m_hPort);
                m_hPort = (int)Const_InvalidHandle;
            }
            return true;
        }

        public bool getStatus()
        {
            // The port counts as available when it can be opened for writing, and it is closed at
            // once so the probe holds no handle.
            if (!Open())
            {
                return false;
            }
            Close();
            return true;
        }

/// <summary>
/// 打开端口
/// </summary>
/// <returns></returns>
        public bool Open()
        {
            if (true == p_status)
            {
                return true;
            }
            // Requests write access only (1 << 30 is GENERIC_WRITE) with share mode 0, so no other
            // handle can use the port while it is open, and disposition 3, OPEN_EXISTING, so a
            // missing device fails instead of creating a file.
            m_hPort = CreateFile(prt_add,// LPT1
      1 << 30, //GENERIC_WRITE ,0x40000000
      0,                         
      0,               
      3,                  
      0,                   
      0);
            p_status = (int)Const_InvalidHandle != m_hPort;
            return p_status;
        }

/// <summary>
/// 发送命令
/// </summary>
/// <param name="cmd"></param>
/// <returns></returns>
        public bool SendCommand(byte[] cmd)
        {
            int m = 0;
            bool iResult = false;
            // The result of Open is not used directly; the handle check below covers its failure.
            Open();
            if ((int)Const_InvalidHandle == m_hPort)
            {
                return false;
            }
            if (cmd == null)
            {
                return false;
            }
            if (cmd.Length == 0)
                return false;
            m = 0;
            // m receives the count of bytes written but is not read afterwards; the result is only
            // WriteFile's success flag, with no overlapped I/O since the last argument is 0.
            iResult = WriteFile(m_hPort, cmd, cmd.Length, ref m, 0);
            Close();
            return iResult;
        }
    }
}
