namespace CommonHelper.SingleClass

{
    /// <summary>
    /// One shortcut found on disk: display name, .lnk path and resolved target.
    /// </summary>
    public class ShortCutModel

    {

        /// <summary>

        /// 快捷方式名称

        /// </summary>

        public string Name { get; set; }

        /// <summary>

        /// 快捷方式文件路径

        /// </summary>

        public string Filepath { get; set; }

        /// <summary>

        /// 快捷方式指向的原始可执行文件

        /// </summary>

        public string FileTargetPath { get; set; }

    }

}
