/*
 * Shows a month grid inside a user control: seven weekday header labels and 42 day labels are
 * built in code, and RefreshDateTimeView fills them from the field dt, which holds the displayed
 * month. The four arrow labels move dt by one month or one year and refill the grid. Hovering a
 * day cell highlights it and shows its date in lblStatus. Clicking a day writes a date string into
 * the owning SkinDateTimePicker and closes its drop-down. CreateSkin must run before
 * RefreshDateTimeView, because the refresh finds its cells by the names CreateSkin gives them.
 */
using CCWin.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;
namespace CCWin.SkinControl
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.MonthCalendar))]////设置工具箱里的图标
    public partial class SkinMonthCalendar : UserControl
    {
        private Image IMG_BODY = Resources.LoadBitmap16900();
        /// <summary>
        /// Indexed by (int)DayOfWeek, so Sunday is 0 and Saturday is 6.
        /// </summary>
        private string[] Weeks = new string[] { "日", "一", "二", "三", "四", "五", "六" };
        /// <summary>
        /// The 42 dates (six weeks of seven days) behind the grid cells, including the leading and
        /// trailing days from the neighbouring months.
        /// </summary>
        private DateTime[] day;
        /// <summary>
        /// The hosting picker. It stays null with the parameterless constructor, and then day
        /// clicks and the close button do nothing.
        /// </summary>
        public SkinDateTimePicker SkinTimerPicker;
        /// <summary>
        /// The displayed month. Only its Year and Month drive the grid and the text written to the
        /// picker.
        /// </summary>
        private DateTime dt;

        private DateTime StartDate { get; set; }
        private DateTime EndDate { get; set; }

        /// <summary>
        /// 初始化控件.
        /// </summary>
        public SkinMonthCalendar()
        {
            InitializeComponent();
            // Must match the 42 cells CreateSkin creates, named label0 to label41.
            day = new DateTime[42];
            SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            btnClose.BackgroundImage = Resources.LoadBitmap16938();
            this.BackgroundImage = IMG_BODY;
            UpdateStyles();
            // Creates the cells the refresh below looks up by name. Without them ControlA would
            // return null.
            CreateSkin();
            dt = new DateTime(2010, 2, 1);
            RefreshDateTimeView(dt.Year, dt.Month);
        }
        public SkinMonthCalendar(SkinDateTimePicker AlPicker)
        {
            InitializeComponent();
            day = new DateTime[42];
            this.BackColor = Color.Transparent;
            SkinTimerPicker = AlPicker;
            btnClose.BackgroundImage = Resources.LoadBitmap16938();
            this.BackgroundImage = IMG_BODY;
            dt = DateTime.Today;
            CreateSkin();
            RefreshDateTimeView(dt.Year, dt.Month);
            // Shows today's weekday and date in the status line.
            lblStatus.Text = Weeks[(int)DateTime.Today.DayOfWeek] + "  " + DateTime.Today.Year + "年" + DateTime.Today.Month + "月" + DateTime.Today.Day;
        }

        /// <summary>
        /// Header label i sits at x = 3 + i*25, and day cell index r*7 + c sits at x = 1 + c*25, y
        /// = 47 + r*18. For example, index 9 is row 1, column 2, at (51, 65). The Sunday and
        /// Saturday headers are drawn red.
        /// </summary>
        private void CreateSkin()
        {
            SkinLabel[] slab;
            string[] it2;
            SkinLabel[] array;
            it2 = new string[7];
            slab = new SkinLabel[7];
            array = new SkinLabel[42];
            it2[0] = "日";
            it2[1] = "一";
            it2[2] = "二";
            it2[3] = "三";
            it2[4] = "四";
            it2[5] = "五";
            it2[6] = "六";
            for (int i = 0; i < it2.Length; i++)
            {
                slab[i] = new SkinLabel();
                slab[i].Text = it2[i];
                slab[i].ArtTextStyle = ArtTextStyle.None;
                slab[i].Font = new Font("宋体", 9.5f, System.Drawing.FontStyle.Regular);
                slab[i].Location = new Point(3 + i * 25, 25);
                slab[i].Width = 20;
                slab[i].Height = 16;
                slab[i].ForeColor = Color.FromArgb(255, 44, 74, 137);
                if (i == 6)
                {
                    slab[6].ForeColor = Color.FromArgb(255, 128, 128);
                }
                else if (i==0)
                {
                    slab[0].ForeColor= Color.FromArgb(255, 128, 128);
                }
            }
            Controls.AddRange(slab);
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    array[i * 7 + j] = new SkinLabel();
                    array[i * 7 + j].ArtTextStyle = ArtTextStyle.None;
                    // RefreshDateTimeView finds each cell again through this name.
                    array[i * 7 + j].Name = "label" + (i * 7 + j).ToString();
                    array[i * 7 + j].Font = new Font("宋体", 8f);
                    int x = 1 + j * 25;
                    int y = 47 + i * 18;
                    array[i * 7 + j].Location = new Point(x, y);
                    array[i * 7 + j].Width = 23;
                    array[i * 7 + j].Height = 14;
                    array[i * 7 + j].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    array[i * 7 + j].MouseEnter += skinLabel1_MouseEnter;
                    array[i * 7 + j].MouseLeave += skinLabel1_MouseLeave;
                    // All 42 cells share these handlers, and the sender tells them apart.
                    array[i * 7 + j].MouseClick += vLbtn_MouseClick;
                }
            }
            Controls.AddRange(array);
        }
        /// <summary>
        /// 刷新日期视图：标题显示年月，42 个日格从该月 1 日所在周的星期日排起，不属于该月的日格留空
        /// </summary>
        private void RefreshDateTimeView(int year, int month)
        {
            // Example: February 2010 begins on a Monday (DayOfWeek 1), so start is 31 January and
            // day[1] is 1 February. Cells 1 to 28 get texts 1 to 28, and cells 0 and 29 to 41 stay
            // blank.
            DateTime first = new DateTime(year, month, 1);
            // Columns run Sunday to Saturday, so the 1st sits in column (int)DayOfWeek of the first row.
            DateTime start = first.AddDays(-(int)first.DayOfWeek);
            lblTitle.Text = year + "年" + month + "月";
            for (int i = 0; i < day.Length; i++)
            {
                day[i] = start.AddDays(i);
                // Looks only among this control's direct children.
                Control label = ControlA("label" + i);
                bool inMonth = day[i].Month == month;
                label.Text = inMonth ? day[i].Day.ToString() : "";
                // In-month cells carry their DateTime for the hover handler. Blank cells carry
                // null.
                label.Tag = inMonth ? (object)day[i] : null;
            }
        }
        /// <summary>
        /// Depth-first search that checks p_Control itself first, then each child subtree in order.
        /// It returns the first control with the matching Name, or null.
        /// </summary>
        public static Control FindControl(Control p_Control, string p_ControlName)
        {
            if (p_Control.Name == p_ControlName)
            {
                return p_Control;
            }
            for (int i = 0; i < p_Control.Controls.Count; i++)
            {
                Control cc = FindControl(p_Control.Controls[i], p_ControlName);
                if (cc != null)
                {
                    return cc;
                }
            }
            return null;
        }
        /// <summary>
        /// The ControlCollection string indexer searches only direct children by Name and gives
        /// null when nothing matches.
        /// </summary>
        private Control ControlA(string name)
        {
            return (Control)(this.Controls[name]);
        }

        private void skinLabel1_MouseLeave(object sender, EventArgs e)
        {
            SkinLabel label = (SkinLabel)sender;
            label.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Highlights the cell and shows its weekday and date. Blank cells, whose Tag is null, show
        /// today's date instead.
        /// </summary>
        private void skinLabel1_MouseEnter(object sender, EventArgs e)
        {
            SkinLabel label = (SkinLabel)sender;
            label.BackColor = Color.FromArgb(168, 219, 255);
            if (label.Tag != null)
            {
                DateTime dtime = Convert.ToDateTime(label.Tag);
                lblStatus.Text = Weeks[(int)dtime.DayOfWeek] + "  " + dtime.Year + "-" + dtime.Month + "-" + dtime.Day;
            }
            else
            {
                lblStatus.Text = Weeks[(int)DateTime.Today.DayOfWeek] + "  " + DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day;
            }
        }

        /// <summary>
        /// Joins dt's year and month with the cell's text. For example, February 2010 with cell
        /// "14" gives "2010-2-14".
        /// </summary>
        private void vLbtn_MouseClick(object sender, MouseEventArgs e)
        {
            SkinLabel label = (SkinLabel)sender;
            if(SkinTimerPicker != null)
            {
                SkinTimerPicker.text = dt.Year + "-" + dt.Month + "-" + label.Text;
                SkinTimerPicker.SkinDropDownClose();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if(SkinTimerPicker!= null)
                SkinTimerPicker.SkinDropDownClose();
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            lblStatus.Text = "";
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            lblStatus.Text = "";
        }

        /// <summary>
        /// AddYears and AddMonths keep the year and month consistent. The day of dt is clamped to
        /// the target month's length, for example 31 January plus one month becomes 28 February
        /// 2010. Only the year and month go on to the refresh.
        /// </summary>
        private void skinLabel7_Click(object sender, EventArgs e)
        {
            dt = dt.AddYears(-1);
            RefreshDateTimeView(dt.Year, dt.Month);
        }

        private void skinLabel10_Click(object sender, EventArgs e)
        {
            dt = dt.AddMonths(-1);
            RefreshDateTimeView(dt.Year, dt.Month);
        }

        private void skinLabel13_Click(object sender, EventArgs e)
        {
            dt = dt.AddMonths(1);
            RefreshDateTimeView(dt.Year, dt.Month);
        }

        private void skinLabel16_Click(object sender, EventArgs e)
        {
            dt = dt.AddYears(1);
            RefreshDateTimeView(dt.Year, dt.Month);
        }

        /// <summary>
        /// Uses the same highlight colour as the day cells, and the matching MouseLeave handler
        /// restores transparency.
        /// </summary>
        private void skinLabel7_MouseEnter(object sender, EventArgs e)
        {
            lblPrevYear.BackColor = Color.FromArgb(168, 219, 255);
        }

        private void skinLabel7_MouseLeave(object sender, EventArgs e)
        {
            lblPrevYear.BackColor = Color.Transparent;
        }

        private void skinLabel3_MouseEnter(object sender, EventArgs e)
        {
            lblPrevMonth.BackColor = Color.FromArgb(168, 219, 255);
        }

        private void skinLabel3_MouseLeave(object sender, EventArgs e)
        {
            lblPrevMonth.BackColor = Color.Transparent;
        }

        private void skinLabel5_MouseEnter(object sender, EventArgs e)
        {
            lblNextMonth.BackColor = Color.FromArgb(168, 219, 255);
        }

        private void skinLabel5_MouseLeave(object sender, EventArgs e)
        {
            lblNextMonth.BackColor = Color.Transparent;
        }

        private void skinLabel15_MouseEnter(object sender, EventArgs e)
        {
            lblNextYear.BackColor = Color.FromArgb(168, 219, 255);
        }

        private void skinLabel15_MouseLeave(object sender, EventArgs e)
        {
            lblNextYear.BackColor = Color.Transparent;
        }
    }
}
