/*
 * Shows a captured bitmap in a borderless, topmost window that can be dragged, zoomed with the
 * wheel, nudged and resized from the keyboard, and copied or saved either at native size or at the
 * size on screen. The code keeps the window two pixels larger than the drawn image, one border
 * pixel per side, so sizes convert with +2 and -2 throughout. Displayed size is baseSize times
 * zoom: the wheel changes zoom, while key and dialog resizes change the size and derive baseSize
 * back from it. SetBoundsCore clamps every resize and sets the minimum and full-screen flags that
 * the wheel handler reads. OnPaint recomputes the save hot spots that OnMouseMove and OnMouseClick
 * hit-test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
	/// <summary>
	/// 显示截图的窗体
	/// </summary>
	public partial class FrmOut : Form
	{
		/// <summary>
		/// Owned by the form from construction and disposed in the FormClosing handler, so no copy
		/// or save can use it after the form closes.
		/// </summary>
		private Bitmap sourceImage;
		/// <summary>
		/// Client-coordinate point where the button went down; dragging subtracts it from the
		/// screen cursor position so that point stays under the cursor.
		/// </summary>
		private Point mouseDownPoint;
		/// <summary>
		/// Gates both the hover overlay in OnPaint and wheel zooming in OnMouseWheel.
		/// </summary>
		private bool isMouseInside;
		/// <summary>
		/// Toggled by FlashLoop on a background thread so the overlay blinks without the mouse
		/// inside.
		/// </summary>
		private bool isFlashing;
		/// <summary>
		/// Set by SetBoundsCore when either dimension sits at its lower limit; OnMouseWheel then
		/// stops re-anchoring the window.
		/// </summary>
		private bool isMinimumSize;
		private bool isFullScreen;
		/// <summary>
		/// Unzoomed image size; window size is baseSize times zoom plus the 2-pixel border.
		/// </summary>
		private Size baseSize;
		/// <summary>
		/// Starts at 1.0 in OnLoad and moves in steps of 0.1 per wheel notch.
		/// </summary>
		private float zoom;
		/// <summary>
		/// Hit rectangles for the two save squares, assigned only while the overlay is painted;
		/// until then they are empty and no hover can match.
		/// </summary>
		private Rectangle saveOriginalRect;
		private Rectangle saveCurrentRect;
		private bool isOverSaveOriginal;
		private bool isOverSaveCurrent;
		private bool isOverMenuButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem copyOriginalMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyCurrentMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveOriginalMenuItem;
		private System.Windows.Forms.ToolStripSeparator separator1;
		private System.Windows.Forms.ToolStripMenuItem saveCurrentMenuItem;
		private System.Windows.Forms.ToolStripSeparator separator2;
		private System.Windows.Forms.ToolStripMenuItem feedbackMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resizeMenuItem;
		private System.Windows.Forms.ToolStripSeparator separator3;

		internal static void InitializeBase(object a) { }

		public FrmOut(Bitmap bmp)
		{
			InitializeBase(this);
			InitializeComponent();

			this.FormBorderStyle = FormBorderStyle.None;
			this.TopMost = true;
			this.sourceImage = bmp;

			// Disposes the bitmap passed to the constructor, so the caller must not keep using it
			// once the form closes.
			this.FormClosing += delegate(object sender, FormClosingEventArgs args)
			{
				this.sourceImage.Dispose();
			};

			// Every frame is painted by OnPaint into a double buffer, and ResizeRedraw repaints
			// the whole client on each size change because the image is stretched to fill it.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// 从外部获取截屏得到的图片
		/// </summary>
		public Bitmap SourceImage
		{
			// Returns the same instance the form disposes when it closes.
			get
			{
				return sourceImage;
			}
		}
		/// <summary>
		/// 载入时加载影响界面的属性
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Example: a 300x200 capture gives a 302x202 window; a 50x10 capture is raised to
			// 100x30 by SetBoundsCore.
			this.Width = sourceImage.Width + 2;
			this.Height = sourceImage.Height + 2;

			baseSize = sourceImage.Size;
			this.zoom = 1.0f;

			// Blinks the overlay once on show so the size readout and hot spots are seen.
			this.StartFlash();
		}

		/// <summary>
		/// 单击鼠标：关闭窗体或保存图像
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// A right click outside the corner button closes the form and returns at once, so no
			// save runs after the source image is disposed.
			if (e.Button == MouseButtons.Right && !this.isOverMenuButton)
			{
				this.Close();
				return;
			}
			// The 20x20 top-right corner is the menu-button zone; a left click there closes the
			// form.
			if (e.Button == MouseButtons.Left && e.X >= this.Width - 20 && e.Y <= 20)
			{
				this.Close();
			}
			// Hover flags come from OnMouseMove, so a click saves only when the cursor is over a
			// save square drawn by OnPaint.
			if (this.isOverSaveCurrent)
			{
				this.SaveImage(false);
			}
			if (this.isOverSaveOriginal)
			{
				this.SaveImage(true);
			}
			base.OnMouseClick(e);
		}

		/// <summary>
		/// 双击鼠标
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			// Double-click toggles between maximized and normal; only restoring replays the flash.
			if (this.WindowState == FormWindowState.Normal)
			{
				this.WindowState = FormWindowState.Maximized;
				return;
			}
			this.WindowState = FormWindowState.Normal;
			this.StartFlash();
		}
		

		/// <summary>
		/// 鼠标按下确定起始点
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			mouseDownPoint = e.Location;
			base.OnMouseDown(e);
		}
		
		/// <summary>
		/// 鼠标的移动
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Middle)
			{
				// Example: pressed at client (10,5), cursor now at screen (500,300), so Location
				// becomes (490,295).
				this.Location = new Point(MousePosition.X - mouseDownPoint.X, MousePosition.Y - mouseDownPoint.Y);
			}

			// Each hover flag is changed and repainted only when it flips, not on every mouse
			// move.
			if (this.saveOriginalRect.Contains(e.Location))
			{
				if (!isOverSaveOriginal)
				{
					isOverSaveOriginal = true;
					this.Invalidate(isOverSaveOriginal);
				}
			}
			else if (isOverSaveOriginal)
			{
				isOverSaveOriginal = false;
				this.Invalidate(isOverSaveOriginal);
			}

			if (this.saveCurrentRect.Contains(e.Location))
			{
				if (!this.isOverSaveCurrent)
				{
					this.isOverSaveCurrent = true;
					this.Invalidate(saveCurrentRect);
				}
			}
			else if (this.isOverSaveCurrent)
			{
				this.isOverSaveCurrent = false;
				this.Invalidate(saveCurrentRect);
			}

			// Hovering the corner attaches the context menu so a right-click there opens it;
			// leaving detaches it, so a right-click elsewhere reaches the close branch in
			// OnMouseClick.
			if (e.X >= this.Width - 20 && e.Y <= 20)
			{
				if (!this.isOverMenuButton)
				{
					this.isOverMenuButton = true;
					ContextMenuStrip = this.contextMenu;
					// Same area that OnPaint fills red while the corner is hovered.
					this.Invalidate(new Rectangle(this.Width - 20, 1, 19, 19));
				}
			}
			else if (this.isOverMenuButton)
			{
				this.isOverMenuButton = false;
				ContextMenuStrip = null;
				this.Invalidate(new Rectangle(this.Width - 20, 1, 19, 19));
			}

			base.OnMouseMove(e);
		}
		
		/// <summary>
		/// 鼠标移动进入窗体
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.isMouseInside = true;
			this.Invalidate();
			base.OnMouseEnter(e);
		}
		
		/// <summary>
		/// 鼠标移动离开窗体
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			// Clears the save hover flags so the squares do not stay highlighted after the cursor
			// leaves.
			this.isOverSaveCurrent = this.isOverSaveOriginal = this.isMouseInside = false;
			this.Invalidate();
			base.OnMouseLeave(e);
		}
		/// <summary>
		/// 滚动鼠标实现缩放效果
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			float num;
			num = 0;
			if (this.isMouseInside)
			{
				if (e.Delta > 0)
				{
					// Growth stops only once both dimensions reach the primary screen size.
					if (this.Width >= Screen.PrimaryScreen.Bounds.Width && this.Height >= Screen.PrimaryScreen.Bounds.Height)
					{ return; }
					num = 0.1F;
				}
				else if (e.Delta < 0)
				{
					// Shrinking stops only once both dimensions sit at the 100x30 floor.
					if (this.Width <= 100 && this.Height <= 30)
					{ return; }
					num = -0.1F;
				}

				this.zoom += num;

				if (!this.isMinimumSize && !this.isFullScreen)
				{
					// Keeps the image point under the cursor fixed: e.X divided by the old zoom
					// gives the unzoomed offset, times the new zoom gives its new offset. Example:
					// zoom 1.0 to 1.1, e.X 100, cursor X 600: offset 110, so Left becomes 490.
					// Skipped while the last bounds hit a limit.
					this.Left = (int)(MousePosition.X - (int)(e.X / (this.zoom - num)) * this.zoom);
					this.Top = (int)(MousePosition.Y - (int)(e.Y / (this.zoom - num)) * this.zoom);
				}
				// Example: baseSize 300x200 at zoom 1.1 gives a 332x222 window, before
				// SetBoundsCore clamps it.
				this.Width = (int)(baseSize.Width * this.zoom + 2);
				this.Height = (int)(baseSize.Height * this.zoom + 2);
			}

			base.OnMouseWheel(e);
		}

		/// <summary>
		/// 绘制需要显示的界面
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (sourceImage == null)
			{
				MessageBox.Show("绘图遇到问题!");//屏幕画面未能正确读取
				this.Close();
			}
			Graphics graphics = e.Graphics;
			// The image is stretched to the client area inside the border, so what shows follows
			// the window size rather than zoom itself.
			graphics.DrawImage(sourceImage, 1, 1, this.Width - 2, this.Height - 2);
			graphics.DrawRectangle(Pens.Cyan, 0, 0, this.Width - 1, this.Height - 1);

			// The dim overlay with readout, corner button and save squares appears only while
			// hovered or flashing.
			if (isMouseInside || isFlashing)
			{
				SolidBrush brush = new SolidBrush(Color.FromArgb(150, 0, 0, 0));
				try
				{
					graphics.FillRectangle(brush, 1, 1, this.Width - 2, this.Height - 2);
					brush.Color = Color.FromArgb(150, 0, 255, 255);

					StringFormat sf = new StringFormat();
					// Native size and horizontal scale, then the shown size and vertical scale,
					// each scale with at most one decimal. Example: 300 wide shown at 330 gives
					// 1.1.
					string msg = string.Concat("", this.sourceImage.Width, "×", this.sourceImage.Height, "",
						 (1.0 * (this.Width - 2) / this.sourceImage.Width).ToString("0.#"), "  ",
						 this.Width - 2, "×", this.Height - 2, "",
						 (1.0 * (this.Height - 2) / this.sourceImage.Height).ToString("0.#"), "");
					sf.SetTabStops(0f, new float[] { 60f, 60f });
					// Measures the text within the window width so the backing box fits the
					// wrapped readout.
					Rectangle rect = new Rectangle(new Point(1, 1), graphics.MeasureString(msg, this.Font, this.Width, sf).ToSize());
					rect.Inflate(1, 1);
					graphics.FillRectangle(brush, rect);
					graphics.DrawString(msg, this.Font, Brushes.Wheat, rect, sf);

					// Bottom band two font lines tall, holding the two save squares.
					rect = new Rectangle(0, this.Height - 2 * this.Font.Height - 1, this.Width, this.Font.Height * 2);
					sf.Alignment = StringAlignment.Far;
					graphics.FillRectangle(brush, rect);
					graphics.DrawString("", this.Font, Brushes.Wheat, rect, sf);
					graphics.DrawString("1 1: ", this.Font, Brushes.Wheat, rect.X + 12, rect.Y);

					graphics.FillRectangle(brush, this.Width - 21, 1, 20, 20);
					if (this.isOverMenuButton)
					{
						graphics.FillRectangle(Brushes.Red, this.Width - 20, 1, 19, 19);
					}

					brush.Color = this.isOverSaveOriginal ? Color.Red : Color.Wheat;
					// Recomputed on every overlay paint so the squares track the band as the
					// window height changes; one sits beside each line of the band.
					this.saveOriginalRect = new Rectangle(2, rect.Y + 2, 10, this.Font.Height - 3);
					graphics.FillRectangle(brush, this.saveOriginalRect);

					brush.Color = this.isOverSaveCurrent ? Color.Red : Color.Wheat;
					this.saveCurrentRect =
						 new Rectangle(2, rect.Y + this.Font.Height + 1, 10,
						 this.Font.Height - 2);
					graphics.FillRectangle(brush, this.saveCurrentRect);
				}
				finally
				{
					if (brush != null)
					{
						brush.Dispose();
					}
				}
			}

			base.OnPaint(e);
		}
		/// <summary>
		/// 键盘控制位置和大小的效果
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			int size;
			// w, s, a and d move the window one pixel; f and h change width, t and g height, by
			// one pixel each.
			switch (e.KeyChar)
			{
				case 'w':
					this.Top = this.Top - 1;
					break;
				case 's':
					this.Top = this.Top + 1;
					break;
				case 'a':
					this.Left = this.Left - 1;
					break;
				case 'd':
					this.Left = this.Left + 1;
					break;
				case 'f':
					size = this.Width - 1;
					this.Width = size;
					// Deriving baseSize from the new width makes later wheel steps scale from it.
					// Example: zoom 1.5, width 302 to 303: (303-2)/1.5 = 200.
					this.baseSize.Width = (int)((size - 2) / this.zoom);
					break;
				case 'h':
					size = this.Width + 1;
					this.Width = size;
					this.baseSize.Width = (int)((size - 2) / this.zoom);
					break;
				case 't':
					{
						size = this.Height - 1;
						this.Height = size;
						this.baseSize.Height = (int)((size - 2) / this.zoom);
						break;
					}
				case 'g':
					{
						size = this.Height + 1;
						this.Height = size;
						this.baseSize.Height = (int)((size - 2) / this.zoom);
						break;
					}
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// 限制窗体的大小和位置
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="specified"></param>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			int num;
			int num1;
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			num = bounds.Width;
			bounds = Screen.PrimaryScreen.Bounds;
			num1 = bounds.Height;
			// Width is kept between 100 and the primary screen width, height between 30 and the
			// screen height. Example: a request of 80x20 becomes 100x30 and sets isMinimumSize.
			if (width < 100)
			{
				width = 100;
			}
			if (width > Screen.PrimaryScreen.Bounds.Width)
			{
				width = num;
			}
			if (height < 30)
			{
				height = 30;
			}
			if (height > Screen.PrimaryScreen.Bounds.Height)
			{
				height = num1;
			}
			// Either dimension at a limit sets its flag, so one clamped side is enough.
			isMinimumSize = width == 100 || height == 30;
			this.isFullScreen = width == num || height == num1;
			if (this.isFullScreen)
			{
				// A full-size window is pinned to the screen's top-left corner.
				x = y = 0;
			}
			base.SetBoundsCore(x, y, width, height, specified);
		}

		/// <summary>
		/// 菜单上“复制原图到剪贴板”点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CopyOriginalMenuItem_Click(object sender, EventArgs e)
		{
			this.CopyToClipboard(true);
		}
		/// <summary>
		/// 菜单上“复制当前大小的图像到剪贴板”点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CopyCurrentMenuItem_Click(object sender, EventArgs e)
		{
			this.CopyToClipboard(false);
		}
		/// <summary>
		/// 菜单上“保存原图”点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveOriginalMenuItem_Click(object sender, EventArgs e)
		{
			this.SaveImage(true);
		}

		/// <summary>
		/// 菜单上“保存当前大小的图像”点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveCurrentMenuItem_Click(object sender, EventArgs e)
		{
			this.SaveImage(false);
		}

		/// <summary>
		/// 菜单上“重新设置截屏大小”点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ResizeMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog gets the image area without the border; on OK, baseSize is derived from
			// the new size at the current zoom, as the key handler does.
			FrmSize formSize = new FrmSize(new Size(this.Width - 2, this.Height - 2));
			if (formSize.ShowDialog() == DialogResult.OK)
			{
				this.Width = (formSize.ImageSize.Width + 2);
				this.Height = formSize.ImageSize.Height + 2;
				this.baseSize.Width = (int)((this.Width - 2) / this.zoom);
				this.baseSize.Height = (int)((this.Height - 2) / this.zoom);
			}
		}

		/// <summary>
		/// 菜单上显示提示信息的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FeedbackMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("在线反馈");
		}

		/// <summary>
		/// 菜单上关闭窗体的点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CloseMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 启动后台线程让提示信息闪烁几次
		/// </summary>
		private void StartFlash()
		{
			Thread thread;
			// A background thread does not keep the process alive if the app exits mid-flash.
			thread = new Thread(new ThreadStart(this.FlashLoop))
			{
				IsBackground = true
			};
			thread.Start();
		}

		/// <summary>
		/// 切换四次提示信息的显示状态
		/// </summary>
		private void FlashLoop()
		{
			// Four toggles 250 ms apart show, hide, show and hide the overlay, leaving isFlashing
			// as it was, about one second in all.
			for (int i = 0; i < 4; i++)
			{
				this.isFlashing = !this.isFlashing;
				this.Invalidate();
				Thread.Sleep(250);
			}
		}

		/// <summary>
		/// 实现复制效果的方法
		/// </summary>
		/// <param name="original">是否复制原图</param>
		private void CopyToClipboard(bool original)
		{
			if (original)
			{
				Clipboard.SetImage(this.sourceImage);
				return;
			}
			// The current-size copy redraws the source scaled to the client area minus the border,
			// without border or overlay, into a 24-bit bitmap.
			using (Bitmap _bitmap = new Bitmap(this.Width - 2, this.Height - 2, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(_bitmap))
				{
					g.DrawImage(this.sourceImage, 0, 0, _bitmap.Width, _bitmap.Height);
					Clipboard.SetImage(_bitmap);
				}
			}
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="flag">是否保存原图</param>
		private void SaveImage(bool flag)
		{
			SaveFileDialog _fileDialog = new SaveFileDialog();
			_fileDialog.Filter = "JPEG文件|*.jpg|Bitmap文件|*.bmp|所有文件|*.*";
			// FilterIndex is 1-based, so 2 preselects the Bitmap filter.
			_fileDialog.FilterIndex = 2;
			_fileDialog.FileName = this.GetTimeStamp();

			if (_fileDialog.ShowDialog() == DialogResult.OK)
			{
				// Original mode saves a clone so the using block disposes the clone, not
				// sourceImage; current mode draws the scaled image as the clipboard copy does.
				Bitmap _bitmap = flag ? this.sourceImage.Clone() as Bitmap : new Bitmap(this.Width - 2, this.Height - 2, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				using (_bitmap)
				{
					if (!flag)
					{
						using (Graphics g = Graphics.FromImage(_bitmap))
						{
							g.DrawImage(this.sourceImage, 0, 0, this.Width - 2, this.Height - 2);
						}
					}
					// Filter index 1 writes JPEG; index 2 and any other index write Bitmap.
					switch (_fileDialog.FilterIndex)
					{
						case 1://jpg 文件
							{
								_bitmap.Save(_fileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
								break;
							}
						case 2://Bmp 文件
						default:
							{
								_bitmap.Save(_fileDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
								break;
							}
					}
				}
			}
		}

		/// <summary>
		/// 由当前日期和时间生成文件名
		/// </summary>
		/// <returns></returns>
		private string GetTimeStamp()
		{
			DateTime now = DateTime.Now;
			// Short date without slashes followed by long time without colons; both formats follow
			// the current culture, so other separators can remain.
			return now.Date.ToShortDateString().Replace("/", "") + now.ToLongTimeString().Replace(":", "");
		}

		/// <summary>
		/// 释放窗体
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components owns the context menu, so disposing it frees the menu; the source bitmap
			// is released in FormClosing, not here.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 初始化窗体的控件
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOut));
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyOriginalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyCurrentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveOriginalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveCurrentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.separator2 = new System.Windows.Forms.ToolStripSeparator();
			this.feedbackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.separator3 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// contextMenu
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyOriginalMenuItem,
            this.copyCurrentMenuItem,
            this.separator1,
            this.saveOriginalMenuItem,
            this.saveCurrentMenuItem,
            this.separator2,
            this.resizeMenuItem,
            this.separator3,
            this.feedbackMenuItem,
            this.closeMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(185, 198);
			// copyOriginalMenuItem
			this.copyOriginalMenuItem.Name = "copyOriginalMenuItem";
			this.copyOriginalMenuItem.Size = new System.Drawing.Size(184, 22);
			this.copyOriginalMenuItem.Text = "重新设置截屏大小";
			this.copyOriginalMenuItem.Click += new System.EventHandler(this.CopyOriginalMenuItem_Click);
			// copyCurrentMenuItem
			this.copyCurrentMenuItem.Name = "copyCurrentMenuItem";
			this.copyCurrentMenuItem.Size = new System.Drawing.Size(184, 22);
			this.copyCurrentMenuItem.Text = "保存为灰度图";
			this.copyCurrentMenuItem.Click += new System.EventHandler(this.CopyCurrentMenuItem_Click);
			// saveOriginalMenuItem
			this.saveOriginalMenuItem.Name = "saveOriginalMenuItem";
			this.saveOriginalMenuItem.Size = new System.Drawing.Size(184, 22);
			this.saveOriginalMenuItem.Text = "保存图像";
			this.saveOriginalMenuItem.Click += new System.EventHandler(this.SaveOriginalMenuItem_Click);
			// separator1
			this.separator1.Name = "separator1";
			this.separator1.Size = new System.Drawing.Size(181, 6);
			// saveCurrentMenuItem
			this.saveCurrentMenuItem.Name = "saveCurrentMenuItem";
			this.saveCurrentMenuItem.Size = new System.Drawing.Size(184, 22);
			this.saveCurrentMenuItem.Text = "复制图像到剪贴板";
			this.saveCurrentMenuItem.Click += new System.EventHandler(this.SaveCurrentMenuItem_Click);
			// separator2
			this.separator2.Name = "separator2";
			this.separator2.Size = new System.Drawing.Size(181, 6);
			// feedbackMenuItem
			this.feedbackMenuItem.Name = "feedbackMenuItem";
			this.feedbackMenuItem.Size = new System.Drawing.Size(184, 22);
			this.feedbackMenuItem.Text = "退出";
			this.feedbackMenuItem.Click += new System.EventHandler(this.FeedbackMenuItem_Click);
			// closeMenuItem
			this.closeMenuItem.Name = "closeMenuItem";
			this.closeMenuItem.Size = new System.Drawing.Size(184, 22);
			this.closeMenuItem.Text = "在线反馈(鼠标悬停查看QQ)";
			this.closeMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
			// resizeMenuItem
			this.resizeMenuItem.Name = "resizeMenuItem";
			this.resizeMenuItem.Size = new System.Drawing.Size(184, 22);
			this.resizeMenuItem.Text = "关于";
			this.resizeMenuItem.Click += new System.EventHandler(this.ResizeMenuItem_Click);
			// separator3
			this.separator3.Name = "separator3";
			this.separator3.Size = new System.Drawing.Size(181, 6);
			// FrmOut
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(290, 268);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmOut";
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
