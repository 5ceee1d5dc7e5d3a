using GlobalParams;

namespace M_Common
{
    /// <summary>
    /// 本地设置：按名称读写设置存储中的值
    /// </summary>
    public class Common
    {
        public static readonly LocalSet Local = new LocalSet();
    }

    /// <summary>
    /// 全局数据
    /// </summary>
    public static class Global
    {
        public static class Model
        {
            public static LocalSet Local { get { return Common.Local; } }
        }
    }

    public class LocalSet
    {
        /// <summary>
        /// 读取时没有存储的值则返回名称本身（小票设置文件以此为文件名）
        /// </summary>
        public string this[string name]
        {
            get { return ConfigInfo.GetSetUpIni2(name) ?? name; }
            set { ConfigInfo.SetSetUpIni(name, value); }
        }
    }
}
