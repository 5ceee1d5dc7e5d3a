namespace CommonHelper
{
    /// <summary>
    /// 进程信息
    /// </summary>
    public class M_ProcessInfo
    {
        public string ProcessName { get; set; }
        public string FileName { get; set; }
    }
}
