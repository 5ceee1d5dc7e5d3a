namespace M_Model
{
    /// <summary>
    /// 下载完成的结果
    /// </summary>
    public class Model_TransferData
    {
        public string DownLoadPath { get; set; }
        public bool IsSucess { get; set; }
        public string Message { get; set; }
    }
}
