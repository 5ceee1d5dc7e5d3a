/*
 * Base for skinned panels that paint their own rounded background. Radius and RoundStyle set the
 * corner shape, and changing either of them, or assigning ColorTable, repaints the control.
 * OnPaintBackground fills only the inside of the rounded outline and paints the parent's
 * background into the corners left outside it. BorderWidth gives derived classes the inset that
 * keeps their content off the curve. The hidden BorderStyle property discards assignments, so the
 * native Panel border stays at the base value.
 */
using CCWin.SkinClass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public abstract class PanelBase : Panel
    {
        /// <summary>
        /// Created on first read of ColorTable, so a null assignment is replaced by a new default
        /// table the next time ColorTable is read.
        /// </summary>
        private PanelColorTable _colorTable;
        private int _radius = 8;
        private RoundStyle _roundStyle = RoundStyle.All;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelColorTable ColorTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_colorTable == null)
                {
                    _colorTable = new PanelColorTable();
                }
                return _colorTable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _colorTable = value;
                this.Invalidate();
            }
        }

        [DefaultValue(8)]
        public int Radius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _radius;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any value below 2 is stored as 2: setting 0 gives a radius of 2. Assigning 1
                // while the radius is already 2 still passes this check, stores 2 again and
                // repaints.
                if (value != _radius)
                {
                    _radius = value < 2 ? 2 : value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(RoundStyle.All)]
        public RoundStyle RoundStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _roundStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _roundStyle)
                {
                    _roundStyle = value;
                    this.Invalidate();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new BorderStyle BorderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BorderStyle;
            }
            // The value is dropped, so the getter keeps returning whatever the base Panel holds.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override bool AutoScroll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.AutoScroll;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.AutoScroll = value;
            }
        }

        protected int BorderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is how far a 45-degree point on the corner arc lies inward from the edge,
                // truncated. For Radius 8: 8 × (1 − 0.7071) ≈ 2.34, giving 2. For the minimum
                // radius of 2 it gives 0.
                if (_roundStyle != RoundStyle.None)
                {
                    return (int)(_radius * (1 - Math.Sin(Math.PI / 4)));
                }
                // Square corners only need room for the one-pixel rectangle border.
                return 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PanelBase()
        {
            // ResizeRedraw rebuilds the rounded path at every new size. Double buffering with all
            // painting in WM_PAINT avoids flicker between the background and border passes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Default painting is used when there is nothing to fill (transparent with no image)
            // or when there are no corners to cut.
            if ((base.BackColor == Color.Transparent && base.BackgroundImage == null) || _roundStyle == RoundStyle.None)
            {
                base.OnPaintBackground(e);
                return;
            }
            Graphics graphics = e.Graphics;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(this.ClientRectangle, _radius, _roundStyle, true))
            {
                // The state is saved so the clip can return to its original value after the inside
                // fill. The path is then excluded so the parent background is drawn only into the
                // corners outside the outline.
                GraphicsState state = graphics.Save();
                graphics.SetClip(path);
                base.OnPaintBackground(e);
                graphics.Restore(state);
                graphics.ExcludeClip(new Region(path));
                ButtonRenderer.DrawParentBackground(graphics, ClientRectangle, this);
                graphics.ResetClip();
            }
        }
    }
}
