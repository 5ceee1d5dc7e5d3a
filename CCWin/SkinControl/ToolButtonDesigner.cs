/*
 * Design-time behavior for a control: at design time it draws a dotted outline and removes resize
 * handles while keeping the other selection options.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

namespace CCWin.SkinControl
{
    public class ToolButtonDesigner : ControlDesigner
    {
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            Pen pen1 = new Pen(Color.SteelBlue, 1f);
            pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // The width is the clip width minus one, so the right edge stays inside. The height is
            // fixed at 20, not the control's height.
            pe.Graphics.DrawRectangle(pen1, 0, 0, pe.ClipRectangle.Width - 1, 20);
            pen1.Dispose();
            base.OnPaintAdornments(pe);
        }

        public override SelectionRules SelectionRules
        {
            get
            {
                // ANDing with the complement clears only the four sizeable flags.
                return base.SelectionRules & 
                           ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable | 
                              SelectionRules.LeftSizeable | SelectionRules.RightSizeable);
            }
        }
    }
}
