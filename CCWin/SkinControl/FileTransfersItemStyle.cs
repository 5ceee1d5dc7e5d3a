namespace CCWin.SkinControl
{
    /// <summary>
    /// 文件传输样式：发送、准备接收、接收
    /// </summary>
    public enum FileTransfersItemStyle
    {
        Send = 0,
        ReadyReceive = 1,
        Receive = 2
    }
}
