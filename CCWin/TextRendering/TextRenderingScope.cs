/*
 * Temporarily sets a Graphics object's text rendering hint, anti-aliasing by default, and puts the
 * earlier hint back on Dispose, so a using block can draw text without leaving the change behind.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;

namespace TextRendering
{
	internal class TextRenderingScope : IDisposable
	{
		private Graphics graphics;

		private TextRenderingHint previousTextRenderingHint;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextRenderingScope(Graphics graphics)
			: this(graphics, TextRenderingHint.AntiAlias)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextRenderingScope(Graphics graphics, TextRenderingHint textRenderingHint)
		{
			this.graphics = graphics;
			// The current hint is captured before it is overwritten so Dispose can restore it.
			previousTextRenderingHint = this.graphics.TextRenderingHint;
			this.graphics.TextRenderingHint = textRenderingHint;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			graphics.TextRenderingHint = previousTextRenderingHint;
		}
	}
}
