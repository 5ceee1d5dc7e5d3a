/*
 * Draws a border around a PanelBase and keeps child controls inside it. When RoundStyle is None
 * the border is a plain rectangle; otherwise it is a rounded outline built from Radius and
 * RoundStyle. The border color comes from ColorTable. The border is painted after the base
 * painting so it lies on top of the background.
 */
using CCWin.SkinClass;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    [ToolboxItem(false), Browsable(false), DesignTimeVisible(false)]
    public class BorderPanel : PanelBase
    {
        public override Rectangle DisplayRectangle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Rectangle displayRectangle = base.DisplayRectangle;
                int borderWidth = BorderWidth;
                // Shrinks the layout area by BorderWidth on every side so docked or anchored
                // children stay clear of the border. For example, with Radius 8 the inset is 2
                // pixels per side.
                displayRectangle.Inflate(-borderWidth, -borderWidth);
                return displayRectangle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BorderPanel()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Runs after base.OnPaint so nothing the base class draws covers the border.
            OnPaintBorder(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPaintBorder(PaintEventArgs e)
        {

            Graphics graphics = e.Graphics;

            Rectangle clientRectangle = this.ClientRectangle;
            // With square corners, ControlPaint.DrawBorder draws a solid rectangle along the
            // client edge and the method stops there.
            if (RoundStyle == RoundStyle.None)
            {
                ControlPaint.DrawBorder(graphics, clientRectangle, ColorTable.Border, ButtonBorderStyle.Solid);
                return;
            }
            using (SmoothingModeGraphics smoothGraphics = new SmoothingModeGraphics(graphics))
            {
                // Builds the same kind of path that PanelBase uses to clip its background, so the
                // outline follows the rounded background edge.
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(clientRectangle, Radius, RoundStyle, true))
                {
                    using (Pen pen = new Pen(ColorTable.Border))
                    {
                        graphics.DrawPath(pen, path);
                    }
                }
            }
        }
    }
}
