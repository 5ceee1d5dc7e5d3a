/*
 * Builds a new TabPage with the same layout, appearance and behaviour settings as a template page,
 * as an extension method called on the template.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace CCWin.SkinControl
{
    /// <summary>
    /// CloneObj
    /// </summary>
    public static class  CloneObj
    {
        /// <summary>
        /// 按模板页的属性创建新的TabPage（不复制子控件）
        /// </summary>
        /// <param name="p">模板页</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TabPage    Clone(this TabPage p) {
            // The new page has its own empty Controls collection and no parent, so the caller must
            // add it to a TabControl and fill it with controls.
            TabPage instance = new TabPage();
            instance.Name = p.Name;
            instance.AutoScroll = p.AutoScroll;
            instance.AutoScrollMargin = p.AutoScrollMargin;
            instance.AutoScrollMinSize = p.AutoScrollMinSize;
            instance.Padding = p.Padding;
            instance.Margin = p.Margin;
            instance.Size = p.Size;
            instance.BackgroundImage = p.BackgroundImage;
            instance.BackgroundImageLayout = p.BackgroundImageLayout;
            instance.BorderStyle = p.BorderStyle;
            instance.Cursor = p.Cursor;
            instance.Font = p.Font;
            instance.ForeColor = p.ForeColor;
            instance.RightToLeft = p.RightToLeft;
            instance.Anchor = p.Anchor;
            instance.AutoSize = p.AutoSize;
            instance.AutoSizeMode = p.AutoSizeMode;
            instance.BackColor = p.BackColor;
            instance.Dock = p.Dock;
            instance.Enabled = p.Enabled;
            // ImageIndex and ImageKey exclude each other in Windows Forms: setting one clears the
            // other. Only the selection the template actually uses is assigned.
            if (string.IsNullOrEmpty(p.ImageKey))
                instance.ImageIndex = p.ImageIndex;
            else
                instance.ImageKey = p.ImageKey;
            instance.Location = p.Location;
            instance.MaximumSize = p.MaximumSize;
            instance.MinimumSize = p.MinimumSize;
            // TabIndex is copied unchanged, so the copy and the template share one tab order value
            // if both sit in the same container.
            instance.TabIndex = p.TabIndex;
            instance.TabStop = p.TabStop;
            // Text becomes the tab header caption, so the copy shows the template's label.
            instance.Text = p.Text;
            instance.ToolTipText = p.ToolTipText;
            instance.UseVisualStyleBackColor = p.UseVisualStyleBackColor;
            instance.Visible = p.Visible;
            // Tag is assigned as a reference, so both pages point to one tag object and changes
            // made through either are seen by both.
            instance.Tag = p.Tag;
            return instance;
        }
    }
}
