namespace update.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// 内嵌的 7z 程序
        /// </summary>
        internal static byte[] GetByteResource()
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("update.Properties.7z.exe"))
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }
    }
}
