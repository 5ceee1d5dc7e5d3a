using System.IO;

namespace update
{
    public class GlobalParam
    {
        private static string _appStartPathDir; // 程序启动文件路径
        private static string _executablePath; // 执行程序路径
        private static bool _issCloseWatchDog; // 看门狗是否关闭
        private static string _watchFileNamePath; // 看门狗启动路径
        private static string _proxyIp; // 代理ip
        private static int _proxyPort; // 代理端口
        private static string _version; // 版本
        private static string _urlServer; // 下载地址

        /// <summary>
        /// 启动文件路径
        /// </summary>
        public static string ApplicationStartPath
        {
            get
            {
                _appStartPathDir = new FileInfo(_executablePath).Directory.FullName;
                return _appStartPathDir;
            }
        }

        /// <summary>
        /// 执行程序路径
        /// </summary>
        public static string ExecutablePath
        {
            get => _executablePath;
            set => _executablePath = value;
        }

        /// <summary>
        /// 看门狗是否关闭
        /// </summary>
        public static bool IsCloseWatchDog
        {
            get => _issCloseWatchDog;
            set => _issCloseWatchDog = value;
        }

        /// <summary>
        /// 看门狗启动路径
        /// </summary>
        public static string WatchFileNamePath
        {
            get => _watchFileNamePath;
            set => _watchFileNamePath = value;
        }

        public static string WatchFileDir
        {
            get
            {
                if (!File.Exists(_watchFileNamePath))
                {
                    return _appStartPathDir;
                }
                else
                {
                    return new FileInfo(_watchFileNamePath).Directory.FullName;
                }
            }
        }

        /// <summary>
        /// 代理ip
        /// </summary>
        public static string ProxyIP
        {
            get => _proxyIp;
            set => _proxyIp = value;
        }

        /// <summary>
        /// 代理端口
        /// </summary>
        public static int ProxyPort
        {
            get => _proxyPort;
            set => _proxyPort = value;
        }

        /// <summary>
        /// 版本
        /// </summary>
        public static string Version
        {
            get => _version;
            set => _version = value;
        }

        /// <summary>
        /// 下载地址
        /// </summary>
        public static string UrlServer
        {
            get => _urlServer;
            set => _urlServer = value;
        }

        static GlobalParam()
        {
            _appStartPathDir = "";
            _executablePath = "";
            _issCloseWatchDog = false;
            _watchFileNamePath = "";
            _proxyIp = "";
            _proxyPort = 0;
            _version = "";
            _urlServer = StringResources.StringTable.GetString(874);
        }
    }
}
