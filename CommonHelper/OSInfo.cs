/*
 * Collects descriptive data about the local Windows machine, mostly through WMI queries and also
 * through WinForms screen data, Environment and a performance counter, and returns it as formatted
 * strings, lists or flags. Every public method is static and independent: each builds its own
 * searcher or class, reads the properties it needs and keeps no state between calls, so they can
 * be called in any order. Most WMI methods catch all exceptions, log some of them through
 * LoggerManagerHelp and return what they had built by then. The hardware-serial readers and
 * MacSerialCheck share the same adapter-scanning logic, and MacSerialCheck compares Base64 of each
 * candidate MAC text with a caller-supplied value.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace CommonHelper
{
    /// <summary>
    /// 操作系统信息 
    /// </summary>
   public class OSInfo
    {
        #region  显示器
        /// <summary>
        /// 获取显示器数量
        /// </summary>
        /// <returns></returns>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public static int GetScreenCount()
        {
            return Screen.AllScreens.Count();
        }
       /// <summary>
       /// 获取显示器信息
       /// </summary>
       /// <returns></returns>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public static Dictionary<int, string> GetScreenInfo()
        {
            // Keys are positions in Screen.AllScreens, starting at 0, so with two monitors the
            // keys are 0 and 1 in the order the array reports them.
            Dictionary<int, string> dicInfo = new Dictionary<int, string>();
            Screen[] sc;
            sc = Screen.AllScreens;
            int i = 0;
            foreach (Screen s1 in sc)
            {
                int w = s1.Bounds.Width;
                int h = s1.Bounds.Height;
                // Example value for a 1920 by 1080 primary monitor: "分辨率:1920x1080,主点:True";
                // Bounds is the full screen area in pixels, not the working area.
                dicInfo.Add(i, string.Format("分辨率:{0}x{1},主点:{2}", w, h, s1.Primary));
                i++;
            }
            return dicInfo;
        }
        #endregion

        #region 操作系统信息
        /// <summary>
        /// 获取操作系统信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOsInfo()
        {
            string propertyName = null;
            string version = null;
            // The result starts empty, and each piece that is found is added with a leading dash,
            // so a full result has the form "-<Caption>-<OSArchitecture>". The two pieces appear
            // in whatever order the properties are enumerated.
            string osInfo = "";
            //操作系统
            try
            {
                // These flags persist across all returned objects, so only the first Caption and
                // the first OSArchitecture seen are ever added.
                bool isInfoFind = false;
                bool isOSFound = false;
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject share in searcher.Get())
                    {
                        foreach (PropertyData PC in share.Properties)
                        {
                            //操作系统：Caption，OSArchitecture，
                            propertyName = PC.Name;
                            // A null property becomes an empty string, so a found but empty
                            // property still adds a lone "-".
                            version = share[propertyName] == null ? "" : share[propertyName].ToString();

                            if (propertyName == "OSArchitecture")
                            {
                                if (!isInfoFind)
                                {
                                    osInfo += "-" + version;
                                    isInfoFind = true;
                                }
                            }
                            else if (propertyName == "Caption" && !isOSFound)
                            {
                                osInfo += "-" + version;
                                isOSFound = true;
                            }

                            if (isInfoFind && isOSFound)
                            {
                                // Exits only the property loop. Any further operating-system
                                // object then adds nothing, because both flags are already set.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The warning is tagged with a different method name than this one. On failure the
                // caller gets whatever pieces were added before the exception, possibly an empty
                // string.
                LogFileHelper.LoggerManagerHelp.AddWarn("[OSInfo.GetComputerInfo]", ex);
            }
            return osInfo;

        }
        /// <summary>
        /// 字符拼接
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOSInfoChar()
        {
            // Builds a single comma-separated "Key:Value" line. OSVersion and Version use their
            // own ToString output, and CurrentDirectory reflects the process working directory at
            // call time, which can change while the program runs.
            string osChar = string.Format("MachineName:{0},OSVersion:{1},SystemDirectory:{2},InstalledUICulture:{3},Version:{4},CurrentDirectory:{5},UserName:{6}",
             Environment.MachineName, Environment.OSVersion, Environment.SystemDirectory,
             System.Globalization.CultureInfo.InstalledUICulture.EnglishName,
             Environment.Version, Environment.CurrentDirectory,
             Environment.UserName);
            return osChar;
        }
        #endregion

        /// <summary>
        /// 获取进程的内存占用M
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetMemoryOccupy()
        {
            var item = System.Diagnostics.Process.GetCurrentProcess();
            //得出的值为M
            System.Diagnostics.PerformanceCounter pc = new System.Diagnostics.PerformanceCounter("Process", "Working Set", item.ProcessName);
            // The counter value is in bytes, and dividing twice by 1024 gives megabytes: 104857600
            // bytes gives 100.
            float value = pc.NextValue() / 1024 / 1024;
            return value;

        }

        #region 磁盘管理

        /// <summary>
        /// 查询分区信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<M_HardDiskPartition> GetDiskListInfo()
        {
            // Stays null when the query returns no objects or when creating the searcher or
            // running the query throws. A non-null list can still be empty if no disk is fixed.
            List<M_HardDiskPartition> dicDiskList = null;
            try
            {
                SelectQuery query = new SelectQuery("Win32_LogicalDisk");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection manageObjCollection = searcher.Get();
                // Reading Count enumerates this first result set. The loop below calls
                // searcher.Get() again, which runs the query a second time.
                if (manageObjCollection != null && manageObjCollection.Count > 0)
                {
                    dicDiskList = new List<M_HardDiskPartition>();
                    M_HardDiskPartition diskMo = null;

                    int diskType = 0;
                    foreach (ManagementObject manageObject in searcher.Get())
                    {
                        diskType = Convert.ToInt32(manageObject["DriveType"]);
                        // Compares the numeric WMI DriveType with the integer value of
                        // System.IO.DriveType.Fixed. Only partitions whose codes match are kept;
                        // other drive types are skipped.
                        if (diskType == Convert.ToInt32(DriveType.Fixed))
                        {
                            //获取硬盘信息
                            diskMo = new M_HardDiskPartition();
                            // Sizes are converted from bytes to GiB by dividing by 1024 three
                            // times: a Size of 536870912000 gives SumSpace 500.
                            diskMo.FreeSpace = Convert.ToDouble(manageObject["FreeSpace"]) / 1024 / 1024/1024;
                            diskMo.SumSpace = Convert.ToDouble(manageObject["Size"]) / 1024 / 1024/1024;
                            // Name is the drive designation string as WMI reports it. If reading
                            // it throws, the empty catch ends the scan and the list keeps only the
                            // earlier partitions.
                            diskMo.PartitionName = manageObject["Name"].ToString();
                            dicDiskList.Add(diskMo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return dicDiskList;
        }
        #endregion

        /// <summary>
        /// CPU系列
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCpuInfo()
        {
            string earlyinfo = null;
            // The result is the first ProcessorType value, followed by " 当前频率：" and the first
            // CurrentClockSpeed value. The order follows property enumeration, and a missing
            // property just leaves its part out.
            string cpuInfo = "";
            try
            {
                // Like GetOsInfo, these flags span all processor objects, so on a machine with
                // several processors only the first values found are used.
                bool isCpuType = false;
                bool isCpuPaf = false;
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor");
                ManagementObjectCollection managementObjectCollection = searcher.Get();
                foreach (ManagementObject manageObject in managementObjectCollection)
                {
                    foreach (PropertyData PC in manageObject.Properties)
                    {
                        earlyinfo = PC.Name;
                        string value = manageObject[earlyinfo] == null ? "" : manageObject[earlyinfo].ToString();

                        if (earlyinfo == "ProcessorType")
                        {
                            if (!isCpuType)
                            {
                                cpuInfo += value;
                                isCpuType = true;
                            }
                        }
                        else if (earlyinfo == "CurrentClockSpeed" && !isCpuPaf)
                        {
                            cpuInfo += " 当前频率：" + value;
                            isCpuPaf = true;
                        }

                        if (isCpuType && isCpuPaf)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return cpuInfo;
        }

        /// <summary>
        /// 获取内存信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMemoryInfo()
        {
            string earlyinfo = null;
            string memory = "";
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_ComputerSystem");
                ManagementObjectCollection managementObjectCollection = searcher.Get();
                foreach (ManagementObject manageObject in managementObjectCollection)
                {
                    foreach (PropertyData PC in manageObject.Properties)
                    {
                        earlyinfo = PC.Name;
                        string value = manageObject[earlyinfo] == null ? "" : manageObject[earlyinfo].ToString();
                        //内存
                        if (earlyinfo == "TotalPhysicalMemory")
                        {
                            // TotalPhysicalMemory is in bytes and is divided by 1024 three times
                            // to get GB. Example: 17179869184 gives 16, formatted "0.###" as "16",
                            // so memory becomes " 总内存:16GB". Up to three decimals are kept, and
                            // trailing zeros are dropped.
                            memory += " 总内存:" + (Exetension.ToDecimal(value) / 1024 / 1024 / 1024).ToString("0.###") + "GB";
                            // Stops scanning this object's properties once the total is added.
                            // With several computer-system objects, each would append another "
                            // 总内存:" segment.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("[OSInfo.GetMemoryInfo]", ex);
            }
            return memory;
        }

        /// <summary>
        /// 获取内存系列
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPreOSMemoryInfo()
        {
            string earlyinfo = null;
            string tempMemory = null;
            string[] memoryInfo;
            string memory = "";
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_ComputerSystem");
                ManagementObjectCollection managementObjectCollection = searcher.Get();
                foreach (ManagementObject manageObject in managementObjectCollection)
                {
                    foreach (PropertyData PC in manageObject.Properties)
                    {
                        earlyinfo = PC.Name;
                        // Unlike the other readers, this one keeps every property of every
                        // returned object, skipping only null or whitespace values.
                        tempMemory = manageObject[earlyinfo] == null ? "" : manageObject[earlyinfo].ToString();
                        if (string.IsNullOrWhiteSpace(tempMemory))
                        {
                            continue;
                        }
                        if (string.IsNullOrWhiteSpace(memory))
                        {
                            // The first non-blank property starts the string as "Name_Value".
                            memory = earlyinfo + "_" + tempMemory; //带名称返回
                        }
                        else
                        {
                            // Each later property is appended after the literal "总内存:", whatever
                            // the property is. With properties A=x and B=y the result is
                            // "A_x总内存:B_y".
                            memoryInfo = new string[] { memory, "总内存:", earlyinfo, "_", tempMemory };
                            memory = string.Concat(memoryInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag is the same one GetMemoryInfo uses, so log entries from the two
                // methods look alike.
                LogFileHelper.LoggerManagerHelp.AddWarn("[OSInfo.GetMemoryInfo]", ex);
            }
            return memory;
        }


        #region 硬件特征识别码
        /// <summary>
        /// 获取CPU序列号
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCpuSerial()
        {
            string retVal = "";
            try
            {
                ManagementClass mClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moCollection = mClass.GetInstances();

                foreach (ManagementObject moItem in moCollection)
                {

                    // Keeps the first ProcessorId that is not blank. Later processors are still
                    // enumerated but cannot replace it.
                    if (string.IsNullOrWhiteSpace(retVal))
                    {
                        // If ProcessorId is null, ToString throws. The exception is caught outside
                        // the loop, so scanning stops, a warning is logged, and "" or the value
                        // already found is returned.
                        retVal = moItem.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("[GetCpuSerial]", ex);
            }
            return retVal;
        }

        /// <summary>
        /// DiskSerial
        /// </summary>
        /// <returns>硬盘序列号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DiskSerial()
        {
            string retVal = "";
            try
            {
                ManagementClass mClass = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moCollection = mClass.GetInstances();

                foreach (ManagementObject moItem in moCollection)
                {
                    // Same pattern as GetCpuSerial: the first non-blank SerialNumber among disk
                    // drives wins. A null serial ends the scan through the outer catch.
                    if (string.IsNullOrWhiteSpace(retVal))
                    {
                        retVal = moItem.Properties["SerialNumber"].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("[DiskSerial]", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 获取第一个可用的网络卡Mac地址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MacSerial()
        {
            string retVal = "";
            try
            {
                ManagementClass mClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moCollection = mClass.GetInstances();
                foreach (ManagementObject moItem in moCollection)
                {
                    try
                    {
                        //如果开启IP协议
                        if (moItem.Properties["IPEnabled"].Value.ToString() == "True")
                        {
                            // retVal is overwritten for every IP-enabled adapter that is reached.
                            // An adapter with an empty MAC sets it to "" and the scan continues.
                            retVal = moItem.Properties["MacAddress"].Value.ToString();
                            if (!string.IsNullOrEmpty(retVal))
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        try
                        {
                            // This fallback reads IPEnabled again and accepts the MAC only from an
                            // adapter whose IPEnabled is not "True". If the property still cannot
                            // be read, the exception is logged and the loop moves on to the next
                            // adapter.
                            if (moItem.Properties["IPEnabled"].Value.ToString() != "True")
                            {
                                retVal = moItem.Properties["MacAddress"].Value.ToString();
                                if (!string.IsNullOrEmpty(retVal))
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFileHelper.LoggerManagerHelp.AddWarn("[MacSerial]", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("[MacSerial]", ex);
            }
            // Returns the last value assigned, or "" if no adapter qualified or the adapter
            // listing itself failed.
            return retVal;
        }


        /// <summary>
        /// 获取主板序列号
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MotherBoardSerial()
        {
            string retVal = "";
            try
            {
                ManagementClass mClass = new ManagementClass("Win32_BaseBoard");
                ManagementObjectCollection moCollection = mClass.GetInstances();

                foreach (ManagementObject moItem in moCollection)
                {
                    if (string.IsNullOrWhiteSpace(retVal))
                    {
                        retVal = moItem.Properties["SerialNumber"].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("[MotherBoardSerial]", ex);
            }
            return retVal;
        }

        #endregion

        #region 进程管理
        /// <summary>
        /// 获取进程信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<M_ProcessInfo> GetProcessInfo()
        {
            List<M_ProcessInfo> listProcess = new List<M_ProcessInfo>();
            // Selects only ProcessId and Name, excluding the idle pseudo-process by name, so the
            // helper returns both ids and names as one flat list of strings.
            string sql = $"SELECT ProcessId,name FROM Win32_process WHERE Name <> 'System Idle Process'";
            var processNamelist = GetWmiPropertyValues(sql);
            var fileInfolist = new List<System.IO.FileInfo>();
            foreach (var item in processNamelist)
            {
                // Each string becomes a FileInfo. For a bare name such as "notepad.exe", FullName
                // resolves against the current directory. Id strings such as "1234" have no
                // extension.
                fileInfolist.Add(new System.IO.FileInfo(item));
            }
            // Each live process from Process.GetProcesses() produces exactly one entry, whether or
            // not a matching WMI name was found.
            foreach (System.Diagnostics.Process itemProcess in System.Diagnostics.Process.GetProcesses())
            {
                try
                {
                    // Strips the extension from each WMI name so it can be compared with
                    // ProcessName, which has none. "notepad.exe" has length 11 and extension
                    // ".exe" of length 4, so the first 7 characters, "notepad", are compared. The
                    // comparison is ordinal and case-sensitive.
                    var fileinfos = fileInfolist.Where(x => x.Name.Substring(0, x.Name.Length - x.Extension.Length) == itemProcess.ProcessName).ToList();
                    if (fileinfos.Count > 0)
                    {
                        // When several processes share a name, every one of them gets the FullName
                        // of the first matching FileInfo.
                        var temp = fileinfos[0].FullName;
                        listProcess.Add(new M_ProcessInfo { ProcessName = itemProcess.ProcessName, FileName = temp });
                    }
                    else
                    {
                        listProcess.Add(new M_ProcessInfo { ProcessName = itemProcess.ProcessName, FileName = "" });
                    }
                    // Disposal happens only when the entry was added without an exception. An
                    // exception goes to the catch, which logs it and moves on to the next process.
                    itemProcess.Dispose();
                }
                catch (Exception ex)
                {
                    LogFileHelper.LoggerManagerHelp.AddWarn($"[GetProcessInfo-customer]", ex);
                }
            }
            // Exceptions from the WMI query in GetWmiPropertyValues are not caught here and
            // propagate to the caller.
            return listProcess;
        }

        #region
        /// <summary>
        /// 执行WMI查询，返回所有非空属性值
        /// </summary>
        /// <param name="sqlExpression"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<string> GetWmiPropertyValues(object sqlExpression)
        {
            // Flattens results: for every object, each non-null property value is added as a
            // string, in enumeration order. Object boundaries are not kept in the list.
            List<string> processList = new List<string>();
            // The argument is typed as object but cast to string, so a non-string argument throws
            // InvalidCastException. A query error surfaces when Get() is enumerated.
            ManagementObjectSearcher query3 = new ManagementObjectSearcher((string)sqlExpression);
            foreach (ManagementObject process in query3.Get())
            {
                var props = process.Properties.GetEnumerator();
                while (props.MoveNext())
                {
                    PropertyData pc = props.Current;
                    if (pc.Value != null)
                    {
                        processList.Add(pc.Value.ToString());
                    }
                }
            }
            return processList;
        }
        #endregion

        #endregion

        #region 硬件特征识别匹配
        /// <summary>
        /// 校验本机网卡Mac地址是否与给定的Base64值匹配
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool MacSerialCheck(string base64Mac)
        {
            string retVal = "";
            try
            {
                ManagementClass mClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moCollection = mClass.GetInstances();

                foreach (ManagementObject moItem in moCollection)
                {
                    try
                    {
                        //如果开启IP协议
                        if (moItem.Properties["IPEnabled"].Value.ToString() == "True")
                        {
                            retVal = moItem.Properties["MacAddress"].Value.ToString();
                            if (!string.IsNullOrEmpty(retVal))
                            {
                                // The candidate is matched by encoding the MAC text, for example
                                // in the form "00:11:22:33:44:55", as UTF-8, then as Base64, and
                                // comparing the result exactly with base64Mac. The caller must
                                // encode the same text form and case.
                                if (base64Mac == Convert.ToBase64String(Encoding.UTF8.GetBytes(retVal)))
                                {
                                    // Returns on the first adapter that matches, so adapters later
                                    // in the enumeration are not examined.
                                    return true;
                                }
                            }
                        }
                    }
                    catch
                    {
                        try
                        {
                            // Mirrors the fallback in MacSerial: after a read failure, only an
                            // adapter whose IPEnabled is readable and not "True" is tried.
                            if (moItem.Properties["IPEnabled"].Value.ToString() != "True")
                            {
                                retVal = moItem.Properties["MacAddress"].Value.ToString();
                                if (!string.IsNullOrEmpty(retVal))
                                {
                                    if (base64Mac == Convert.ToBase64String(Encoding.UTF8.GetBytes(retVal)))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFileHelper.LoggerManagerHelp.AddWarn("[MacSerialCheck]", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("[MacSerialCheck]", ex);
            }
            // False covers no match, no adapters, and a failure to list adapters at all. A caller
            // cannot tell these cases apart from the return value.
            return false;
        }
        #endregion
    }
}
