using System;
using System.Runtime.InteropServices;

namespace CCWin.SkinControl.Internals
{
    /// <summary>
    /// richedit 的 IRichEditOle 接口（EM_GETOLEINTERFACE 给出）
    /// </summary>
    [ComImport, Guid("00020D00-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRichEditOle
    {
        [PreserveSig] int GetClientSite(out IntPtr lplpolesite);
        [PreserveSig] int GetObjectCount();
        [PreserveSig] int GetLinkCount();
        [PreserveSig] int GetObject(int iob, ref REOBJECT lpreobject, uint dwFlags);
        [PreserveSig] int InsertObject(ref REOBJECT lpreobject);
        [PreserveSig] int ConvertObject(int iob, ref Guid rclsidNew, [MarshalAs(UnmanagedType.LPStr)] string lpstrUserTypeNew);
        [PreserveSig] int ActivateAs(ref Guid rclsid, ref Guid rclsidAs);
        [PreserveSig] int SetHostNames([MarshalAs(UnmanagedType.LPStr)] string lpstrContainerApp, [MarshalAs(UnmanagedType.LPStr)] string lpstrContainerObj);
        [PreserveSig] int SetLinkAvailable(int iob, int fAvailable);
        [PreserveSig] int SetDvaspect(int iob, uint dvaspect);
        [PreserveSig] int HandsOffStorage(int iob);
        [PreserveSig] int SaveCompleted(int iob, IntPtr lpstg);
        [PreserveSig] int InPlaceDeactivate();
        [PreserveSig] int ContextSensitiveHelp(int fEnterMode);
        [PreserveSig] int GetClipboardData(ref CHARRANGE lpchrg, uint reco, out IntPtr lplpdataobj);
        [PreserveSig] int ImportDataObject(IntPtr lpdataobj, short cf, IntPtr hMetaPict);
    }
}
