/*
 * Supplies the caption strings for file-transfer items by fetching each one by integer key from a
 * shared resource lookup on every property read, with no caching. The static constructor runs the
 * static initializer once, and each constructor call runs the startup helper.
 */
using System.Runtime.CompilerServices;
namespace App.FileTransfers
{
  internal partial class FileTransferItemText : CCWin.SkinControl.IFileTransfersItemText
  {
    public string Save
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The integer key selects the caption, and the object result is cast to string.
        return (string)FileTransferItemText.LookupResource(6472);
      }
    }

    public string SaveTo
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return (string)FileTransferItemText.LookupResource(6480);
      }
    }

    public string RefuseReceive
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return (string)FileTransferItemText.LookupResource(6496);
      }
    }

    public string CancelTransfers
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return (string)FileTransferItemText.LookupResource(3558);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FileTransferItemText()
    {
      // Runs on every construction, not only the first, before the empty instance hook.
      FileTransferItemText.InitializeResources();
      InitializeInstance(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static FileTransferItemText()
    {
      FileTransferItemText.InitializeStaticData();
    }

    /// <summary>
    /// Accepts the new instance but does nothing with it.
    /// </summary>
    internal static void InitializeInstance(object a) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object LookupResource(int a)
    {
      return Resources2.ResourceLookup.GetString(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeResources()
    {
      Startup.StartupHelper.Run();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsFeatureEnabled()
    {
      // Constant result that reads no state.
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsFeatureDisabled()
    {
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeStaticData()
    {
      // Reached only through the static constructor, so it runs once before this class is first
      // used.
      Bootstrap.StaticInitializer.Initialize();
    }
  }
}
