using CCWin.Properties;
using CCWin.SkinClass;
namespace CCWin.SkinControl
{
    partial class SkinMonthCalendar
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblStatus;
        private SkinButton btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblPrevYear;
        private System.Windows.Forms.Label lblPrevMonth;
        private System.Windows.Forms.Label lblNextMonth;
        private System.Windows.Forms.Label lblNextYear;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinMonthCalendar));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblPrevYear = new System.Windows.Forms.Label();
            this.lblPrevMonth = new System.Windows.Forms.Label();
            this.lblNextMonth = new System.Windows.Forms.Label();
            this.lblNextYear = new System.Windows.Forms.Label();
            this.btnClose = new SkinButton();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.Location = new System.Drawing.Point(0, 157);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(180, 18);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(44, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(59, 12);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "";
            // 
            // lblPrevYear
            // 
            this.lblPrevYear.BackColor = System.Drawing.Color.Transparent;
            this.lblPrevYear.Image = Resources.LoadBitmap16748();
            this.lblPrevYear.Location = new System.Drawing.Point(5, 5);
            this.lblPrevYear.Name = "lblPrevYear";
            this.lblPrevYear.Size = new System.Drawing.Size(13, 13);
            this.lblPrevYear.TabIndex = 3;
            this.lblPrevYear.Click += new System.EventHandler(this.skinLabel7_Click);
            this.lblPrevYear.MouseEnter += new System.EventHandler(this.skinLabel7_MouseEnter);
            this.lblPrevYear.MouseLeave += new System.EventHandler(this.skinLabel7_MouseLeave);
            // 
            // lblPrevMonth
            // 
            this.lblPrevMonth.BackColor = System.Drawing.Color.Transparent;
            this.lblPrevMonth.Image = Resources.LoadBitmap16786();
            this.lblPrevMonth.Location = new System.Drawing.Point(23, 5);
            this.lblPrevMonth.Name = "lblPrevMonth";
            this.lblPrevMonth.Size = new System.Drawing.Size(13, 13);
            this.lblPrevMonth.TabIndex = 4;
            this.lblPrevMonth.Click += new System.EventHandler(this.skinLabel10_Click);
            this.lblPrevMonth.MouseEnter += new System.EventHandler(this.skinLabel3_MouseEnter);
            this.lblPrevMonth.MouseLeave += new System.EventHandler(this.skinLabel3_MouseLeave);
            // 
            // lblNextMonth
            // 
            this.lblNextMonth.BackColor = System.Drawing.Color.Transparent;
            this.lblNextMonth.Image = Resources.LoadBitmap16824();
            this.lblNextMonth.Location = new System.Drawing.Point(124, 5);
            this.lblNextMonth.Name = "lblNextMonth";
            this.lblNextMonth.Size = new System.Drawing.Size(13, 13);
            this.lblNextMonth.TabIndex = 5;
            this.lblNextMonth.Click += new System.EventHandler(this.skinLabel13_Click);
            this.lblNextMonth.MouseEnter += new System.EventHandler(this.skinLabel5_MouseEnter);
            this.lblNextMonth.MouseLeave += new System.EventHandler(this.skinLabel5_MouseLeave);
            // 
            // lblNextYear
            // 
            this.lblNextYear.BackColor = System.Drawing.Color.Transparent;
            this.lblNextYear.Image = Resources.LoadBitmap16862();
            this.lblNextYear.Location = new System.Drawing.Point(141, 5);
            this.lblNextYear.Name = "lblNextYear";
            this.lblNextYear.Size = new System.Drawing.Size(13, 13);
            this.lblNextYear.TabIndex = 6;
            this.lblNextYear.Click += new System.EventHandler(this.skinLabel16_Click);
            this.lblNextYear.MouseEnter += new System.EventHandler(this.skinLabel15_MouseEnter);
            this.lblNextYear.MouseLeave += new System.EventHandler(this.skinLabel15_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.CheckedImage = null;
            this.btnClose.ControlState = ControlState.Normal;
            this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
            this.btnClose.DrawType = DrawStyle.Img;
            this.btnClose.IsChecked = false;
            this.btnClose.Location = new System.Drawing.Point(159, 3);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(16, 16);
            this.btnClose.TabIndex = 1;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            // 
            // SkinMonthCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNextYear);
            this.Controls.Add(this.lblNextMonth);
            this.Controls.Add(this.lblPrevMonth);
            this.Controls.Add(this.lblPrevYear);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblStatus);
            this.Name = "SkinMonthCalendar";
            this.Size = new System.Drawing.Size(180, 180);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
