using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GlobalParams;
using M_Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings store and typed settings (004). Each body runs as one start of the program: a fresh
    /// AppDomain whose start folder is the test's folder and whose config folder is "config" in it.
    /// </summary>
    public class GlobalParamsTests
    {
        private static void Start(string dir, CrossAppDomainDelegate body)
        {
            AppDomain domain = AppDomain.CreateDomain("start", null, new AppDomainSetup { ApplicationBase = TestDirs.Out });
            try
            {
                domain.SetData("dir", dir);
                domain.SetData("body", body);
                domain.DoCallBack(Run);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void Run()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        private static string Dir => (string)AppDomain.CurrentDomain.GetData("dir");

        /// <summary>The start-up load. With the stand-in string table it stops at the printer encoding's hidden name.</summary>
        private static void Load()
        {
            GlobalStatic.AppStartFile = Path.Combine(Dir, "WelbenoChajian.exe");
            GlobalStatic.AppData = Path.Combine(Dir, "config");
            Assert.Throws<ArgumentException>(() => ConfigInfo.InitalParm());
        }

        [Fact]
        public void SetValueIsBackAfterRestartAndItsBackupIsWritten()
        {
            string dir = TestDirs.Create();
            Start(dir, () =>
            {
                Load();
                ConfigInfo.SetSetUpIni("ShopNo", "A12");
                ConfigInfo.SetSetUpIni("Count", 7);
            });
            Start(dir, () =>
            {
                Load();
                Assert.False(GlobalStatic.IsFirstLogin);
                Assert.Equal("A12", ConfigInfo.GetSetUpIni("ShopNo"));
                Assert.Equal(7, ConfigInfo.GetSetUpIni("Count", 5));
                Assert.Equal(5, ConfigInfo.GetSetUpIni("Missing", 5));
                Assert.Equal("", ConfigInfo.GetSetUpIni("Missing"));
                Assert.Null(ConfigInfo.GetSetUpIni2("Missing"));
            });
            string[] files = Directory.GetFiles(Path.Combine(dir, "config"));
            Assert.Equal(2, files.Length);
            foreach (string file in files)
                Assert.Contains("<ShopNo>A12</ShopNo>", File.ReadAllText(file));
        }

        [Fact]
        public void FirstStartMarksTheFirstLoginCreatesTheStoreAndStopsAtTheHiddenEncodingName()
        {
            string dir = TestDirs.Create();
            Start(dir, () =>
            {
                Load();
                Assert.True(GlobalStatic.IsFirstLogin);
                Assert.Equal(9600, GlobalStatic.VirtualPortBaurateIn);
                Assert.Equal("9600", ConfigInfo.GetSetUpIni("s3014"));
            });
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "config", "s876"));
            Assert.Equal("SetLog", doc.DocumentElement.Name);
            Assert.True(File.Exists(Path.Combine(dir, "config", "s900")));
        }

        [Fact]
        public void StartMovesTheStoreFromTheStartFolderUnlessTheConfigFolderHasOne()
        {
            string dir = TestDirs.Create();
            File.WriteAllText(Path.Combine(dir, "s876"), "<SetLog><ShopNo>B7</ShopNo></SetLog>");
            Start(dir, () =>
            {
                Load();
                Assert.False(GlobalStatic.IsFirstLogin);
                Assert.Equal("B7", ConfigInfo.GetSetUpIni("ShopNo"));
            });
            File.WriteAllText(Path.Combine(dir, "s876"), "<SetLog><ShopNo>OLD</ShopNo></SetLog>");
            Start(dir, () =>
            {
                Load();
                Assert.Equal("B7", ConfigInfo.GetSetUpIni("ShopNo"));
            });
        }

        [Fact]
        public void DamagedStoreIsReadFromItsBackupElseStartsEmpty()
        {
            string dir = TestDirs.Create();
            string config = Directory.CreateDirectory(Path.Combine(dir, "config")).FullName;
            File.WriteAllText(Path.Combine(config, "s876"), "<SetLog><ShopNo>");
            File.WriteAllText(Path.Combine(config, "s900"), "<SetLog><ShopNo>C3</ShopNo></SetLog>");
            Start(dir, () =>
            {
                Load();
                Assert.Equal("C3", ConfigInfo.GetSetUpIni("ShopNo"));
            });
            Assert.Contains("C3", File.ReadAllText(Path.Combine(config, "s876")));

            File.WriteAllText(Path.Combine(config, "s876"), "damaged");
            File.WriteAllText(Path.Combine(config, "s900"), "damaged");
            Start(dir, () =>
            {
                Load();
                Assert.False(GlobalStatic.IsFirstLogin);
                Assert.Equal("", ConfigInfo.GetSetUpIni("ShopNo"));
            });
            new XmlDocument().Load(Path.Combine(config, "s876"));
        }

        [Fact]
        public void TypedSettingsAreWrittenOnSetAndTheUserIsBackAtLogin()
        {
            string dir = TestDirs.Create();
            Start(dir, () =>
            {
                Load();
                GlobalStatic.CurrentUser = new M_People();
                GlobalStatic.IsRecordPWD = true;
                GlobalStatic.UserName = "alice";
                GlobalStatic.UserPwd = "pw";
                GlobalStatic.VirtualPortNameIn = "COM7";
                GlobalStatic.LastLoginShopNo = "S1";
                GlobalStatic.FormTimeRead = 200;
                ConfigInfo.StartPoint = new Point(5000, 300);
                Assert.Equal(new Point(0, 300), ConfigInfo.StartPoint);
            });
            Start(dir, () =>
            {
                Load();
                ConfigInfo.InitalLogin();
                Assert.Equal("alice", GlobalStatic.UserName);
                Assert.Equal("pw", GlobalStatic.UserPwd);
                Assert.Equal("COM7", ConfigInfo.GetSetUpIni("VirtualPortNameIn"));
                Assert.Equal("S1", ConfigInfo.GetSetUpIni("LastLoginShopNo"));
                Assert.Equal("1000", ConfigInfo.GetSetUpIni("FormTimeRead"));
                Assert.Equal("0,300", ConfigInfo.GetSetUpIni("StartPoint"));
                // "Remember password" is off now: a new password clears the stored one.
                GlobalStatic.CurrentUser = new M_People();
                GlobalStatic.UserPwd = "pw2";
                Assert.Equal("", ConfigInfo.GetSetUpIni("UserPwd"));
            });
        }

        [Fact]
        public void HotKeysAreStoredByCodeAndTheListsStopAtTheHiddenRootPath()
        {
            Start(TestDirs.Create(), () =>
            {
                Load();
                M_HotKey key = new M_HotKey { RealKeyModifier = Keys.ControlKey, Key = Keys.S };
                GlobalStatic.KeysReceiveMoeny = key;
                Assert.Equal("17#83", ConfigInfo.GetSetUpIni("快捷键收款"));
                GlobalStatic.KeysReceiveMoeny = new M_HotKey { RealKeyModifier = Keys.ControlKey, Key = Keys.S };
                Assert.Same(key, GlobalStatic.KeysReceiveMoeny);
                Assert.Equal("Ctrl-S", key.Tag);
                Assert.Equal(EnumCommand.收款快捷键, key.Command);

                M_HotKey text = "Control+F5".ConvertHotKey();
                Assert.Equal(KeyModifiers.Control, text.KeyModifier);
                Assert.Equal("Control+F5", text.GetHotKeyChar());

                List<M_HotKey_Map> maps = GlobalStatic.M_HotKey_Maps;
                Assert.Empty(maps);
                Assert.Throws<NullReferenceException>(() => GlobalStatic.M_HotKey_Maps = new List<M_HotKey_Map> { new M_HotKey_Map { yuan = key, to1 = key, to2 = key } });
                Assert.Same(maps, GlobalStatic.M_HotKey_Maps);
                Assert.Throws<NullReferenceException>(() => GlobalStatic.ClearTableWeChat = new List<M_ClearTable> { new M_ClearTable() });
                Assert.Empty(GlobalStatic.ClearTableWeChat);
            });
        }

        [Fact]
        public void ClearTableIsReadWithItsDefaults()
        {
            string dir = TestDirs.Create();
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            File.WriteAllText(Path.Combine(dir, "config", "s876"),
                "<SetLog><ConfigWeChat><s5526 s5558=\"x\" s5600=\"131072s8265\" s5620=\"10s8220\" /><s5526 s5544=\"3\" s5588=\"2\" s5640=\"s1066\" /></ConfigWeChat></SetLog>");
            Start(dir, () =>
            {
                Load();
                List<M_ClearTable> tables = ConfigInfo.GetClearTable("ConfigWeChat");
                Assert.Equal(2, tables.Count);
                Assert.Equal(new[] { 1, 10, 0, 0 }, new[] { tables[0].Index, tables[0].TimeSpan, tables[0].Way, tables[0].Step });
                Assert.Equal(Keys.Control, tables[0].KeyGroup.RealKeyModifier);
                Assert.Equal(Keys.A, tables[0].KeyGroup.Key);
                Assert.Equal(new Point(10, 20), tables[0].Location);
                Assert.Equal(new[] { 3, 100, 2 }, new[] { tables[1].Index, tables[1].TimeSpan, tables[1].Step });
                Assert.Null(tables[1].Location);
                Assert.False(tables[1].EnableHuitian);
            });
        }

        [Fact]
        public void TicketSetAndTemplateAreBackAfterRestart()
        {
            string dir = TestDirs.Create();
            string ticketFile = Path.Combine(Application.StartupPath, "PrintSet");
            string template = Path.Combine(ConfigInfo.PrinterTemplatePath, "PaySuccessTemplate");
            File.Delete(ticketFile);
            File.Delete(template);
            try
            {
                Start(dir, () =>
                {
                    Load();
                    M_TicketSet set = new M_TicketSet { OverContent = "谢谢惠顾", PrinterShopName = "一号店" };
                    set.PayTicketSetArray.Add(new M_PayTicketSetItem { Name = "金额", Checked = true });
                    set.PayTicketSetArray.Add(new M_PayTicketSetItem { Name = "单号" });
                    GlobalStatic.PayTicketSet = set;
                    GlobalStatic.PaySuccessTemplate = "收款 {0}";
                });
                Start(dir, () =>
                {
                    Load();
                    M_TicketSet set = GlobalStatic.PayTicketSet;
                    Assert.Equal("谢谢惠顾", set.OverContent);
                    Assert.Equal("一号店", set.PrinterShopName);
                    Assert.Equal(new[] { "金额", "单号" }, set.PayTicketSetArray.ConvertAll(i => i.Name));
                    Assert.Equal(new[] { true, false }, set.PayTicketSetArray.ConvertAll(i => i.Checked));
                    Assert.Equal("收款 {0}", GlobalStatic.PaySuccessTemplate);
                    Assert.Null(GlobalStatic.RefundMoenySet);
                });
            }
            finally
            {
                File.Delete(ticketFile);
                File.Delete(template);
            }
        }

        [Fact]
        public void PayWayIsReadByItsFileNameAndTheListStopsAtTheHiddenPath()
        {
            Start(TestDirs.Create(), () =>
            {
                Load();
                ConfigInfo.SetSetUpPayWay("Alipay", "1", "支付宝");
                ConfigInfo.SetSetUpPayWay("Card", "2", "银行卡", "其他");
                Assert.Equal("1", ConfigInfo.GetSetUpPayWay("Alipay").InnerText);
                Assert.Null(ConfigInfo.GetSetUpPayWay("Card"));
                Assert.Empty(ConfigInfo.GetPayWays);
                Assert.Equal(5, ConfigInfo.GetSetUpNode("Columns").ChildNodes.Count);
            });
        }

        [Fact]
        public void DesEncryptionStopsAtTheHiddenKey()
        {
            Assert.Equal("", EncryptApp.MD5Encrypt("abc"));
            Assert.Equal("", EncryptApp.MD5Decrypt("0011"));
        }
    }
}
