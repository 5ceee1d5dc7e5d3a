namespace CCWin
{
    partial class Skin_DevExpress
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.SuspendLayout();
            // 
            // Skin_DevExpress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(144)))), ((int)(((byte)(198)))));
            this.CaptionHeight = 30;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.CloseBoxSize = new System.Drawing.Size(45, 20);
            this.CloseDownBack = global::CCWin.Properties.Resources.LoadBitmap17250();
            this.CloseMouseBack = global::CCWin.Properties.Resources.LoadBitmap17280();
            this.CloseNormlBack = global::CCWin.Properties.Resources.LoadBitmap17312();
            this.ControlBoxOffset = new System.Drawing.Point(8, 8);
            this.ControlBoxSpace = 2;
            this.EffectCaption = CCWin.TitleType.Title;
            this.ICoOffset = new System.Drawing.Point(1, 0);
            this.InnerBorderColor = System.Drawing.Color.White;
            this.MaxDownBack = global::CCWin.Properties.Resources.LoadBitmap18938();
            this.MaxMouseBack = global::CCWin.Properties.Resources.LoadBitmap18964();
            this.MaxNormlBack = global::CCWin.Properties.Resources.LoadBitmap18992();
            this.MaxSize = new System.Drawing.Size(25, 20);
            this.MiniDownBack = global::CCWin.Properties.Resources.LoadBitmap19036();
            this.MiniMouseBack = global::CCWin.Properties.Resources.LoadBitmap19064();
            this.MiniNormlBack = global::CCWin.Properties.Resources.LoadBitmap19094();
            this.MiniSize = new System.Drawing.Size(26, 20);
            this.Name = "DevExpress";
            this.Radius = 1;
            this.RestoreDownBack = global::CCWin.Properties.Resources.LoadBitmap19684();
            this.RestoreMouseBack = global::CCWin.Properties.Resources.LoadBitmap19718();
            this.RestoreNormlBack = global::CCWin.Properties.Resources.LoadRestoreNormalBitmap();
            this.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.Shadow = false;
            this.Text = "DevExpress";
            this.TitleCenter = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
