using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    partial class PassKey
    {
        /// <summary>
        /// 创建键盘：第一行数字与符号和退格，下面三行字母与符号，左侧大小写（revealButton）和换档（maskButton），底部空格
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // Letter keys carry the case marker; symbol keys the shift marker, their shifted label and their own label.
            string letter = ConvertFromCode(5868);
            string symbol = ConvertFromCode(5862);
            this.keypadButton01 = CreateKey("`", symbol + "~`", 6, 6, 30, this.HandleKeyClick);
            this.keypadButton02 = CreateKey("1", symbol + "!1", 38, 6, 30, this.HandleKeyClick);
            this.keypadButton03 = CreateKey("2", symbol + "@2", 70, 6, 30, this.HandleKeyClick);
            this.keypadButton04 = CreateKey("3", symbol + "#3", 102, 6, 30, this.HandleKeyClick);
            this.keypadButton05 = CreateKey("4", symbol + "$4", 134, 6, 30, this.HandleKeyClick);
            this.keypadButton06 = CreateKey("5", symbol + "%5", 166, 6, 30, this.HandleKeyClick);
            this.keypadButton07 = CreateKey("6", symbol + "^6", 198, 6, 30, this.HandleKeyClick);
            this.keypadButton08 = CreateKey("7", symbol + "&7", 230, 6, 30, this.HandleKeyClick);
            this.keypadButton09 = CreateKey("8", symbol + "*8", 262, 6, 30, this.HandleKeyClick);
            this.keypadButton10 = CreateKey("9", symbol + "(9", 294, 6, 30, this.HandleKeyClick);
            this.keypadButton11 = CreateKey("0", symbol + ")0", 326, 6, 30, this.HandleKeyClick);
            this.keypadButton12 = CreateKey("-", symbol + "_-", 358, 6, 30, this.HandleKeyClick);
            this.keypadButton13 = CreateKey("=", symbol + "+=", 390, 6, 30, this.HandleKeyClick);
            this.keypadButton14 = CreateKey("←", "←", 422, 6, 58, this.HandleBackspace);
            this.keypadButton15 = CreateKey("q", letter, 22, 38, 30, this.HandleKeyClick);
            this.keypadButton16 = CreateKey("w", letter, 54, 38, 30, this.HandleKeyClick);
            this.keypadButton17 = CreateKey("e", letter, 86, 38, 30, this.HandleKeyClick);
            this.keypadButton18 = CreateKey("r", letter, 118, 38, 30, this.HandleKeyClick);
            this.keypadButton19 = CreateKey("t", letter, 150, 38, 30, this.HandleKeyClick);
            this.keypadButton20 = CreateKey("y", letter, 182, 38, 30, this.HandleKeyClick);
            this.keypadButton21 = CreateKey("u", letter, 214, 38, 30, this.HandleKeyClick);
            this.keypadButton22 = CreateKey("i", letter, 246, 38, 30, this.HandleKeyClick);
            this.keypadButton23 = CreateKey("o", letter, 278, 38, 30, this.HandleKeyClick);
            this.keypadButton24 = CreateKey("p", letter, 310, 38, 30, this.HandleKeyClick);
            this.keypadButton25 = CreateKey("[", symbol + "{[", 342, 38, 30, this.HandleKeyClick);
            this.keypadButton26 = CreateKey("]", symbol + "}]", 374, 38, 30, this.HandleKeyClick);
            this.keypadButton27 = CreateKey("\\", symbol + "|\\", 406, 38, 30, this.HandleKeyClick);
            this.keypadButton28 = CreateKey("a", letter, 54, 70, 30, this.HandleKeyClick);
            this.keypadButton29 = CreateKey("s", letter, 86, 70, 30, this.HandleKeyClick);
            this.keypadButton30 = CreateKey("d", letter, 118, 70, 30, this.HandleKeyClick);
            this.keypadButton31 = CreateKey("f", letter, 150, 70, 30, this.HandleKeyClick);
            this.keypadButton32 = CreateKey("g", letter, 182, 70, 30, this.HandleKeyClick);
            this.keypadButton33 = CreateKey("h", letter, 214, 70, 30, this.HandleKeyClick);
            this.keypadButton34 = CreateKey("j", letter, 246, 70, 30, this.HandleKeyClick);
            this.keypadButton35 = CreateKey("k", letter, 278, 70, 30, this.HandleKeyClick);
            this.keypadButton36 = CreateKey("l", letter, 310, 70, 30, this.HandleKeyClick);
            this.keypadButton37 = CreateKey(";", symbol + ":;", 342, 70, 30, this.HandleKeyClick);
            this.keypadButton38 = CreateKey("'", symbol + "\"'", 374, 70, 30, this.HandleKeyClick);
            this.keypadButton39 = CreateKey("z", letter, 70, 102, 30, this.HandleKeyClick);
            this.keypadButton40 = CreateKey("x", letter, 102, 102, 30, this.HandleKeyClick);
            this.keypadButton41 = CreateKey("c", letter, 134, 102, 30, this.HandleKeyClick);
            this.keypadButton42 = CreateKey("v", letter, 166, 102, 30, this.HandleKeyClick);
            this.keypadButton43 = CreateKey("b", letter, 198, 102, 30, this.HandleKeyClick);
            this.keypadButton44 = CreateKey("n", letter, 230, 102, 30, this.HandleKeyClick);
            this.keypadButton45 = CreateKey("m", letter, 262, 102, 30, this.HandleKeyClick);
            this.keypadButton46 = CreateKey(",", symbol + "<,", 294, 102, 30, this.HandleKeyClick);
            this.keypadButton47 = CreateKey(".", symbol + ">.", 326, 102, 30, this.HandleKeyClick);
            this.keypadButton48 = CreateKey("/", symbol + "?/", 358, 102, 30, this.HandleKeyClick);
            this.keypadButton49 = CreateKey(" ", " ", 102, 134, 256, this.HandleKeyClick);
            this.revealButton = CreateKey("Caps", "Caps", 6, 70, 46, this.HandleRevealToggle);
            this.maskButton = CreateKey("Shift", "Shift", 6, 102, 62, this.HandleMaskToggle);
            this.toolTip.SetToolTip(this.revealButton, this.revealButton.Text);
            this.toolTip.SetToolTip(this.maskButton, this.maskButton.Text);
            this.BackColor = Color.FromArgb(214, 232, 248);
            this.ClientSize = new Size(486, 168);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.HandleFormLoad);
            this.Activated += new EventHandler(this.HandleFormActivated);
            this.FormClosing += new FormClosingEventHandler(this.HandleFormClosing);
            this.LocationChanged += new EventHandler(this.HandleRestorePosition);
            this.ResumeLayout(false);
        }

        private SkinButton CreateKey(string text, string tag, int x, int y, int width, EventHandler click)
        {
            SkinButton key = new SkinButton();
            key.Text = text;
            key.Tag = tag;
            key.Location = new Point(x, y);
            key.Size = new Size(width, 28);
            key.TabStop = false;
            key.Click += click;
            this.Controls.Add(key);
            return key;
        }

        private static string ConvertFromCode(int id)
        {
            return Resources2.ResourceLookup.GetString(id);
        }

        private Size regionSize;

        /// <summary>
        /// 圆角窗体：只在尺寸变化时重建区域，因为设置区域会重绘窗体
        /// </summary>
        private void ApplyRoundedRegion(Form form, int radius)
        {
            if (form.Size == regionSize)
            {
                return;
            }
            regionSize = form.Size;
            SkinTools.CreateRegion(form, new Rectangle(Point.Empty, form.Size), radius, RoundStyle.All);
        }

        private static Image GetNormalImage(SkinButton button) { return button.NormlBack; }

        private static Image GetMouseImage(SkinButton button) { return button.MouseBack; }

        private static Image GetDownImage(SkinButton button) { return button.DownBack; }

        private static void SetNormalImage(SkinButton button, Image image) { button.NormlBack = image; }

        private static void SetMouseImage(SkinButton button, Image image) { button.MouseBack = image; }

        /// <summary>
        /// 只留一个软键盘：载入或激活的这一个关闭其余的
        /// </summary>
        private static void CloseForm(Form form)
        {
            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (open is PassKey && open != form)
                {
                    open.Close();
                }
            }
        }

        private static void ReleaseResource(System.ComponentModel.IContainer container)
        {
            container.Dispose();
        }

        private void ReleaseFormResources(Form form, bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
