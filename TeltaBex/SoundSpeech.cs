/*
 * Speaks text through a System.Speech SpeechSynthesizer that is built lazily: every public member
 * first calls EnsureSpeech, which creates the engine on first use and reports whether it is ready.
 * If setup fails, the failure is logged, Rate reads 0, and setting or playing does nothing; the
 * next call tries setup again.
 */
using System;
using System.Speech.Synthesis;
using System.Runtime.CompilerServices;
using LogFileHelper;

namespace TeltaBex
{
    public class SoundSpeech
    {
        private SpeechSynthesizer _pronunciation;
        /// <summary>
        /// Becomes true only when InitSpeech completes without an exception.
        /// </summary>
        private bool _speechInit = false;
        /// <summary>
        /// 当前音速
        /// </summary>
        public int Rate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.EnsureSpeech() ? this._pronunciation.Rate : 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.EnsureSpeech())
                {
                    if (_pronunciation.Rate != value)
                    {
                        this._pronunciation.Rate = value;
                    }
                }
            }
        }
        /// <summary>
        /// 异步执行，不阻塞主线程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayAsync(string word)
        {
            if (!this.EnsureSpeech())
                return;
            try
            {
                // SpeakAsync queues the text and returns at once, so errors raised here are logged
                // instead of thrown.
                this._pronunciation.SpeakAsync(word);
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal(StringEn.SpeakAsyncEx, ex);
            }
        }
        /// <summary>
        /// 异步执行，不阻塞主线程 测试用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayAsyncTest()
        {
            if (!this.EnsureSpeech())
                return;
            try
            {
                // Clears queued or playing speech first, so the test phrase is heard right away.
                this._pronunciation.SpeakAsyncCancelAll();
                this._pronunciation.SpeakAsync(StringEn.HelloWelbeno);
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddFatal(StringEn.SpeakAsyncEx, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundSpeech()
        {
            this._speechInit = false;
        }

        /// <summary>
        /// 初始化语音引擎
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSpeech()
        {
            try
            {
                this._pronunciation = new SpeechSynthesizer();
                this._pronunciation.Rate = 0;
                // If any step here throws, the flag stays false and a later call builds a new
                // synthesizer from scratch.
                this._pronunciation.SetOutputToDefaultAudioDevice();
                this._speechInit = true;
                return;
            }
            catch (Exception ex)
            {
                this._speechInit = false;
                LoggerManagerHelp.AddFatal(StringEn.InitSpeechError, ex);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool EnsureSpeech()
        {
            // Setup is attempted again on each call until one attempt succeeds.
            if (!this._speechInit)
                this.InitSpeech();
            return this._speechInit;
        }
    }
}
