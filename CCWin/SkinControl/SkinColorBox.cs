/*
 * Holds an event-argument type that carries one color, and a designer that removes the design-time
 * resize handles from the control it designs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 颜色改变事件参数
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        private Color _Color;
        public Color Color
        {
            get { return _Color; }
        }
        /// <summary>
        /// The color is set only here, and the property has no setter.
        /// </summary>
        public ColorChangedEventArgs(Color clr)
        {
            _Color = clr;
        }
    }

    public class ColorBoxDesginer : ControlDesigner
    {

        public override SelectionRules SelectionRules
        {
            get
            {
                // Clearing the AllSizeable bits removes the resize handles and keeps the base
                // designer's other rules, such as moving.
                return base.SelectionRules & ~SelectionRules.AllSizeable;
            }
        }
    }

}
