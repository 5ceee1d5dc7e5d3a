/*
 * Wraps the native vspdctl.dll library and the registry to manage virtual serial port pairs. It
 * checks whether the bus driver is installed by scanning uninstall entries, and it runs an
 * installer on a background task, reporting through InstallVSPDEvent. CreatePair calls the native
 * export and then records the pair under a registry path built from the static version;
 * GetVirtualPort lists those records. QueryBus sends a small request block to the native export,
 * enlarges the reply buffer until it fits, and copies fields out at the marshalled offsets of the
 * managed types. The Set methods pass the port name as a StringBuilder and, where needed, an
 * unmanaged block filled in beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Management;
using System.Threading;
using LogFileHelper;
using Microsoft.Win32;
using System.Threading.Tasks;

namespace CommonHelper
{
    /// <summary>
    /// Holds no per-instance state except the two event delegate fields; the registry path segment
    /// comes from the static version and is shared by all instances.
    /// </summary>
    public class VSPDHelper
    {


        /// <summary>
        /// Inserted as the {0} segment of the Ports registry paths in GetVirtualPort and
        /// RegisterPair; with "7.2" a pair COM1/COM2 is recorded under
        /// ...\Ports\7.2\vspd\COM1\COM2. Being public, static and writable, changing it redirects
        /// every instance at once.
        /// </summary>
        public static string version = "7.2";
        public  VSPDHelper()
        {
        }

        /// <summary>
        /// 是否安装虚拟端口
        /// </summary>
        public  bool InstalledVSPD
        {
            get
            {
                try
                {
                    // isRead is a local that is dropped here; only the match result is returned,
                    // and any exception from the scan is reported as not installed.
                    bool isRead = false;
                    return installVSPD("SYSTEM\\CurrentControlSet\\services\\vspdbus\\", "Microsoft\\Windows\\CurrentVersion\\Uninstall\\", ref isRead);
                }
                catch
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Searches the uninstall key first in the process's default registry view and then, on a
        /// 64-bit OS only, in the explicit 64-bit view. This lets a 32-bit process also see entries
        /// that WOW64 redirection hides. It returns true at the first view with a match; key1, key2
        /// and isRead pass straight through to findInstalled.
        /// </summary>
        private bool installVSPD(string key1, string key2, ref bool isRead)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("Microsoft\\Windows\\CurrentVersion\\Uninstall\\");
            if (findInstalled(rk, key1, key2, ref isRead))
            {
                return true;
            }
            rk.Close();

            // A 32-bit OS has no separate 64-bit view, so the first search was the only one
            // needed.
            if (!Environment.Is64BitOperatingSystem)
            {
                return false;
            }
            // OpenBaseKey with Registry64 bypasses WOW64 redirection, so this search covers the
            // native 64-bit uninstall entries.
            RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            rk = baseKey.OpenSubKey("Microsoft\\Windows\\CurrentVersion\\Uninstall\\");
            if (findInstalled(rk, key1, key2, ref isRead))
            {
                return true;
            }
            baseKey.Close();
            rk.Close();
            return false;
        }

        /// <summary>
        /// Walks the subkeys of rk in order and stops at the first whose DisplayName contains key1,
        /// with both sides lowercased. If that name also contains key2, it sets isRead. Otherwise
        /// it launches the entry's UninstallString. In both cases the match counts as found and
        /// true is returned. Entries without a DisplayName are skipped, and false means no entry
        /// matched.
        /// </summary>
        private static bool findInstalled(RegistryKey rk, string key1, string key2, ref bool isRead)
        {
            string[] arrSubKeyNames = rk.GetSubKeyNames();
            for (int i = 0; i < arrSubKeyNames.Length; i++)
            {
                RegistryKey sk = rk.OpenSubKey(arrSubKeyNames[i]);
                object objvspd = sk.GetValue("DisplayName");
                if (objvspd != null)
                {
                    if (objvspd.ToString().ToLower().Contains(key1.ToLower()))
                    {
                        if (objvspd.ToString().ToLower().Contains(key2.ToLower()))
                        {
                            isRead = true;
                        }
                        else
                        {
                            object objUninstall = sk.GetValue("UninstallString");
                            if (objUninstall != null)
                            {
                                // The uninstaller is started but not awaited, so findInstalled
                                // returns true while that process may still be running.
                                Process p = new Process();
                                p.StartInfo.FileName = objUninstall.ToString();
                                p.Start();
                            }
                        }
                        sk.Close();
                        return true;
                    }
                    sk.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns at once; the whole install runs on a thread-pool task and reports only through
        /// InstallVSPDEvent, which therefore fires on a worker thread. If the registry scan already
        /// finds a match, it raises true without running exePath. Otherwise it runs exePath and
        /// waits for it to exit, then polls for nssm processes. The first poll that finds and kills
        /// them raises true; if none ever appear, it rescans the registry and raises that result.
        /// </summary>
        public void InstallVSPD(string exePath)
        {
            // This catch covers starting the task; the body of the lambda runs after StartNew has
            // returned.
            try
            {
                Task.Factory.StartNew(() =>
                {
                    bool isRead = false;
                    bool result = installVSPD("SYSTEM\\CurrentControlSet\\services\\vspdbus\\", "Microsoft\\Windows\\CurrentVersion\\Uninstall\\", ref isRead);
                    if (result)
                    {
                        if (installVSPDEvent != null)
                        {
                            installVSPDEvent(this, true);
                        }
                        return;
                    }
                    Process p = new Process();
                    p.StartInfo.FileName = exePath;
                    p.StartInfo.Arguments = "";
                    p.StartInfo.UseShellExecute = false;
                    p.Start();
                    // Blocks the task thread until the installer exits; the nssm polling starts
                    // only afterwards.
                    p.WaitForExit();
                    int i = 0;
                    // i runs from 0 to 2500 inclusive, which is 2501 polls with a 300 ms sleep
                    // each, about 750 s. This does not count the 1 s pauses inside kill粗暴 when
                    // processes are found.
                    while (i <= 2500)
                    {
                        if (kill粗暴())
                        {
                            if (installVSPDEvent != null)
                            {
                                installVSPDEvent(this, true);
                            }
                            return;
                        }
                        Thread.Sleep(300);
                        i++;
                    }
                    result = installVSPD("SYSTEM\\CurrentControlSet\\services\\vspdbus\\", "Microsoft\\Windows\\CurrentVersion\\Uninstall\\", ref isRead);
                    if (installVSPDEvent != null)
                    {
                        installVSPDEvent(this, result);
                    }
                });
            }
            catch (Exception e)
            {
                LoggerManagerHelp.AddError("InstallVSPD", e);
                if (installVSPDEvent != null)
                {
                    installVSPDEvent(this, false);
                }
            }
        }

        /// <summary>
        /// Returns true once at least one process named nssm was found and each one was killed,
        /// each kill preceded by a 1 s pause. It returns false when there are none, or when listing
        /// or killing throws; in that case the error is logged and processes killed before the
        /// throw stay killed.
        /// </summary>
        bool kill粗暴()
        {
            try
            {
                Process[] processes = Process.GetProcessesByName("nssm");
                if (processes != null && processes.Length > 0)
                {
                    for (int i = 0; i < processes.Length; i++)
                    {
                        System.Threading.Thread.Sleep(1000);
                        processes[i].Kill();
                        processes[i].Dispose();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddError("VSPDHelper Error1", ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// result is true when the driver was already found, an nssm process was killed after the
        /// installer ran, or the final registry scan matched.
        /// </summary>
        public delegate void InstallVSPDHandle(object sender, bool result);
        private InstallVSPDHandle installVSPDEvent;
        /// <summary>
        /// Custom accessors use a compare-exchange loop. Each pass combines value into the delegate
        /// last read and stores the result only if the field still holds that same delegate. If
        /// another thread changed the field in between, the loop retries with the newer delegate,
        /// so concurrent subscriptions are not lost.
        /// </summary>
        public event InstallVSPDHandle InstallVSPDEvent
        {
            add
            {
                InstallVSPDHandle handler1;
                InstallVSPDHandle handler2 = installVSPDEvent;
                do
                {
                    handler1 = handler2;
                    InstallVSPDHandle handler3 = (InstallVSPDHandle)Delegate.Combine(handler1, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<InstallVSPDHandle>(ref installVSPDEvent, handler3, handler1);
                }
                while (handler2 != handler1);
            }
            // Same retry loop with Delegate.Remove; removing a handler that was never added yields
            // the same delegate, so the exchange succeeds on the first pass and nothing changes.
            remove
            {
                InstallVSPDHandle handler1;
                InstallVSPDHandle handler2 = installVSPDEvent;
                do
                {
                    handler1 = handler2;
                    InstallVSPDHandle handler3 = (InstallVSPDHandle)Delegate.Remove(handler1, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<InstallVSPDHandle>(ref installVSPDEvent, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Handlers receive the outcome plus the two port names given to CreatePair, or empty
        /// strings when an exception occurred.
        /// </summary>
        public delegate void CreatePairHnadle(object sender, bool result, string Port1, string Port2);
        private CreatePairHnadle createPairEvent;
        /// <summary>
        /// Same lock-free add/remove pattern as InstallVSPDEvent, applied to createPairEvent.
        /// </summary>
        public event CreatePairHnadle CreatePairEvent
        {
            add
            {
                CreatePairHnadle handler1;
                CreatePairHnadle handler2 = createPairEvent;
                do
                {
                    handler1 = handler2;
                    CreatePairHnadle handler3 = (CreatePairHnadle)Delegate.Combine(handler1, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<CreatePairHnadle>(ref createPairEvent, handler3, handler1);
                }
                while (handler2 != handler1);
            }
            remove
            {
                CreatePairHnadle handler1;
                CreatePairHnadle handler2 = createPairEvent;
                do
                {
                    handler1 = handler2;
                    CreatePairHnadle handler3 = (CreatePairHnadle)Delegate.Remove(handler1, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<CreatePairHnadle>(ref createPairEvent, handler3, handler1);
                }
                while (handler2 != handler1);
            }
        }

        /// <summary>
        /// Returns at once; the pair is created on a thread-pool task and the outcome arrives
        /// through CreatePairEvent on that thread. The registry record is written only after the
        /// native export reports success, so result is true only when both steps succeeded. The 500
        /// ms pause comes before the event whether the result is true or false.
        /// </summary>
        public void CreatePair(string Port1, string Port2)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The StringBuilders are passed to an AsAny parameter and marshalled with the
                    // import's ANSI character set.
                    StringBuilder p1 = new StringBuilder(Port1);
                    StringBuilder p2 = new StringBuilder(Port2);
                    bool result = false;
                    result = NativeCreatePair(p1, p2);
                    if (result)
                    {
                        result = RegisterPair(Port1, Port2);
                    }
                    System.Threading.Thread.Sleep(500);
                    if (createPairEvent != null)
                    {
                        createPairEvent(this, result, Port1, Port2);
                    }
                }
                catch (Exception e)
                {
                    // After an exception, handlers get false with empty port names, and the error
                    // is logged only after they have run.
                    if (createPairEvent != null)
                    {
                        createPairEvent(this, false, "", "");
                    }
                    LoggerManagerHelp.AddError("虚拟端口错误：", e);
                }
            });
        }

        /// <summary>
        /// 虚拟端口已配置列表
        /// </summary>
        public List<string> GetVirtualPort
        {
            // Lists the immediate subkeys of ...\vspd for the current version; RegisterPair names
            // these after the first port of each pair, so pairs COM1/COM2 and COM3/COM4 give COM1
            // and COM3. The key is opened writable. If it is absent, OpenSubKey returns null and
            // the next call throws; that exception, or one from missing write rights, is swallowed
            // and leaves an empty list.
            get
            {
                List<string> list = new List<string>();
                RegistryKey rk = null;
                try
                {
                    rk = Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\services\vspdbus\Enum\Root\Ports\{0}\vspd", version), true);
                    string[] subKéys = rk.GetSubKeyNames();
                    if (subKéys.Length > 0)
                    {
                        list.AddRange(subKéys);
                    }
                    rk.Close();
                }
                catch
                {
                }
                return list;
            }
        }

        /// <summary>
        /// Opens the key ...\vspd\{Port1}\{Port2}, creating it when missing, and stores both names
        /// as the values Port1 and Port2. The pair is thus recorded both in the path and in the
        /// values. Returns true only when every step ran; on failure it closes the key if one was
        /// opened and logs under "CreatePair".
        /// </summary>
        private static bool RegisterPair(object Port1, object Port2)
        {
            bool bRet = false; RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\services\vspdbus\Enum\Root\Ports\{0}\vspd\{1}\{2}", version, Port1, Port2), true);
                if (rk == null)
                {
                    rk = Registry.LocalMachine.CreateSubKey(string.Format(@"SYSTEM\CurrentControlSet\services\vspdbus\Enum\Root\Ports\{0}\vspd\{1}\{2}", version, Port1, Port2));
                }
                rk.SetValue("Port1", Port1);
                rk.SetValue("Port2", Port2);
                rk.Close();
                bRet = true;
            }
            catch (Exception e)
            {
                if (rk != null)
                {
                    rk.Close();
                }
                LoggerManagerHelp.AddError("CreatePair", e);
            }
            return bRet;
        }

        /// <summary>
        /// 删除所有虚拟对
        /// </summary>
        /// <returns></returns>
        public bool DeleteAll()
        {
            // Passes straight to the native export; registry records written by RegisterPair are
            // not touched here.
            return NativeDeleteAll();
        }


        /// <summary>
        /// 删除单个虚拟对
        /// </summary>
        /// <param name="Port"></param>
        /// <returns></returns>
        public bool DeletePair(string Port)
        {
            StringBuilder text = new StringBuilder(Port);
            // The native result is returned only after a fixed 500 ms pause, whether it succeeded
            // or not; the pair's registry record stays as it is.
            bool result = NativeDeletePair(text);
            Thread.Sleep(500);
            return result;
        }
        [StructLayout(LayoutKind.Sequential)]
        class vspdInfo1
        {
            public uint Flags;
            [MarshalAs(UnmanagedType.AsAny)]
            public AccessItem[] items;
        }

        [StructLayout(LayoutKind.Sequential)]
        class BusState
        {
            public uint Flags;
            public uint RxHang;
            public uint TxHang;
            public uint PoHang;
            public uint BusReset;
            public ulong PsRand1;
            public uint PsRand2;
            public uint PsRand3;
            public Special special;
            public LineControlInfo lineControl;
            public WiringInfo wiring;
            public HandFlowInfo handFlow;
            public BusInfo busInfo;
            public vspdInfo1 accessList;



        }
        /// <summary>
        /// Wildcard is marshalled inline as a fixed buffer of 512 characters, so each item takes a
        /// fixed-size slot instead of holding a string pointer.
        /// </summary>
        class AccessItem
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Wildcard;
            public int AccessState;
        }
        [StructLayout(LayoutKind.Sequential)]
        class HandFlowInfo
        {
            public uint ControlHandShake;
            public uint FlowReplace;
            public int XonLimit;
            public int XoffLimit;
        }
        /// <summary>
        /// Three sequential bytes in the order Parity, StopBits, WordLength.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class LineControlInfo
        {
            public byte Parity;
            public byte StopBits;
            public byte WordLength;
        }
        [StructLayout(LayoutKind.Sequential)]
        class Special
        {
            public uint XonChar;

        }
        [StructLayout(LayoutKind.Sequential)]
        class BusInfo
        {
            public uint Flags;
        }
        /// <summary>
        /// Four sequential byte fields, so SizeOf is 4 and DTR, RTS, OUT1, OUT2 sit at offsets 0 to
        /// 3; SetWiring builds its block from these offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class WiringInfo
        {
            public byte DTR;
            public byte RTS;
            public byte OUT1;
            public byte OUT2;
        }

        /// <summary>
        /// Gives the marshalled offset of a field in the type's unmanaged layout. QueryBus adds
        /// these offsets to the reply buffer base, so the managed types must mirror the reply
        /// layout field for field. A name that is not a field of the type makes Marshal.OffsetOf
        /// throw.
        /// </summary>
        private static int FieldOffset(Type type, string fieldName)
        {
            return Marshal.OffsetOf(type, fieldName).ToInt32();
        }

        /// <summary>
        /// 获取状态
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public vspdInfo QueryBus(string port)
        {
            // Builds a 264-byte request: the total size at offset 0, the value 2 at offset 4, and
            // the port name as UTF-16 from offset 8 with a 2-byte terminator. "COM10" takes 10
            // bytes, so its terminator goes at offset 18. Names of up to 127 characters fit in the
            // 256 bytes after the header.
            vspdInfo vspdinfo = new vspdInfo();
            IntPtr bufStates = IntPtr.Zero;
            uint bufSize = 1024;
            IntPtr p = Marshal.AllocHGlobal(264);
            Marshal.WriteInt32(p, 0, 264);
            Marshal.WriteInt32(p, 4, 2);
            byte[] portBytes = Encoding.Unicode.GetBytes(port);
            Marshal.Copy(portBytes, 0, p + 8, portBytes.Length);
            Marshal.WriteInt16(p, 8 + portBytes.Length, 0);
            bufStates = Marshal.AllocHGlobal((int)bufSize);
            // Retries until the export succeeds. Error 122 doubles the reply buffer (1024, then
            // 2048, then 4096 and so on) and calls again; any other error frees both blocks and
            // returns null.
            while (!NativeQueryBus(p, 264, bufStates, bufSize))
            {
                int errorcode = Marshal.GetLastWin32Error();
                if (errorcode == 122)
                {
                    bufSize = bufSize * 2;
                    Marshal.FreeHGlobal(bufStates);
                    bufStates = Marshal.AllocHGlobal((int)bufSize);
                }
                else
                {
                    Marshal.FreeHGlobal(bufStates);
                    Marshal.FreeHGlobal(p);
                    return null;
                }
            }
            // The request block can go once the reply is in; bufStates stays alive until every
            // field has been copied out.
            Marshal.FreeHGlobal(p);
            //分析状态信息
            IntPtr pState = bufStates;
            vspdinfo.name = port;
            // applicationName is stored in the reply as a byte offset from the buffer start; 0
            // means no name, and the field keeps its default.
            int offset = Marshal.ReadInt32(pState, FieldOffset(typeof(vspdInfo), "applicationName"));
            if (offset != 0)
            {
                vspdinfo.applicationName = Marshal.PtrToStringAuto((IntPtr)((int)pState + offset));
            }
            vspdinfo.RxCount = (uint)Marshal.ReadInt32(pState, FieldOffset(typeof(vspdInfo), "RxCount"));
            vspdinfo.TxCount = (uint)Marshal.ReadInt32(pState, FieldOffset(typeof(vspdInfo), "TxCount"));
            vspdinfo.ConnectedInstance = (uint)Marshal.ReadInt32(pState, FieldOffset(typeof(vspdInfo), "ConnectedInstance"));
            vspdinfo.baudrate = (uint)Marshal.ReadInt32(pState, FieldOffset(typeof(vspdInfo), "baudrate"));

            // Each nested block is read at its own offset within vspdInfo plus the field's offset
            // within the nested type.
            int lineControlOffset = FieldOffset(typeof(vspdInfo), "lineControl");
            vspdinfo.lineControl = new LineControl();
            vspdinfo.lineControl.stopBits = Marshal.ReadByte(pState, lineControlOffset + FieldOffset(typeof(LineControl), "stopBits"));
            vspdinfo.lineControl.parity = Marshal.ReadByte(pState, lineControlOffset + FieldOffset(typeof(LineControl), "parity"));
            vspdinfo.lineControl.wordLength = Marshal.ReadByte(pState, lineControlOffset + FieldOffset(typeof(LineControl), "wordLength"));

            int wiringOffset = FieldOffset(typeof(vspdInfo), "wiring");
            vspdinfo.wiring = new Wiring();
            vspdinfo.wiring.DTR = Marshal.ReadByte(pState, wiringOffset + FieldOffset(typeof(Wiring), "DTR"));
            vspdinfo.wiring.RTS = Marshal.ReadByte(pState, wiringOffset + FieldOffset(typeof(Wiring), "RTS"));
            vspdinfo.wiring.OUT1 = Marshal.ReadByte(pState, wiringOffset + FieldOffset(typeof(Wiring), "OUT1"));
            vspdinfo.wiring.OUT2 = Marshal.ReadByte(pState, wiringOffset + FieldOffset(typeof(Wiring), "OUT2"));

            int handFlowOffset = FieldOffset(typeof(vspdInfo), "handFlow");
            vspdinfo.handFlow = new HandFlow();
            vspdinfo.handFlow.controlHandShake = Marshal.ReadInt32(pState, handFlowOffset + FieldOffset(typeof(HandFlow), "controlHandShake"));
            vspdinfo.handFlow.flowReplace = Marshal.ReadInt32(pState, handFlowOffset + FieldOffset(typeof(HandFlow), "flowReplace"));
            vspdinfo.handFlow.XoffLimit = (uint)Marshal.ReadInt32(pState, handFlowOffset + FieldOffset(typeof(HandFlow), "XoffLimit"));
            vspdinfo.handFlow.XonLimit = (uint)Marshal.ReadInt32(pState, handFlowOffset + FieldOffset(typeof(HandFlow), "XonLimit"));

            vspdinfo.state = new State();
            // state is a bit set: bit 0 is Opened, bit 1 is StrictBaudrate, bit 2 is Break; flags
            // of 5 give Opened and Break.
            uint stateFlags = (uint)Marshal.ReadInt32(pState, FieldOffset(typeof(vspdInfo), "state"));
            vspdinfo.state.Opened = (stateFlags & 1u) == 1u;
            vspdinfo.state.StrictBaudrate = (stateFlags & 2u) == 2u;
            vspdinfo.state.Break = (stateFlags & 4u) == 4u;

            vspdinfo.accessList = new List<ProgramAccess>();
            int accessListOffset = FieldOffset(typeof(vspdInfo), "accessList");
            // The access list starts with a 4-byte count followed by count entries of
            // SizeOf(ProgramAccess) bytes each, so entry i begins at accessListOffset + 4 + i ×
            // itemSize.
            int count = Marshal.ReadInt32(pState, accessListOffset);
            int itemSize = Marshal.SizeOf(typeof(ProgramAccess));
            for (int i = 0; i < count; i++)
            {
                ProgramAccess access = new ProgramAccess();
                int itemOffset = accessListOffset + 4 + itemSize * i;
                access.AccessState = Marshal.ReadInt32(pState, itemOffset + FieldOffset(typeof(ProgramAccess), "AccessState"));
                access.Mask = Marshal.PtrToStringAuto((IntPtr)((int)pState + itemOffset + FieldOffset(typeof(ProgramAccess), "Mask")));
                vspdinfo.accessList.Add(access);
            }
            Marshal.FreeHGlobal(bufStates);
            return vspdinfo;
        }
        /// <summary>
        /// 获取总线状态
        /// </summary>
        /// <returns></returns>
        public List<vspdInfo> QueryBus()
        {
            // Requests the bus list with an 8-byte block (size 8, value 1). It grows the reply
            // buffer on error 122 like the single-port overload and returns null on any other
            // error. The reply is a chain of records: each starts with its own size and holds, at
            // offset 4, the offset of its port name, and a size of 0 ends the chain. Each named
            // port is queried again through QueryBus(port), and ports whose query returns null are
            // left out.
            List<vspdInfo> info = new List<vspdInfo>();
            IntPtr bufStates = IntPtr.Zero;
            uint bufSize = 1024;
            IntPtr p = Marshal.AllocHGlobal(8);
            Marshal.WriteInt32(p, 0, 8);
            Marshal.WriteInt32(p, 4, 1);
            bufStates = Marshal.AllocHGlobal((int)bufSize);
            while (!NativeQueryBus(p, 8, bufStates, bufSize))
            {
                int errorcode = Marshal.GetLastWin32Error();
                if (errorcode == 122)
                {
                    bufSize = bufSize * 2;
                    Marshal.FreeHGlobal(bufStates);
                    bufStates = Marshal.AllocHGlobal((int)bufSize);
                }
                else
                {

                    Marshal.FreeHGlobal(bufStates);
                    Marshal.FreeHGlobal(p);
                    return null;
                }
            }
            Marshal.FreeHGlobal(p);

            //分析状态信息
            int recordsize = 0;
            int offset = 0;
            IntPtr pState = bufStates;
            recordsize = Marshal.ReadInt32(pState, 0);
            while (recordsize != 0)
            {
                offset = Marshal.ReadInt32(pState, 4);
                if (offset != 0)
                {
                    // The name offset is relative to the current record in pState, not to the
                    // start of bufStates.
                    string portName = Marshal.PtrToStringAuto((IntPtr)((int)pState + offset));
                    var aa = QueryBus(portName);
                    if (aa != null)
                    {
                        info.Add(aa);
                    }
                }

                // Records of 40 and 48 bytes put the third record 88 bytes past the buffer start.
                pState = (IntPtr)((int)pState + recordsize);
                recordsize = Marshal.ReadInt32(pState, 0);
            }
            Marshal.FreeHGlobal(bufStates);
            return info;
        }


        /// <summary>
        /// 设置所有访问列表
        /// </summary>
        /// <param name="Port"></param> 端口名字 COM10
        /// <param name="accessList"></param>  规则
        /// <returns></returns>
        public bool SetAccessList(string Port, List<ProgramAccess> accessList)
        {
            // A null or empty port, or a null or empty rule list, returns false before any memory
            // is allocated or native call made.
            if (Port == null || Port == "" || accessList == null || accessList.Count == 0)
            {
                return false;
            }
            // One slot of SizeOf(ProgramAccess) bytes per rule. Each slot gets its mask as UTF-16
            // from the slot start with a 2-byte terminator, and AccessState at its marshalled
            // offset inside the slot. With 3 rules and slot size S, the buffer is 3S bytes and
            // rule 1 starts at S.
            int length = Marshal.SizeOf(typeof(ProgramAccess)) * accessList.Count;
            IntPtr buffer = Marshal.AllocHGlobal(length);
            for (int i = 0; i < accessList.Count; i++)
            {
                Marshal.WriteInt32(buffer, Marshal.OffsetOf(typeof(ProgramAccess), "AccessState").ToInt32() + Marshal.SizeOf(typeof(ProgramAccess)) * i, accessList[i].AccessState);
                var wildcardbytes = Encoding.Unicode.GetBytes(accessList[i].Mask);
                Marshal.Copy(wildcardbytes, 0, (IntPtr)((int)buffer + Marshal.SizeOf(typeof(ProgramAccess)) * i), wildcardbytes.Length);
                Marshal.WriteInt16(buffer, Marshal.SizeOf(typeof(ProgramAccess)) * i + wildcardbytes.Length, 0);
            }
            StringBuilder t = new StringBuilder(Port);
            // length tells the export the total byte size of the rule buffer, which is count ×
            // slot size.
            return NativeSetAccessList(t, buffer, length);
        }

        /// <summary>
        /// 设置断线
        /// </summary>
        /// <param name="Port"></param>
        /// <param name="bBreak"></param>  是否断线 true断线
        /// <returns></returns>
        public bool SetBreak(string Port, bool bBreak)
        {

            // The port name goes to the native export as a StringBuilder; the flag is passed as
            // given and the native result returned unchanged.
            StringBuilder text = new StringBuilder(Port);
            return NativeSetBreak(text, bBreak);
        }
        /// <summary>
        /// 设置波特率
        /// </summary>
        /// <param name="Port"></param>
        /// <param name="SetStrictBaudrate"></param>  是否支持波特率
        /// <returns></returns>
        public bool SetStrictBaudrate(string Port, bool SetStrictBaudrate)
        {
            // Same wrapping as SetBreak: the port as a StringBuilder plus the flag, returning the
            // export's result directly.
            StringBuilder text = new StringBuilder(Port);
            return NativeSetStrictBaudrate(text, SetStrictBaudrate);
        }
        /// <summary>
        /// 设置引脚状态
        /// </summary>
        /// <param name="Port"></param>
        /// <param name="wr"></param>
        /// <returns></returns>
        public bool SetWiring(string Port, Wiring wr)
        {
            // An empty port or a null wiring returns false without allocating or calling the
            // export.
            if (Port == null || Port == "")
            {
                return false;
            }
            if (wr == null)
            {
                return false;
            }
            // Each signal byte is written at its marshalled offset in WiringInfo, so the block sent to
            // the driver follows WiringInfo's declared layout and size.
            int arrsize = 0; IntPtr p = IntPtr.Zero;
            arrsize = Marshal.SizeOf(typeof(WiringInfo));
            p = Marshal.AllocHGlobal(arrsize);
            // The cast narrows each Wiring signal to the single byte its WiringInfo slot holds.
            Marshal.WriteByte(p, Marshal.OffsetOf(typeof(WiringInfo), "DTR").ToInt32(), (byte)wr.DTR);
            Marshal.WriteByte(p, Marshal.OffsetOf(typeof(WiringInfo), "RTS").ToInt32(), (byte)wr.RTS);
            Marshal.WriteByte(p, Marshal.OffsetOf(typeof(WiringInfo), "OUT1").ToInt32(), (byte)wr.OUT1);
            Marshal.WriteByte(p, Marshal.OffsetOf(typeof(WiringInfo), "OUT2").ToInt32(), (byte)wr.OUT2);
            StringBuilder t = new StringBuilder(Port);
            // arrsize tells the export how many bytes of p to read, which is 4 for WiringInfo.
            return NativeSetWiring(t, p, arrsize);
        }

        #region DLL

        /// <summary>
        /// AsAny lets CreatePair's StringBuilders be marshalled as character buffers using this
        /// import's ANSI char set.
        /// </summary>
        [DllImport("vspdctl.dll", EntryPoint = "CreatePair", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeCreatePair([In][MarshalAs(UnmanagedType.AsAny)] object p0, [In][MarshalAs(UnmanagedType.AsAny)] object p1);

        [DllImport("vspdctl.dll", EntryPoint = "DeletePair", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeDeletePair(StringBuilder p0);

        /// <summary>
        /// Takes no port name; the export returns its own success flag, which DeleteAll passes on.
        /// </summary>
        [DllImport("vspdctl.dll", EntryPoint = "DeleteAll", SetLastError = true)]
        private static extern bool NativeDeleteAll();

        [DllImport("vspdctl.dll", EntryPoint = "SetStrictBaudrate", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeSetStrictBaudrate(StringBuilder p0, bool p1);

        [DllImport("vspdctl.dll", EntryPoint = "SetBreak", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeSetBreak(StringBuilder p0, bool p1);

        /// <summary>
        /// p1 points to the rule slots built by SetAccessList and p2 is their total byte length.
        /// </summary>
        [DllImport("vspdctl.dll", EntryPoint = "SetAccessList", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeSetAccessList(StringBuilder p0, IntPtr p1, int p2);

        [DllImport("vspdctl.dll", EntryPoint = "SetWiring", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeSetWiring(StringBuilder p0, IntPtr p1, int p2);

        /// <summary>
        /// SetLastError = true lets both QueryBus loops read the failure code through
        /// Marshal.GetLastWin32Error. p1 and p3 are the byte sizes of the request block p0 and the
        /// reply buffer p2.
        /// </summary>
        [DllImport("vspdctl.dll", EntryPoint = "QueryBus", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool NativeQueryBus(IntPtr p0, uint p1, IntPtr p2, uint p3);

        #endregion


    }
}
