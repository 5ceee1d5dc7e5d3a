/*
 * Plays prompts either as WAV files from the application's Sound folder or through the speech
 * control, depending on the SoundType setting. In WAV mode, callers put full file paths on a
 * shared concurrent queue and signal an event. A single background thread, created by StartPlay,
 * takes paths off the queue and plays them one after another. StopPlay sets a stop flag, wakes the
 * thread and aborts it, so StartPlay must be called again before queued files play.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Media;
using System.Speech.Synthesis;
using System.Threading;

namespace TeltaBex
{
    public class SoundHelper
    {

        private System.Threading.Thread playsamplethread;//声音播放线程
        private ManualResetEvent playevent;//声音播放触发事件
        /// <summary>
        /// Shared between the callers and the playback thread; it holds full paths, not sound
        /// names.
        /// </summary>
        private ConcurrentQueue<String> Ticket_Messege_ID = null;//包含待播报语音的队列
        private SoundSpeech sps;//语音播放控件
        private string str;//语音文件扩展名
        private string SetPath;//语音文件目录
        private Boolean stopeThread = false;//是否中止消息发送线程

        public SoundHelper()
        {
            // Created signaled, so the thread's first wait returns at once; its Reset then makes
            // later waits on an empty queue block.
            this.playevent = new ManualResetEvent(true);
            this.Ticket_Messege_ID = new ConcurrentQueue<string>();
            this.sps = new SoundSpeech();
            this.str = ".wav";
            // A sound named "x" resolves to AppStartPath/Sound/x.wav.
            this.SetPath = System.IO.Path.Combine(GlobalParams.GlobalStatic.AppStartPath, "Sound");
        }

        public void StartPlay()
        {
            stopeThread = false;
            // Only one thread is ever created; calling again while it runs only clears the stop
            // flag.
            if (this.playsamplethread == null)
            {
                // One player is reused for every file and is replaced only after a failure.
                SoundPlayer sp = new SoundPlayer();
                this.playsamplethread = new System.Threading.Thread(delegate()
                {
                    while (true)
                    {
                        try
                        {
                            if (this.Ticket_Messege_ID.IsEmpty)//当队列没有元素时
                            {
                                this.playevent.WaitOne();//阻止当前线，直到当前实例收到信号
                                // Resetting after the wake makes the next empty-queue check block
                                // until a caller sets the event again.
                                this.playevent.Reset();//将事件状态设置为非终止状态，导致线程阻止
                            }
                            // Checked after the wake, so the Set in StopPlay ends the loop here.
                            if (stopeThread)
                            {
                                break;
                            }
                            string resultString = "";
                            bool reslt = this.Ticket_Messege_ID.TryDequeue(out resultString);
                            // The dequeue can fail when the wake found nothing queued; the loop
                            // then goes back to waiting.
                            if (reslt)
                            {
                                sp.SoundLocation = @resultString;
                                // PlaySync blocks, so queued files play in order without
                                // overlapping.
                                sp.PlaySync();
                            }
                        }
                        catch (Exception ex)
                        {
                            // After an error the player is rebuilt and the loop goes on with the
                            // next path.
                            LogFileHelper.LoggerManagerHelp.AddInfo("播放语音失败：", ex);
                            try
                            {
                                sp.Stop();
                                sp = null;
                                sp = new SoundPlayer();
                            }
                            catch
                            {
                            }

                        }

                    }
                });
                // A background thread does not keep the process alive on exit.
                this.playsamplethread.IsBackground = true;//设置为后台线程
                this.playsamplethread.Start();
            }
        }

        /// <summary>
        /// 播放wav声音或者语音
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public Boolean PlaySound(string str)
        {
            string FilePath;
            if (GlobalParams.GlobalStatic.SoundType == 0)
            {
                FilePath = System.IO.Path.Combine(this.SetPath, str + this.str);
                // A missing file queues nothing and makes the method return false.
                if (System.IO.File.Exists(FilePath))
                {
                    this.Ticket_Messege_ID.Enqueue(FilePath);
                    this.playevent.Set();//将事件状态设置为终止状态，允许一个或多个等待线程继续
                    return true;
                }

            }
            else
            {
                sps.Rate = GlobalParams.GlobalStatic.SoundSpeed;
                sps.PlayAsync(str);  //播报语音
                // The speech branch returns true without checking the text.
                return true;
            }
            return false;
        }

        public void PlayReceiveMoney(decimal _money)
        {
            string str;
            int i = 0;
            if (GlobalParams.GlobalStatic.SoundType == 0)
            {
                str = new ConvertMoney().ConvertSum(_money);
                str = str + "元";
                // Each character of the converted text, including the added 元, is looked up as its
                // own WAV file; characters with no file are skipped without notice.
                char[] chars = str.ToCharArray();
                for (i = 0; i < chars.Length; i++)
                {
                    char cc = chars[i];
                    string FilePath = System.IO.Path.Combine(this.SetPath, cc.ToString() + this.str);
                    if (System.IO.File.Exists(FilePath))
                    {
                        this.Ticket_Messege_ID.Enqueue(FilePath);
                    }
                }
                // The event is set once, after every piece is queued, so the thread sees the whole
                // amount.
                this.playevent.Set();
            }
            else
            {
                sps.Rate = GlobalParams.GlobalStatic.SoundSpeed;
                // Speaks the decimal's text form followed by 元, not the converted words.
                sps.PlayAsync(_money + "元");  //播报语音
            }
        }

        /// <summary>
        /// Uses the type and speed passed in instead of the global settings; the speech branch
        /// ignores str.
        /// </summary>
        public void PlaySoundTest(string str, int type, int speed)
        {
            string FilePath = "";
            if (type == 0)
            {
                FilePath = System.IO.Path.Combine(this.SetPath, str + this.str);
                if (System.IO.File.Exists(FilePath))
                {
                    this.Ticket_Messege_ID.Enqueue(FilePath);
                    this.playevent.Set();//将通知对象设置为终止状态，允许一个或多个等待线程继续
                }
            }
            else
            {
                sps.Rate = speed;
                sps.PlayAsyncTest();  //播报语音
            }
        }



        /// <summary>
        /// 中止线程
        /// </summary>
        public void StopPlay()
        {
            try
            {
                // The flag is set before Set, so the woken thread sees it and breaks out.
                this.stopeThread = true;
                this.playevent.Set();
                try
                {
                    this.playsamplethread.Abort();

                }
                catch
                {
                }
                // Cleared so that a later StartPlay builds a new thread.
                this.playsamplethread = null;

            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddWarn("播放线程关闭失败！", ex);
            }
        }
    }
}
