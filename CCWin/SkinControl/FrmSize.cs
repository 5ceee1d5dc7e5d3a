/*
 * A small fixed-size dialog for editing a width and a height, starting from the Size passed to the
 * constructor, with the edited value read back through ImageSize. Each text box's Validating
 * handler parses its text into imgSize and marks the box white when the parse succeeds and yellow
 * when it fails. OK closes the dialog with DialogResult.OK only while both boxes are white, and
 * button and form texts come from a numeric resource lookup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
 
using System.Text;

namespace CCWin.SkinControl
{
    public class FrmSize : Form
    {
        /// <summary>
        /// Holds the size shown on load; each successful validation overwrites one of its parts.
        /// </summary>
        Size imgSize;

        private IContainer components = null;
        private TextBox PoImgWidth;
        private TextBox PoImgHeight;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 设置大小值及标题信息
        /// </summary>
        /// <param name="se">Size结构</param>
        public FrmSize(Size se)
        {
            InitializeComponent();
           
            MaximizeBox = false;            //是否显示最大化按钮
            MinimizeBox = false;            //是否显示最小化按钮
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterParent;
            TopMost = true;
            //加载参数
            imgSize = se;
        }

        public Size ImageSize
        {
            get { return imgSize; }
            set { imgSize = value; }
        }

        /// <summary>
        /// Both boxes start white, so OK succeeds if the user changes nothing; the button texts set
        /// here replace those set in InitializeComponent.
        /// </summary>
        private void FrmImgSize_Load(object sender, EventArgs e)
        {
            //加载设置值到窗体
            PoImgWidth.Text = imgSize.Width.ToString(); 
            PoImgHeight.Text = imgSize.Height.ToString();

            PoImgWidth.BackColor = Color.White;
            PoImgHeight.BackColor = Color.White;

            btnOK.Text = GetResourceText(13754);
            btnCancel.Text = GetResourceText(13762);

            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 窗体按钮OK
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs对象</param>
        private void call_OK(object sender, EventArgs e)
        {
            // Background colour is the only validity flag, so one yellow box blocks closing.
            if (PoImgWidth.BackColor == Color.White && PoImgHeight.BackColor == Color.White)
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(GetResourceText(13778));
            }
        }
        /// <summary>
        /// 窗体按钮Cancel
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs对象</param>
        private void call_Cancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 输入检证宽与高之值
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs对象</param>
        private void call_WH_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;

            try
            {
                // Empty, non-numeric or out-of-range text such as "abc" throws, turns the box
                // yellow and leaves imgSize unchanged, while "-5" parses and is stored.
                int numVal = int.Parse(tb.Text);    //如不为数字，抛出异常
                // Both boxes share this handler, so any sender other than the width box updates
                // the height.
                if (tb == PoImgWidth)                //宽度检证
                    imgSize.Width = numVal;
                else
                    imgSize.Height = numVal;

                tb.BackColor = Color.White;
            }
            catch
            {
                tb.BackColor = Color.Yellow;
            }
        }

        private static string GetResourceText(int id)
        {
            return Resources2.ResourceLookup.GetString(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PoImgWidth = new TextBox();
            this.PoImgHeight = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // PoImgWidth
            // 
            this.PoImgWidth.Location = new Point(15, 12);
            this.PoImgWidth.Name = GetResourceText(12084);
            this.PoImgWidth.Size = new Size(60, 20);
            this.PoImgWidth.TabIndex = 0;
            this.PoImgWidth.Validating += new CancelEventHandler(this.call_WH_Validating);
            // 
            // PoImgHeight
            // 
            this.PoImgHeight.Location = new Point(15, 41);
            this.PoImgHeight.Name = GetResourceText(13836);
            this.PoImgHeight.Size = new Size(60, 20);
            this.PoImgHeight.TabIndex = 1;
            this.PoImgHeight.Validating += new CancelEventHandler(this.call_WH_Validating);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(81, 10);
            this.btnOK.Name = GetResourceText(13856);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = GetResourceText(13856);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.call_OK);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(81, 39);
            this.btnCancel.Name = GetResourceText(13874);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = GetResourceText(13874);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.call_Cancel);
            // 
            // FrmSize
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(171, 73);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.PoImgHeight);
            this.Controls.Add(this.PoImgWidth);
            this.Name = GetResourceText(13892);
            this.Text = GetResourceText(13892);
            this.Load += new EventHandler(this.FrmImgSize_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
