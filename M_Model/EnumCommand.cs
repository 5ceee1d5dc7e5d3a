namespace M_Model
{
    /// <summary>
    /// 快捷键命令
    /// </summary>
    public enum EnumCommand
    {
        收款快捷键,
        查看账单快捷键,
        锁定作业快捷键,
        工作台快捷键,
        后台退款快捷键,
        报表快捷键,
        退出收银快捷键,
        系统设置快捷键,
        明细快捷键
    }
}
