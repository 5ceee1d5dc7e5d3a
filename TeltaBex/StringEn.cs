namespace TeltaBex
{
    /// <summary>
    /// 语音播报用到的文字
    /// </summary>
    internal static class StringEn
    {
        public const string SpeakAsyncEx = "SpeakAsync failed";
        public const string InitSpeechError = "Speech engine initialisation failed";
        public const string HelloWelbeno = "Hello Welbeno";
    }
}
