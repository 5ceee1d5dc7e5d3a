namespace M_Model
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class M_People
    {
        public string RoleName { get; set; }
        public string RoleKey { get; set; }
    }

    /// <summary>
    /// 商品
    /// </summary>
    public class M_Goods
    {
    }

    /// <summary>
    /// 商品管理
    /// </summary>
    public class M_GoodManage
    {
    }
}
