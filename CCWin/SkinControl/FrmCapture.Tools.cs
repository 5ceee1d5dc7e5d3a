/*
 * Carries out the capture form's toolbar actions: stepping back through edits, saving to BMP or
 * JPEG, copying the result to the clipboard and pasting it into NoteBox, opening it in FrmOut, and
 * placing the tool panels next to the selection. Drawing goes onto the transparent Overlay bitmap.
 * SaveSnapshot merges Overlay into CurrentImage and pushes a copy onto Snapshots, and
 * RefreshPreview pops that stack to go back one step. FindWindowUnderCursor walks the native child
 * windows under the mouse to set the selection. CaptureScreen grabs the primary screen, optionally
 * dimmed with the clipboard image centred on top.
 */
namespace CCWin.SkinControl
{
    using CCWin;
    using CCWin.Win32;
    using CCWin.Win32.Struct;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class FrmCapture : Form
    {
        /// <summary>
        /// Works as undo. It first wipes Overlay so unsaved strokes vanish. With 3 snapshots, the
        /// newest is removed and a copy of index 1 is shown. Popping the last one rebuilds
        /// CurrentImage from GetResultBitmap. If the stack was already empty, it leaves editing
        /// mode instead and hides both panels.
        /// </summary>
        private void RefreshPreview(object sender, EventArgs e)
        {
            using (Graphics graphics = Graphics.FromImage(this.Overlay))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.Clear(Color.Transparent);
            }
            if (this.Snapshots.Count > 0)
            {
                this.Snapshots.RemoveAt(this.Snapshots.Count - 1);
                if (this.Snapshots.Count > 0)
                {
                    // A copy is shown, so later drawing on CurrentImage leaves the stored snapshot
                    // unchanged.
                    this.CurrentImage = this.Snapshots[this.Snapshots.Count - 1].Clone() as Bitmap;
                }
                else
                {
                    this.CurrentImage = (Bitmap) GetResultBitmap(this.ImageBox);
                }
                this.ImageBox.Invalidate();
                return;
            }
            SetControlEnabled(this, false);
            ClearDraw2(this.ImageBox);
            SetIsDrawOperationDot(this.ImageBox, false);
            this.toolPanel.Visible = false;
            this.OptionPanel.Visible = false;
        }

        /// <summary>
        /// Cancelling the dialog returns with the form still open. FilterIndex 2 preselects the
        /// second filter entry.
        /// </summary>
        private void SaveCapture(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = (string) ResolveObject(11906);
            dialog.FilterIndex = 2;
            // The file name is a resolved prefix followed by GetTimestamp.
            dialog.FileName = (string) ResolveObject(11984) + this.GetTimestamp();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Index 1 saves as BMP and index 2 as JPEG. Any other index saves nothing and keeps
            // the form open.
            switch (dialog.FilterIndex)
            {
                case 1:
                    // The image is converted to 24 bits per pixel before the BMP save, which drops
                    // any alpha channel.
                    this.CurrentImage.Clone(new Rectangle(0, 0, this.CurrentImage.Width, this.CurrentImage.Height), PixelFormat.Format24bppRgb).Save(dialog.FileName, ImageFormat.Bmp);
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                    break;

                case 2:
                    this.CurrentImage.Save(dialog.FileName, ImageFormat.Jpeg);
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                    break;
            }
        }

