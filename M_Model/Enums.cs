namespace M_Model
{
    /// <summary>
    /// 打印机类型
    /// </summary>
    public enum M_PrinterType
    {
        P1
    }

    /// <summary>
    /// 金额识别方式
    /// </summary>
    public enum M_RecoginzeMoneyType
    {
        None
    }

    /// <summary>
    /// 键盘类型
    /// </summary>
    public enum M_KeyBoardType
    {
        XunFei = 1
    }

    /// <summary>
    /// 图片二值化干扰
    /// </summary>
    public enum DisturbImage
    {
        None
    }
}
