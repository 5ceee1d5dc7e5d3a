/*
 * A TextBox that paints a hint string over its client area while the box is empty and unfocused.
 * Setting the watermark text, color or font invalidates the control so the next paint shows the
 * change. WndProc lets the native control handle each message first, then calls DrawWaterText for
 * two specific messages, which draws straight onto the window handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using Resources2;


namespace CCWin.SkinControl
{
	[ToolboxBitmap(typeof(TextBox))]
	public class SkinWaterTextBox : TextBox
	{
		[Category("Skin")]
		[Description("水印文字")]
		public string WaterText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.waterText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.waterText = value;
				// Invalidate forces a repaint, so a new watermark value shows at once instead of
				// waiting for another change to the box.
				this.Invalidate();
			}
		}

		[Description("水印的颜色")]
		[Category("Skin")]
		public Color WaterColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.waterColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.waterColor = value;
				this.Invalidate();
			}
		}

		[Category("Skin")]
		[Description("水印的字体")]
		public Font WaterFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.waterFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.waterFont = value;
				this.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawWaterText(ref Message m)
		{
			using (Graphics graphics = Graphics.FromHwnd(this.Handle))
			{
				graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				// Drawing happens only when the box holds no text, a watermark is set and the
				// control lacks focus; in every other case the native paint is left as is, so
				// typing or focusing hides the hint.
				if (this.Text.Length != 0 || string.IsNullOrEmpty(this.waterText) || this.Focused)
				{
					return;
				}
				// Text wider than the client area is cut with an ellipsis; single-line boxes
				// center it vertically, multiline boxes keep it at the top, and right-to-left
				// layout right-aligns it.
				TextFormatFlags textFormatFlags = TextFormatFlags.EndEllipsis;
				if (!this.Multiline)
				{
					textFormatFlags |= TextFormatFlags.VerticalCenter;
				}
				if (this.RightToLeft == RightToLeft.Yes)
				{
					textFormatFlags |= (TextFormatFlags.Right | TextFormatFlags.RightToLeft);
				}
				TextRenderer.DrawText(graphics, this.waterText, this.waterFont, this.ClientRectangle, this.waterColor, textFormatFlags);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			// The base call runs first so the watermark is drawn on top of the native paint rather
			// than erased by it.
			base.WndProc(ref m);
			if (m.Msg == 15 || m.Msg == 307)
			{
				this.DrawWaterText(ref m);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinWaterTextBox()
		{
			// The empty default means nothing is drawn until WaterText is set; the color is
			// mid-gray and the font uses a family name looked up from resources.
			this.waterText = string.Empty;
			this.waterColor = Color.FromArgb(127, 127, 127);
			this.waterFont = new Font(new FontFamily((string)ResourceLookup.GetString(15138)), 8.5f);
		}

		private string waterText;

		private Color waterColor;

		private Font waterFont;
	}
}
