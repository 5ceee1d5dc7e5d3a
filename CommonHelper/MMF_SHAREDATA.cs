namespace CommonHelper
{
    /// <summary>
    /// 共享内存中的数据：主程序PID、更新程序PID、是否强制关闭
    /// </summary>
    public class MMF_SHAREDATA
    {
        public int WelbenoChajianPID { get; set; }
        public int UpdatePID { get; set; }
        public bool IsForceClose { get; set; }
    }
}
