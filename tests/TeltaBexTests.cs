using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using GlobalParams;
using TeltaBex;
using Xunit;

namespace Tests
{
    public class TeltaBexTests
    {
        // The digit words and units are hidden strings: the stand-in's tokens show which ones the code picks
        // (s340 hundreds, s346 thousands, s366 tens, s352 the decimal part); only 零, 万 and 亿 are plain.
        [Fact]
        public void ConvertSumPicksUnitsAndZerosByPlace()
        {
            ConvertMoney money = new ConvertMoney();
            Assert.Equal("零s352零零", money.ConvertSum(0m));
            Assert.Equal("s340s366s352零零", money.ConvertSum(500m));
            Assert.Equal("s346零s340s366零万s346零s340s366零s352零", money.ConvertSum(20304050.6m));
            Assert.Equal("s346s340s366亿s346s340s366万s346零s340s366s352", money.ConvertSum(123456789012.34m));
            Assert.Equal("零s366", money.Convert2Digit("05"));
            Assert.Equal("s218", money.ConvertSum(1000000000000m));
        }

        static TeltaBexTests()
        {
            // Clips and speech go to ALSA's file device (TeltaBex/asound.conf): each opening of it is a new file.
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(TestDirs.Out, "asound.conf"));
        }

        [Fact]
        public void PlaySoundPlaysQueuedClipsInTurnUntilStopped()
        {
            string raw = Start(0, "ab");
            SoundHelper helper = new SoundHelper();
            helper.StartPlay();
            Assert.True(helper.PlaySound("b"));
            Assert.True(helper.PlaySound("a"));
            Assert.False(helper.PlaySound("c"));
            Assert.True(Poll(() => Played(raw) == "b a"), Played(raw));

            Thread thread = (Thread)typeof(SoundHelper).GetField("playsamplethread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(helper);
            helper.StopPlay();
            Assert.True(Poll(() => !thread.IsAlive));
        }

        [Fact]
        public void PlayReceiveMoneyPlaysTheClipOfEachCharacterThatHasOne()
        {
            string raw = Start(0, "零元");
            SoundHelper helper = new SoundHelper();
            helper.StartPlay();
            helper.PlayReceiveMoney(0m);
            Assert.True(Poll(() => Played(raw) == "零 零 零 元"), Played(raw));
            helper.StopPlay();
        }

        [Fact]
        public void SoundTypeOneSpeaksTheText()
        {
            string raw = Start(1);
            GlobalStatic.SoundSpeed = 2;
            SoundHelper helper = new SoundHelper();
            Assert.True(helper.PlaySound("hello"));
            helper.PlayReceiveMoney(3m);
            Assert.True(Poll(() => Written(raw).Count == 2));
        }

        /// <summary>
        /// Sets the start folder and the sound type, and writes Sound/c.wav for each character c of clips: two seconds of
        /// 8 kHz samples that all hold c's code. Gives the file of the ALSA device.
        /// </summary>
        private static string Start(int soundType, string clips = "")
        {
            string dir = TestDirs.Create();
            Directory.CreateDirectory(Path.Combine(dir, "Sound"));
            foreach (char clip in clips)
                using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "Sound", clip + ".wav"))))
                {
                    w.Write(Encoding.ASCII.GetBytes("RIFF"));
                    w.Write(36 + 32000);
                    w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                    w.Write(16);
                    w.Write((short)1);
                    w.Write((short)1);
                    w.Write(8000);
                    w.Write(16000);
                    w.Write((short)2);
                    w.Write((short)16);
                    w.Write(Encoding.ASCII.GetBytes("data"));
                    w.Write(32000);
                    for (int i = 0; i < 16000; i++)
                        w.Write((ushort)clip);
                }
            GlobalStatic.AppStartFile = Path.Combine(dir, "app.exe");
            GlobalStatic.SoundType = soundType;
            string raw = Path.Combine(dir, "played.raw");
            Environment.SetEnvironmentVariable("ALSA_FILE", raw);
            return raw;
        }

        /// <summary>The non-empty files of the ALSA device, in the order it was opened.</summary>
        private static List<byte[]> Written(string raw)
        {
            List<byte[]> files = new List<byte[]>();
            for (int i = 0; File.Exists(i == 0 ? raw : raw + "." + i.ToString("D4")); i++)
            {
                byte[] got = File.ReadAllBytes(i == 0 ? raw : raw + "." + i.ToString("D4"));
                if (got.Length > 0)
                    files.Add(got);
            }
            return files;
        }

        /// <summary>
        /// The clips played, in turn, known by their samples. Mono leaves a clip's device open until the next clip
        /// replaces it and the collector closes it; the device keeps its last half second until it is closed.
        /// </summary>
        private static string Played(string raw)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            List<string> names = new List<string>();
            foreach (byte[] got in Written(raw))
                names.Add(((char)BitConverter.ToUInt16(got, 0)).ToString());
            return string.Join(" ", names);
        }

        private static bool Poll(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
                Thread.Sleep(100);
            return done();
        }
    }
}
