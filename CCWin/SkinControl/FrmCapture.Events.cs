/*
 * Handles the capture form's lifecycle and UI events, and supplies a long set of static helpers
 * that take plain object arguments, cast them to the concrete WinForms, drawing or capture types,
 * and do a single property read, write or call. Both closing handlers unload the mouse hook and
 * then release the layers. The load and shown handlers reset the cursor. Two paint handlers
 * outline panels. Cancel paths close the form with a Cancel result. A wrong argument type fails at
 * the cast with InvalidCastException, and a null reaches the member access and throws there
 * instead of being ignored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace CCWin.SkinControl
{
    /// <summary>
    /// 采集区域窗口
    /// </summary>
    public partial class FrmCapture : Form
    {
        /// <summary>
        /// 当窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosingReleaseHook(object sender, FormClosingEventArgs e)
        {
            // The form's mouseHook field is passed to UnloadMouseHook first, and the layers are
            // released only after that call returns.
            UnloadMouseHook(mouseHook);
            ReleaseLayers();
        }

        /// <summary>
        /// 当窗体加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadSetCursor(object sender, EventArgs e)
        {
            // Sets the form's own cursor rather than a child's, so the default arrow shows as soon
            // as loading finishes.
            base.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Does the same two steps, in the same order, as OnFormClosingReleaseHook.
        /// </summary>
        private void OnFormClosingRelease(object sender, FormClosingEventArgs e)
        {
            UnloadMouseHook(mouseHook);
            ReleaseLayers();
        }
        private void OnShownSetCursor(object sender, EventArgs e)
        {
            // Resets the cursor again once the form is first displayed, with the same effect as
            // the load handler.
            base.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 绘制面板边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPreviewPanelPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // GetSteelBluePen returns an object, so it is cast to Pen before drawing.
            Pen pen = (Pen)GetSteelBluePen();
            // The size comes from toolPanel, not from sender, and is reduced by one because
            // DrawRectangle covers width + 1 pixels; a 100×30 panel gets an outline from (0,0) to
            // (99,29), its last visible pixel.
            g.DrawRectangle(pen, 0, 0, this.toolPanel.Width - 1, this.toolPanel.Height - 1);
        }
        /// <summary>
        /// 绘制面板边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSidePanelPaint(object sender, PaintEventArgs e)
        {
            Graphics ee = e.Graphics;
            Pen pen1 = (Pen)GetSteelBluePen();
            // Same one-pixel inset as the tool panel border, but measured from OptionPanel.
            ee.DrawRectangle(pen1, 0, 0, this.OptionPanel.Width - 1, this.OptionPanel.Height - 1);
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so a ShowDialog caller receives Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void OnColorChanged(object sender, ColorChangedEventArgs e)
        {
            // The value box's text color follows whatever GetChangedColor derives from the event
            // data.
            this.colorValueBox.ForeColor = GetChangedColor(e);
        }

        private void DisableCapture()
        {
            // Disabling the whole form stops it and all its children from taking mouse or keyboard
            // input.
            base.Enabled = false;
        }

        private void CancelCapture()
        {
            // Same Cancel-then-Close sequence as OnCancelClick, available to code that has no
            // event arguments.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Each helper below follows one pattern: cast the object argument to the expected type,
        /// then touch exactly one member. None of them checks for null.
        /// </summary>
        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static void SetFormLocation(object form, Point location)
        {
            ((Form)form).Location = location;
        }

        internal static object GetPrimaryScreen()
        {
            // Returns the primary Screen boxed as object, for use with GetScreenBounds.
            return Screen.PrimaryScreen;
        }

        internal static Rectangle GetScreenBounds(object screen)
        {
            // Bounds covers the whole screen, taskbar included, in virtual-screen coordinates.
            return ((Screen)screen).Bounds;
        }

        internal static void SetFormSize(object form, Size size)
        {
            ((Form)form).Size = size;
        }

        internal static void SetFormTopMost(object form, bool value)
        {
            ((Form)form).TopMost = value;
        }

        internal static void SetFormShowInTaskbar(object form, bool value)
        {
            ((Form)form).ShowInTaskbar = value;
        }

        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        internal static void AddMouseLeaveHandler(object control, object handler)
        {
            ((Control)control).MouseLeave += (EventHandler)handler;
        }

        internal static void DisposeImage(object image)
        {
            ((Image)image).Dispose();
        }

        internal static void ClearBitmapList(object list)
        {
            ((List<Bitmap>)list).Clear();
        }

        internal static void ReleaseImageBoxResource(object box)
        {
            ((ImageProcessBox)box).DeleResource();
        }

        internal static void CollectGarbage()
        {
            // Forces an immediate full collection of all generations.
            GC.Collect();
        }

        internal static bool GetShowInfo(object box)
        {
            return ((ImageProcessBox)box).IsShowInfo;
        }

        internal static void SetShowInfo(object box, bool value)
        {
            ((ImageProcessBox)box).IsShowInfo = value;
        }

        internal static Color GetDotColor(object box)
        {
            return ((ImageProcessBox)box).DotColor;
        }

        internal static void SetDotColor(object box, Color value)
        {
            ((ImageProcessBox)box).DotColor = value;
        }

        internal static Color GetLineColor(object box)
        {
            return ((ImageProcessBox)box).LineColor;
        }

        internal static void SetLineColor(object box, Color value)
        {
            ((ImageProcessBox)box).LineColor = value;
        }

        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static int GetBottom(object control)
        {
            return ((Control)control).Bottom;
        }

        internal static void SetHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        internal static int GetRight(object control)
        {
            return ((Control)control).Right;
        }

        internal static void SetWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        internal static int GetHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void AddPaintHandler(object control, object handler)
        {
            ((Control)control).Paint += (PaintEventHandler)handler;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void SetBorderStyle(object textBox, BorderStyle style)
        {
            ((TextBoxBase)textBox).BorderStyle = style;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static void SetForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void AddColorChangedHandler(object colorBox, object handler)
        {
            ((ColorBox)colorBox).ColorChanged += (ColorBox.ColorChangedHandler)handler;
        }

        internal static object CombineBooleans(bool first, bool second)
        {
            // Forwards both flags, in order, to CaptureScreen and returns its result as object.
            return CaptureScreen(first, second);
        }

        internal static void SetBaseImage(object box, object image)
        {
            ((ImageProcessBox)box).BaseImage = (Image)image;
        }

        internal static bool InstallHook(object hook)
        {
            return ((MouseHook)hook).SetHook();
        }

        internal static void AddMHookEventHandler(object hook, object handler)
        {
            ((MouseHook)hook).MHookEvent += (MouseHook.MHookEventHandler)handler;
        }

        internal static void SetIsDrawOperationDot(object box, bool value)
        {
            ((ImageProcessBox)box).IsDrawOperationDot = value;
        }

        internal static object BeginInvokeDelegate(object control, object method)
        {
            // Posts the delegate to run asynchronously on the thread that owns the control, and
            // returns the IAsyncResult as object. The control needs a created handle, otherwise
            // BeginInvoke throws InvalidOperationException.
            return ((Control)control).BeginInvoke((Delegate)method);
        }

        internal static void SetTimerInterval(object timer, int interval)
        {
            ((System.Windows.Forms.Timer)timer).Interval = interval;
        }

        internal static void SetTimerEnabled(object timer, bool value)
        {
            ((System.Windows.Forms.Timer)timer).Enabled = value;
        }

        internal static bool GetControlEnabled(object control)
        {
            return ((Control)control).Enabled;
        }

        internal static Point GetMousePosition()
        {
            // MousePosition is in screen coordinates, not relative to any control.
            return Control.MousePosition;
        }

        internal static void SetInfoPoint2(object box, int x, int y)
        {
            ((ImageProcessBox)box).SetInfoPoint(x, y);
        }

        internal static ButtonStatus GetMButton(object args)
        {
            return ((MHookEventArgs)args).MButton;
        }

        internal static void SetControlEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        internal static bool GetIsDrawn(object box)
        {
            return ((ImageProcessBox)box).IsDrawed;
        }

        internal static bool GetToolButtonSelected(object button)
        {
            return ((ToolButton)button).IsSelected;
        }

        internal static object GetCursor(object control)
        {
            return ((Control)control).Cursor;
        }

        internal static object GetSizeAllCursor()
        {
            return Cursors.SizeAll;
        }

        internal static bool CursorNotEqual(object left, object right)
        {
            // Uses Cursor's inequality operator; the stock Cursors values are shared instances, so
            // comparing against GetSizeAllCursor or GetDefaultCursor works.
            return (Cursor)left != (Cursor)right;
        }

        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        internal static MouseButtons GetMouseButton(object args)
        {
            return ((MouseEventArgs)args).Button;
        }

        internal static Rectangle GetSelectedRectangle(object box)
        {
            return ((ImageProcessBox)box).SelectedRectangle;
        }

        internal static Point GetMouseLocation(object args)
        {
            return ((MouseEventArgs)args).Location;
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static bool FocusControl(object control)
        {
            return ((Control)control).Focus();
        }

        internal static void SetCursorClip(Rectangle clip)
        {
            // Confines the system pointer to the given rectangle in screen coordinates, and it
            // stays confined after this method returns.
            Cursor.Clip = clip;
        }

        internal static object GetCrossCursor()
        {
            return Cursors.Cross;
        }

        internal static void SetControlCursor(object control, object cursor)
        {
            ((Control)control).Cursor = (Cursor)cursor;
        }

        internal static bool GetIsStartDraw(object box)
        {
            return ((ImageProcessBox)box).IsStartDraw;
        }

        internal static bool GetControlVisible(object control)
        {
            return ((Control)control).Visible;
        }

        internal static object CreateGraphics(object image)
        {
            // The returned Graphics belongs to the caller, who must dispose it; Graphics.FromImage
            // throws for images with an indexed pixel format.
            return Graphics.FromImage((Image)image);
        }

        internal static Color GetSelectedColor(object colorBox)
        {
            return ((ColorBox)colorBox).SelectedColor;
        }

        internal static void SetSmoothingMode(object graphics, SmoothingMode mode)
        {
            ((Graphics)graphics).SmoothingMode = mode;
        }

        internal static int GetMouseX(object args)
        {
            return ((MouseEventArgs)args).X;
        }

        internal static int GetMouseY(object args)
        {
            return ((MouseEventArgs)args).Y;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void ClearGraphics(object graphics, Color color)
        {
            ((Graphics)graphics).Clear(color);
        }

        internal static int GetAbsoluteValue(int value)
        {
            // Math.Abs throws OverflowException for int.MinValue, because its positive counterpart
            // does not fit in an int.
            return Math.Abs(value);
        }

        internal static void DrawRectangle2(object graphics, object pen, int x, int y, int width, int height)
        {
            ((Graphics)graphics).DrawRectangle((Pen)pen, x, y, width, height);
        }

        internal static void InvalidateControl(object control)
        {
            ((Control)control).Invalidate();
        }

        internal static object GetRedPen()
        {
            // Pens.Red is a shared system pen, so it must not be passed to DisposePen, since
            // disposing a system pen throws.
            return Pens.Red;
        }

        internal static void DrawLine2(object graphics, object pen, int x1, int y1, int x2, int y2)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2);
        }

        internal static void DrawEllipse2(object graphics, object pen, int x, int y, int width, int height)
        {
            ((Graphics)graphics).DrawEllipse((Pen)pen, x, y, width, height);
        }

        internal static void SetCustomEndCap(object pen, object cap)
        {
            ((Pen)pen).CustomEndCap = (CustomLineCap)cap;
        }

        internal static Size PointToSize(Point point)
        {
            // Point (3,4) becomes Size width 3, height 4, so points can take part in Size
            // arithmetic.
            return (Size)point;
        }

        internal static Size SubtractSizes(Size left, Size right)
        {
            // Subtracts each dimension separately: (10,8) - (3,5) gives (7,3). Negative results
            // are kept as they are.
            return left - right;
        }

        internal static Point SizeToPoint(Size size)
        {
            // Turns a Size back into a Point, so (7,3) becomes (7,3); this pairs with PointToSize
            // for offsetting a location.
            return (Point)size;
        }

        internal static void DrawLineBetweenPoints(object graphics, object pen, Point start, Point end)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, start, end);
        }

        internal static void SetLineJoin(object pen, LineJoin lineJoin)
        {
            ((Pen)pen).LineJoin = lineJoin;
        }

        internal static void DisposePen(object pen)
        {
            ((Pen)pen).Dispose();
        }

        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }

        internal static bool GetIsDisposed(object control)
        {
            // IsDisposed lets callers skip work on a form or control that has already been torn
            // down.
            return ((Control)control).IsDisposed;
        }

        internal static void ClearDraw2(object box)
        {
            ((ImageProcessBox)box).ClearDraw();
        }

        internal static object GetResultBitmap(object box)
        {
            // Returns the capture box's result bitmap as object; its size can be read with
            // GetImageWidth and GetImageHeight.
            return ((ImageProcessBox)box).GetResultBmp();
        }

        internal static int GetImageWidth(object image)
        {
            return ((Image)image).Width;
        }

        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }

        internal static bool CursorEquals(object left, object right)
        {
            // Counterpart of CursorNotEqual, using the same operator-based comparison.
            return (Cursor)left == (Cursor)right;
        }

        internal static bool PointNotEqual(Point left, Point right)
        {
            // Two Points are unequal when either X or Y differs.
            return left != right;
        }

        internal static bool PointEquals(Point left, Point right)
        {
            return left == right;
        }

        internal static object GetPaintGraphics(object args)
        {
            // The Graphics from PaintEventArgs is only valid during that Paint call and must not
            // be kept or disposed by the caller.
            return ((PaintEventArgs)args).Graphics;
        }
    }
}
