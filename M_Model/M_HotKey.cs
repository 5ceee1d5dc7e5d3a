using System.Windows.Forms;

namespace M_Model
{
    /// <summary>
    /// 快捷键
    /// </summary>
    public class M_HotKey
    {
        public Keys Key { get; set; }
        public Keys RealKeyModifier { get; set; }
        public KeyModifiers KeyModifier { get; set; }
        /// <summary>
        /// 修饰键代码
        /// </summary>
        public Keys CKeyCode { get { return RealKeyModifier; } }
        /// <summary>
        /// 按键代码
        /// </summary>
        public Keys IkeyCode { get { return Key; } }
        /// <summary>
        /// 显示标签
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 响应的命令
        /// </summary>
        public EnumCommand Command { get; set; }
    }

    /// <summary>
    /// 快捷键变换
    /// </summary>
    public class M_HotKey_Map
    {
        public M_HotKey yuan { get; set; }
        public M_HotKey to1 { get; set; }
        public M_HotKey to2 { get; set; }
    }

    /// <summary>
    /// 扫码枪启用、停用按键映射
    /// </summary>
    public class M_ScanCodeKey_Map
    {
        public M_HotKey enable { get; set; } = new M_HotKey();
        public M_HotKey disable { get; set; } = new M_HotKey();
    }
}
