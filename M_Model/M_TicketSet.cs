using System.Collections.Generic;

namespace M_Model
{
    /// <summary>
    /// 小票设置
    /// </summary>
    public class M_TicketSet
    {
        public List<M_PayTicketSetItem> PayTicketSetArray { get; set; } = new List<M_PayTicketSetItem>();
        /// <summary>
        /// 结尾内容
        /// </summary>
        public string OverContent { get; set; }
        /// <summary>
        /// 打印的门店名称
        /// </summary>
        public string PrinterShopName { get; set; }
    }

    /// <summary>
    /// 小票设置项
    /// </summary>
    public class M_PayTicketSetItem
    {
        public string Name { get; set; }
        public bool Checked { get; set; }
    }
}
