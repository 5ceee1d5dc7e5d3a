/*
 * Static adapters that let the rest of FrmCapture call WinForms, GDI+, clipboard, file-dialog and
 * resource APIs through untyped object arguments. Each helper casts its arguments to the concrete
 * type and makes a single call, returning any result as object or a value type. The casts set the
 * rules for every caller: a wrong runtime type throws InvalidCastException, and a null reference
 * passes the cast but throws NullReferenceException when a member is used. Helpers hold no state,
 * so the order of calls is set entirely by the callers, such as pairing the suspend and resume
 * layout helpers.
 */
#region using

using CCWin.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace CCWin.SkinControl
{
    /// <summary>
    /// 屏幕截图窗口
    /// </summary>
    public partial class FrmCapture : Form
    {
        internal static int GetBitmapCount(object list)
        {
            // Casts to List<Bitmap>, so a list of any other element type fails the cast even if it
            // holds bitmaps.
            return ((List<Bitmap>)list).Count;
        }

        /// <summary>
        /// The Point overload draws the image at its own size, which GDI+ derives from the image's
        /// resolution rather than its pixel count; DrawImageInRect forces an exact size instead.
        /// </summary>
        internal static void DrawImageAtPoint(object g, object image, Point point)
        {
            ((Graphics)g).DrawImage((Image)image, point);
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        internal static Size MeasureTextSize(object text, object font)
        {
            // Measures with GDI through TextRenderer, while DrawTextAt draws with GDI+ DrawString,
            // so a size taken here can differ by a few pixels from the drawn text.
            return TextRenderer.MeasureText((string)text, (Font)font);
        }

        internal static int GetFontHeight(object font)
        {
            // Font.Height is the line spacing in pixels, which is larger than the point size, so
            // it suits row heights rather than glyph height.
            return ((Font)font).Height;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static object TrimText(object text)
        {
            // A null string fails here with NullReferenceException, unlike IsTextEmpty, which
            // accepts null.
            return ((string)text).Trim();
        }

        internal static bool IsTextEmpty(object text)
        {
            // Casting null to string succeeds, so a null argument returns true just as "" does;
            // whitespace-only text returns false unless it is trimmed first.
            return string.IsNullOrEmpty((string)text);
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static int GetControlLeft(object control)
        {
            return ((Control)control).Left;
        }

        internal static int GetControlTop(object control)
        {
            return ((Control)control).Top;
        }

        internal static void DrawTextAt(object g, object text, object font, object brush, float x, float y)
        {
            ((Graphics)g).DrawString((string)text, (Font)font, (Brush)brush, x, y);
        }

        /// <summary>
        /// After disposal the brush must not be passed to FillRectangleArea or DrawTextAt again,
        /// because GDI+ throws on a disposed brush.
        /// </summary>
        internal static void DisposeBrush(object brush)
        {
            ((Brush)brush).Dispose();
        }

        internal static object GetFontFamily(object font)
        {
            return ((Font)font).FontFamily;
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        /// <summary>
        /// Valid indexes run from 0 to Count - 1, otherwise ArgumentOutOfRangeException is thrown;
        /// the removed bitmap is only dropped from the list and is not disposed.
        /// </summary>
        internal static void RemoveBitmapAt(object list, int index)
        {
            ((List<Bitmap>)list).RemoveAt(index);
        }

        internal static object CloneImage(object image)
        {
            // Clone returns a separate Image that the caller owns and must dispose independently
            // of the source.
            return ((Image)image).Clone();
        }

        internal static object ResolveObject(int id)
        {
            // Looks up a string by integer id and returns it boxed; callers cast the result back
            // to string for the dialog and text helpers.
            return Resources2.ResourceLookup.GetString(id);
        }

        internal static void SetFileDialogFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        /// <summary>
        /// FilterIndex is one-based: with a filter of "Bitmap|*.bmp|Jpeg|*.jpg", index 2 selects
        /// the second description and pattern pair.
        /// </summary>
        internal static void SetFileDialogFilterIndex(object dialog, int index)
        {
            ((FileDialog)dialog).FilterIndex = index;
        }

        internal static object ConcatTwoStrings(object first, object second)
        {
            // string.Concat treats a null argument as an empty string, so either part may be null.
            return string.Concat((string)first, (string)second);
        }

        internal static void SetFileDialogFileName(object dialog, object fileName)
        {
            ((FileDialog)dialog).FileName = (string)fileName;
        }

        internal static DialogResult ShowCommonDialog(object dialog)
        {
            // Blocks until the user closes the dialog and returns its result, usually OK or
            // Cancel; FileName and FilterIndex are read back afterwards.
            return ((CommonDialog)dialog).ShowDialog();
        }

        internal static int GetFileDialogFilterIndex(object dialog)
        {
            // Read after ShowCommonDialog to learn which filter entry the user picked, still
            // counted from 1.
            return ((FileDialog)dialog).FilterIndex;
        }

        internal static object CloneBitmapRegion(object bitmap, Rectangle rect, PixelFormat format)
        {
            // The rectangle must lie inside the bitmap; GDI+ throws OutOfMemoryException rather
            // than an argument error when it does not.
            return ((Bitmap)bitmap).Clone(rect, format);
        }

        internal static object GetFileDialogFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        internal static object GetBmpImageFormat()
        {
            return ImageFormat.Bmp;
        }

        /// <summary>
        /// The format argument is expected from GetBmpImageFormat or GetJpegImageFormat, and it
        /// decides the encoding regardless of the file name's extension.
        /// </summary>
        internal static void SaveImageToFile(object image, object fileName, object format)
        {
            ((Image)image).Save((string)fileName, (ImageFormat)format);
        }

        /// <summary>
        /// On a form shown with ShowDialog, setting a value other than None ends the modal loop and
        /// hides the form.
        /// </summary>
        internal static void SetFormDialogResult(object form, DialogResult result)
        {
            ((Form)form).DialogResult = result;
        }

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static object GetJpegImageFormat()
        {
            return ImageFormat.Jpeg;
        }

        internal static void SetClipboardImage(object image)
        {
            // Clipboard access needs an STA thread, which a WinForms UI thread normally is.
            Clipboard.SetImage((Image)image);
        }

        internal static void PasteText(object textBox)
        {
            ((TextBoxBase)textBox).Paste();
        }

        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        internal static bool IsHandleNotEqual(IntPtr first, IntPtr second)
        {
            // Used to compare window handles, for example against IntPtr.Zero to check that a
            // handle was found.
            return first != second;
        }

        internal static bool IsHandleEqual(IntPtr first, IntPtr second)
        {
            return first == second;
        }

        internal static void SetImageSelectRect(object box, Rectangle rect)
        {
            ((ImageProcessBox)box).SetSelectRect(rect);
        }

        internal static Rectangle GetScreenCaptureRect()
        {
            // Returns the rectangle from DrawCurToScreen unchanged.
            return DrawCurToScreen();
        }

        internal static Size GetImageSize(object image)
        {
            return ((Image)image).Size;
        }

        /// <summary>
        /// Copies screen pixels into the surface behind g: source (100, 50), destination (0, 0) and
        /// size 200x100 copy the screen block from x 100 to 300 and y 50 to 150 into the top-left
        /// corner.
        /// </summary>
        internal static void CopyScreenRegion(object g, int sourceX, int sourceY, int destinationX, int destinationY, Size size)
        {
            ((Graphics)g).CopyFromScreen(sourceX, sourceY, destinationX, destinationY, size);
        }

        internal static object GetClipboardImage()
        {
            // Returns null when the clipboard holds no image, so callers must check before casting
            // and drawing.
            return Clipboard.GetImage();
        }

        internal static Color CreateColorFromArgb(int alpha, int red, int green, int blue)
        {
            // Each component must be 0 to 255, otherwise ArgumentException is thrown; for example
            // (128, 0, 0, 0) gives half-transparent black.
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static void FillRectangleArea(object g, object brush, int x, int y, int width, int height)
        {
            ((Graphics)g).FillRectangle((Brush)brush, x, y, width, height);
        }

        /// <summary>
        /// Stretches or shrinks the image to exactly width by height pixels at (x, y).
        /// </summary>
        internal static void DrawImageInRect(object g, object image, int x, int y, int width, int height)
        {
            ((Graphics)g).DrawImage((Image)image, x, y, width, height);
        }

        internal static object CreateGraphicsFromHandle(IntPtr handle)
        {
            // The returned Graphics belongs to the caller, who must dispose it to release the
            // device context.
            return Graphics.FromHwnd(handle);
        }

        internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Gives the unmanaged size in bytes, typically of a struct resolved through
        /// ResolveTypeFromHandle, and throws ArgumentException for types that cannot be marshalled.
        /// </summary>
        internal static int GetMarshalSize(Type type)
        {
            return Marshal.SizeOf(type);
        }

        internal static Point GetCursorHotSpot(object cursor)
        {
            // The hot spot is the point inside the cursor image that sits at the pointer position;
            // with hot spot (10, 10) the image's top-left corner lies 10 pixels left of and above
            // the pointer.
            return ((Cursor)cursor).HotSpot;
        }

        internal static Size GetCursorSize(object cursor)
        {
            return ((Cursor)cursor).Size;
        }

        internal static void DrawCursor(object cursor, object g, Rectangle rect)
        {
            ((Cursor)cursor).Draw((Graphics)g, rect);
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static int GetControlWidthInPixels(object control)
        {
            // Returns the same Control.Width value as GetControlWidth.
            return ((Control)control).Width;
        }

        internal static void SetControlLeft(object control, int left)
        {
            ((Control)control).Left = left;
        }

        internal static void SetControlTop(object control, int top)
        {
            ((Control)control).Top = top;
        }

        internal static void SetToolButtonSelected(object button, bool value)
        {
            ((ToolButton)button).IsSelected = value;
        }

        internal static void DrawImageXY(object g, object image, int x, int y)
        {
            ((Graphics)g).DrawImage((Image)image, x, y);
        }

        internal static DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }

        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Can call the protected Dispose(bool) because it is a member of FrmCapture; passing true
        /// also releases managed resources.
        /// </summary>
        internal static void DisposeFormResources(object form, bool disposing)
        {
            ((FrmCapture)form).Dispose(disposing);
        }

        /// <summary>
        /// Suspensions nest, so each call must be matched by a ResumeControlLayout before layout
        /// runs again; SuspendLayoutForControl behaves the same.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Defers the component's initialization work until its EndInit is called.
        /// </summary>
        internal static void BeginInitialization(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendLayoutForControl(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static object GetControlCollection(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control that already has another parent moves it out of its former parent's
        /// collection.
        /// </summary>
        internal static void AddControlToCollection(object collection, object control)
        {
            ((Control.ControlCollection)collection).Add((Control)control);
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetControlTabIndex(object control, int index)
        {
            ((Control)control).TabIndex = index;
        }

        internal static object GetResourceItem01()
        {
            // Each GetResourceItem helper returns whatever its matching Resources loader produces,
            // boxed as object; the number in the helper's name does not say which resource it is.
            return Resources.LoadBitmap19848();
        }

        internal static void SetPictureBoxImage(object pictureBox, object image)
        {
            ((PictureBox)pictureBox).Image = (Image)image;
        }

        internal static void SetPictureBoxSizeMode(object pictureBox, PictureBoxSizeMode mode)
        {
            ((PictureBox)pictureBox).SizeMode = mode;
        }

        internal static void SetPictureBoxTabIndex(object pictureBox, int index)
        {
            ((PictureBox)pictureBox).TabIndex = index;
        }

        internal static void SetPictureBoxTabStop(object pictureBox, bool tabStop)
        {
            ((PictureBox)pictureBox).TabStop = tabStop;
        }

        internal static void SetTextBoxMultiline(object textBox, bool multiline)
        {
            ((TextBoxBase)textBox).Multiline = multiline;
        }

        /// <summary>
        /// Each call adds another subscription, so registering the same handler twice makes it run
        /// twice per event; the handler must really be an EventHandler or the cast throws.
        /// </summary>
        internal static void AddTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        internal static void AddResizeHandler(object control, object handler)
        {
            ((Control)control).Resize += (EventHandler)handler;
        }

        /// <summary>
        /// The handler can set e.Cancel to keep focus on the control when its contents fail
        /// validation.
        /// </summary>
        internal static void AddValidatingHandler(object control, object handler)
        {
            ((Control)control).Validating += (CancelEventHandler)handler;
        }

        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer here, so Tick runs on the UI thread and may
        /// touch controls directly.
        /// </summary>
        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((Timer)timer).Tick += (EventHandler)handler;
        }

        internal static object GetResourceItem02()
        {
            return Resources.LoadBitmap19890();
        }

        internal static void SetToolButtonImage(object button, object image)
        {
            ((ToolButton)button).BtnImage = (Image)image;
        }

        internal static void SetToolButtonBtnSelected(object button, bool value)
        {
            ((ToolButton)button).IsSelectedBtn = value;
        }

        internal static void SetToolButtonSingleSelected(object button, bool value)
        {
            ((ToolButton)button).IsSingleSelectedBtn = value;
        }

        internal static object GetResourceItem03()
        {
            return Resources.LoadBitmap18588();
        }

        internal static object GetResourceItem04()
        {
            return Resources.LoadBitmap19020();
        }

        internal static object GetResourceItem05()
        {
            return Resources.LoadBitmap16610();
        }

        internal static object GetResourceItem06()
        {
            return Resources.LoadBitmap19364();
        }

        internal static object GetResourceItem07()
        {
            return Resources.LoadBitmap17160();
        }

        internal static object GetResourceItem08()
        {
            return Resources.LoadBitmap19790();
        }

        internal static object GetResourceItem09()
        {
            return Resources.LoadBitmap17144();
        }

        internal static object GetResourceItem10()
        {
            return Resources.LoadBitmap20646();
        }

        internal static object GetResourceItem11()
        {
            return Resources.LoadBitmap17086();
        }

        internal static object GetResourceItem12()
        {
            return Resources.LoadBitmap16978();
        }

        internal static object GetResourceItem13()
        {
            return Resources.LoadBitmap17460();
        }

        internal static object GetResourceItem14()
        {
            return Resources.LoadBitmap19632();
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        internal static void AddDoubleClickHandler(object control, object handler)
        {
            ((Control)control).DoubleClick += (EventHandler)handler;
        }

        /// <summary>
        /// The mouse handlers must be MouseEventHandler delegates, since the cast does not convert
        /// a plain EventHandler.
        /// </summary>
        internal static void AddMouseDownHandler(object control, object handler)
        {
            ((Control)control).MouseDown += (MouseEventHandler)handler;
        }

        internal static void AddMouseMoveHandler(object control, object handler)
        {
            ((Control)control).MouseMove += (MouseEventHandler)handler;
        }

        internal static void AddMouseUpHandler(object control, object handler)
        {
            ((Control)control).MouseUp += (MouseEventHandler)handler;
        }

        /// <summary>
        /// Scaling works from the ratio between these design-time dimensions and the current ones
        /// under the mode chosen by SetAutoScaleMode.
        /// </summary>
        internal static void SetAutoScaleDimensions(object container, SizeF dimensions)
        {
            ((ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static void SetFormClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetControlLabelName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Passing true runs any layout requests left pending since the matching suspend; false
        /// only lifts the suspension.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces an immediate layout pass, for example after the suspended layout is resumed with
        /// false.
        /// </summary>
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
