using System.Windows.Forms;

namespace CommonHelper
{
    public static class KeysHelp
    {
        /// <summary>
        /// 按键转为显示文本，如 Ctrl+Shift+A
        /// </summary>
        public static string KeyToString(Keys _key)
        {
            return new KeysConverter().ConvertToString(_key);
        }
    }
}
