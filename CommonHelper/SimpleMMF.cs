/*
 * Shares two process IDs and a force-close flag between processes through three named
 * memory-mapped files. The constructor creates each 1 GiB map by name, or opens it if it already
 * exists, so every process that builds this class attaches to the same maps. Each Write method
 * turns its value into a string and stores it through WritePID. Read pulls all three back through
 * ReadPID and parses them into the returned MMF_SHAREDATA.
 */
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Security;

namespace CommonHelper
{
    public class SimpleMMF
    {
        #region  private member

        private const string MMF_SHARED_FILE = @"MMF_CMRAMHelper_sharefile9453G0Z8SrDHErXnEl8vzOLGv9UP1VBoUnQ4";

        /// <summary>
        /// 1 * 1024 * 1024 * 1024 is 1,073,741,824 bytes; the int product fits below int.MaxValue
        /// before it widens to long.
        /// </summary>
        private long mmfSize = 1 * 1024 * 1024 * 1024;

        /// <summary>
        /// Static, so all instances in this process share one lock for their view reads and writes.
        /// </summary>
        private static readonly object lockObj = new object();

        private MMF_SHAREDATA Sdata;

        private MemoryMappedFile mmfWelbenoChajianPID;

        private MemoryMappedFile mmfUpdatePID;

        private MemoryMappedFile mmfForceClose;

        #endregion

        /*
   * 构造函数
   */
        public SimpleMMF()
        {
            mmfWelbenoChajianPID = MemoryMappedFile.CreateOrOpen(MMF_SHARED_FILE + "WelbenoChajianPID", mmfSize, MemoryMappedFileAccess.ReadWrite);
            mmfUpdatePID = MemoryMappedFile.CreateOrOpen(MMF_SHARED_FILE + "UpdatePID", mmfSize, MemoryMappedFileAccess.ReadWrite);
            mmfForceClose = MemoryMappedFile.CreateOrOpen(MMF_SHARED_FILE + "ForceClose", mmfSize, MemoryMappedFileAccess.ReadWrite);

            Sdata = new MMF_SHAREDATA();

        }


        /*
         * 写入PID
         */
        public void WriteWelbenoChajianPID(int pid)
        {
            WritePID(mmfWelbenoChajianPID, pid.ToString());
        }

        public void WriteUpdatePID(int pid)
        {
            WritePID(mmfUpdatePID, pid.ToString());
        }

        public void WriteForceCloseStatus(bool ForceClose)
        {
            WritePID(mmfForceClose, ForceClose ?  "1" : "0");
        }

        /*
        * 写入PID到映射对象里
        */
        private void WritePID(MemoryMappedFile Mmf, string PID)
        {
            const long position = 0;

            lock (lockObj)
            {
                using (MemoryMappedViewAccessor accessor = Mmf.CreateViewAccessor(position, mmfSize))
                {
                    // Layout: an Int32 character count at offset 0, then the UTF-16 chars from
                    // offset 4; for example "4321" stores 4, then 8 bytes at offsets 4 to 11.
                    accessor.Write(position, PID.Length);
                    accessor.WriteArray(position + 4, PID.ToArray(), 0, PID.Length);
                }
            }
        }



        /*
         * 读PID
         */
        public MMF_SHAREDATA Read()
        {
            Sdata.WelbenoChajianPID = ConvertStringToInt(ReadPID(mmfWelbenoChajianPID));
            Sdata.UpdatePID = ConvertStringToInt(ReadPID(mmfUpdatePID));
            // Only the exact string "1" reads as true; an empty string or any other value gives
            // false.
            Sdata.IsForceClose = (ReadPID(mmfForceClose) == "1") ;
            return Sdata;
        }


        /*
         * 从映射对象读PID
         */
        private string ReadPID(MemoryMappedFile Mmf)
        {
            char[] readBuffer;

            lock (lockObj)
            {
                using (MemoryMappedViewAccessor accessor = Mmf.CreateViewAccessor(0, mmfSize))
                {
                    int length = accessor.ReadInt32(0);
                    // Rejects a count that is negative or would read past the view's capacity; the
                    // empty result then parses to PID 0.
                    if (length < 0 || length > (accessor.Capacity - 4) / sizeof(char))
                    {
                        return string.Empty;
                    }
                    readBuffer = new char[length];
                    accessor.ReadArray(4, readBuffer, 0, length);

                    return new string(readBuffer);
                }

            }
        }


        /*
         * 销毁内存映射文件
         */
        private void DestroyMMF()
        {
            // Each Dispose has its own try, so a failure on one map does not stop the others from
            // being disposed.
            try
            {
                mmfWelbenoChajianPID.Dispose();
            }
            catch { }

            try
            {
                mmfUpdatePID.Dispose();
            }
            catch { }

            try
            {
                mmfForceClose.Dispose();
            }
            catch { }

        }




        /*
         * 字符串转整形
         */
        private int ConvertStringToInt(string intString)
        {
            int convertValue = 0;

            // Empty or non-numeric text, such as a rejected read, yields 0.
            if (int.TryParse(intString, out convertValue) == false)
            {
                convertValue = 0;
            }

            return convertValue;
        }


    }
}
