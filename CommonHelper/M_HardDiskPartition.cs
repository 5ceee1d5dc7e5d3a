namespace CommonHelper
{
    /// <summary>
    /// 硬盘分区信息（单位GB）
    /// </summary>
    public class M_HardDiskPartition
    {
        public double FreeSpace { get; set; }
        public double SumSpace { get; set; }
        public string PartitionName { get; set; }
    }
}