        /// <summary>
        /// The image goes through the system clipboard, so whatever the clipboard held before is
        /// replaced. The form closes with OK even when CurrentImage is null.
        /// </summary>
        private void CommitNotes(object sender, EventArgs e)
        {
            if (this.CurrentImage != null)
            {
                Clipboard.SetImage(this.CurrentImage);
                if (this.NoteBox != null)
                {
                    this.NoteBox.Paste();
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// FrmOut gets its own copy because this form is closing. The Cancel result tells the
        /// caller nothing was confirmed here.
        /// </summary>
        private void PreviewOutput(object sender, EventArgs e)
        {
            new FrmOut(this.CurrentImage.Clone() as Bitmap).Show();
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Same steps as CommitNotes: clipboard, optional paste into NoteBox, then close with OK.
        /// </summary>
        private void ConfirmSelection(object sender, EventArgs e)
        {
            if (this.CurrentImage != null)
            {
                Clipboard.SetImage(this.CurrentImage);
                if (this.NoteBox != null)
                {
                    this.NoteBox.Paste();
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Only while editing is off does the info point follow the cursor, in screen coordinates.
        /// </summary>
        private void PositionOverlay(object sender, EventArgs e)
        {
            if (!GetControlEnabled(this))
            {
                SetInfoPoint2(this.ImageBox, Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Finds the deepest visible window under the cursor and makes its screen rectangle the
        /// selection.
        /// </summary>
        private void FindWindowUnderCursor()
        {
            NativeMethods.Point point = new NativeMethods.Point();
            point.x = Control.MousePosition.X;
            point.y = Control.MousePosition.Y;
            // Flag 3 skips invisible and disabled windows at the top level, while flag 1 below
            // skips only invisible ones.
            IntPtr handle = NativeMethods.ChildWindowFromPointEx(NativeMethods.GetDesktopWindow(), point, 3u);
            if (handle == IntPtr.Zero)
            {
                return;
            }
            IntPtr child = handle;
            while (true)
            {
                // ScreenToClient overwrites point, so the screen coordinates are reloaded at the
                // end of each pass.
                NativeMethods.ScreenToClient(child, ref point);
                child = NativeMethods.ChildWindowFromPointEx(handle, point, 1u);
                // The walk stops when there is no child at the point or the window returns itself.
                if ((child == IntPtr.Zero) || (child == handle))
                {
                    break;
                }
                handle = child;
                point.x = Control.MousePosition.X;
                point.y = Control.MousePosition.Y;
            }
            RECT rect = new RECT();
            NativeMethods.GetWindowRect(handle, ref rect);
            // The RECT edges become width and height, so Left 100 and Right 400 give a width of
            // 300.
            SetImageSelectRect(this.ImageBox, new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top));
        }

        /// <summary>
        /// Only the primary screen is captured, from origin 0,0. The caller owns the returned
        /// bitmap.
        /// </summary>
        private static Bitmap CaptureScreen(bool drawCursor, bool showClipboard)
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            Bitmap img = new Bitmap(bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            if (drawCursor)
            {
                GetScreenCaptureRect();
            }
            using (Graphics graphics = Graphics.FromImage(img))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CopyFromScreen(0, 0, 0, 0, img.Size);
                if (showClipboard)
                {
                    using (Image image = Clipboard.GetImage())
                    {
                        if (image != null)
                        {
                            // Black at alpha 150 dims the screenshot behind the clipboard image.
                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, 0, 0, 0)))
                            {
                                graphics.FillRectangle(brush, 0, 0, img.Width, img.Height);
                                // Halving the size difference centres the image: a 1920-wide
                                // screen and an 800-wide image give x = 560. A larger image gets a
                                // negative offset and is clipped on both sides.
                                graphics.DrawImage(image, (img.Width - image.Width) >> 1, (img.Height - image.Height) >> 1, image.Width, image.Height);
                            }
                        }
                    }
                }
            }
            return img;
        }

        /// <summary>
        /// Draws the current cursor onto the desktop surface and returns where it went, or
        /// Rectangle.Empty when no cursor handle is reported.
        /// </summary>
        public static Rectangle DrawCurToScreen()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                NativeMethods.PCURSORINFO pcursorinfo;
                // GetCursorInfo needs cbSize set to the structure size before the call.
                pcursorinfo.cbSize = Marshal.SizeOf(typeof(NativeMethods.PCURSORINFO));
                NativeMethods.GetCursorInfo(out pcursorinfo);
                if (pcursorinfo.hCursor == IntPtr.Zero)
                {
                    return Rectangle.Empty;
                }
                Cursor cursor = new Cursor(pcursorinfo.hCursor);
                // The top-left is the mouse position minus the hotspot, so mouse (500,300) with
                // hotspot (10,5) gives (490,295).
                Rectangle rectangle = new Rectangle((Point) ((Size) Control.MousePosition - (Size) cursor.HotSpot), cursor.Size);
                graphics.CopyFromScreen(0, 0, 0, 0, Screen.PrimaryScreen.Bounds.Size);
                cursor.Draw(graphics, rectangle);
                return rectangle;
            }
        }

        /// <summary>
        /// The toolbar goes 5 px below the selection first. For example, selection bottom 1000,
        /// toolbar height 30, options hidden and form height 1080 give top 1005, which fits.
        /// </summary>
        private void LayoutToolbars()
        {
            Rectangle selection = GetSelectedRectangle(this.ImageBox);
            int fontHeight = this.ImageBox.Font.Height;
            int left = selection.Left;
            int top = selection.Bottom + 5;
            int optionHeight = this.OptionPanel.Visible ? (this.OptionPanel.Height + 2) : 0;
            // If that would reach the bottom edge, the toolbar moves above the selection, leaving
            // one font height for text.
            if ((top + this.toolPanel.Height + optionHeight) >= base.Height)
            {
                top = selection.Top - this.toolPanel.Height - 10 - fontHeight;
            }
            // If above does not fit either, the toolbar goes inside the selection, pushed down
            // further when there is no room for text above the selection.
            if ((top - optionHeight) <= 0)
            {
                if ((selection.Top - 5 - fontHeight) < 0)
                {
                    top = selection.Top + 10 + fontHeight;
                }
                else
                {
                    top = selection.Top + 5;
                }
            }
            // The toolbar is clamped to the right edge with a 5 px margin.
            if ((left + this.toolPanel.Width) >= base.Width)
            {
                left = base.Width - this.toolPanel.Width - 5;
            }
            this.toolPanel.Left = left;
            this.OptionPanel.Left = left;
            this.toolPanel.Top = top;
            // The option panel sits above the toolbar when the toolbar is above the selection, and
            // below it otherwise.
            this.OptionPanel.Top = (selection.Top > top) ? (top - optionHeight) : (this.toolPanel.Bottom + 2);
        }

        /// <summary>
        /// Checks the same five buttons that ResetToolStates clears.
        /// </summary>
        private bool IsAnyToolChecked()
        {
            if (this.UndoButton.IsSelected)
            {
                return true;
            }
            if (this.ShapeButton.IsSelected)
            {
                return true;
            }
            if (this.CropButton.IsSelected)
            {
                return true;
            }
            if (this.MarkButton.IsSelected)
            {
                return true;
            }
            return this.ClearButton.IsSelected;
        }

        private void ResetToolStates()
        {
            SetToolButtonSelected(this.ClearButton, false);
            SetToolButtonSelected(this.MarkButton, false);
            SetToolButtonSelected(this.CropButton, false);
            SetToolButtonSelected(this.ShapeButton, false);
            SetToolButtonSelected(this.UndoButton, false);
        }

        /// <summary>
        /// Skipped after disposal. Otherwise Overlay is burned permanently into CurrentImage, and a
        /// copy is pushed so RefreshPreview can return to this state. Overlay itself is not cleared
        /// here.
        /// </summary>
        private void SaveSnapshot()
        {
            if (base.IsDisposed)
            {
                return;
            }
            using (Graphics graphics = Graphics.FromImage(this.CurrentImage))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.DrawImage(this.Overlay, 0, 0);
            }
            Bitmap item = this.CurrentImage.Clone() as Bitmap;
            this.Snapshots.Add(item);
        }

        /// <summary>
        /// Both parts follow the current culture's formats. Only slashes and colons are removed, so
        /// a time such as 2:05:09 PM becomes 20509 PM, and any other separators stay.
        /// </summary>
        private string GetTimestamp()
        {
            DateTime now = DateTime.Now;
            return ((now.Date.ToShortDateString().Replace("/", "") + "_") + now.ToLongTimeString().Replace(":", ""));
        }
    }
}
