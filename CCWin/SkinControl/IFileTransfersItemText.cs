namespace CCWin.SkinControl
{
    /// <summary>
    /// 文件传输项按钮上的文字
    /// </summary>
    public interface IFileTransfersItemText
    {
        string Save { get; }
        string SaveTo { get; }
        string RefuseReceive { get; }
        string CancelTransfers { get; }
    }
}
