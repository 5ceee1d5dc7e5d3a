/*
 * A borderless, topmost capture form sized to the primary screen, which puts an image-processing
 * box under a tool panel and an option panel and responds to a global mouse hook. The constructors
 * set up the form, create the hook, register closing and mouse-leave handlers and start an empty
 * snapshot list. OnFormLoad then wires the tool events, sets the base image, installs the hook and
 * starts a 500 ms refresh timer. While the form is disabled, hook events follow the pointer and
 * look up the window beneath it. A left or right press enables the form, and a right release with
 * nothing drawn queues a cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public partial class FrmCapture : Form
    {
        /// <summary>
        /// Set only by the second constructor, so it stays null when the parameterless constructor
        /// is used.
        /// </summary>
        private RichTextBox NoteBox;
        /// <summary>
        /// Read together with fromClipboard in OnFormLoad to choose the base image, so both flags
        /// must be set before the form loads.
        /// </summary>
        private bool captureCursor;
        private bool fromClipboard;
        /// <summary>
        /// Created in each constructor but installed only in OnFormLoad, after the closing handler
        /// that is meant to release it has been registered.
        /// </summary>
        private MouseHook mouseHook;
        /// <summary>
        /// Emptied by ReleaseLayers together with the two single-bitmap layers.
        /// </summary>
        private List<Bitmap> Snapshots;
        /// <summary>
        /// Set when a left-button drag starts inside the drawn selection while a tool is checked.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Refreshed at the end of every mouse move, except when the ClearButton branch returns
        /// early.
        /// </summary>
        private Point lastMouseLocation;
        private Point endPoint;
        private Bitmap CurrentImage;
        private Bitmap Overlay;
        private IContainer components;
        private Panel toolPanel;
        private ToolButton ShapeButton;
        private ToolButton UndoButton;
        private ToolButton CropButton;
        private ToolButton MarkButton;
        private ToolButton ClearButton;
        private ToolButton toolMenu;
        private ToolButton toolColor;
        private ToolButton toolRedo;
        private ToolButton toolUndo;
        private PictureBox previewBox;
        private PictureBox thumbnailBox;
        private ImageProcessBox ImageBox;
        private Panel OptionPanel;
        private ColorBox colorBox;
        private ToolButton toolPen;
        private ToolButton penButton;
        private ToolButton fontButton;
        private TextBox colorValueBox;
        private System.Windows.Forms.Timer refreshTimer;
        private ToolButton toolCancel;

        public FrmCapture()
        {
            InitializeComponent();
            SetFormBorderStyle(this, FormBorderStyle.None);
            SetFormLocation(this, new Point(0, 0));
            SetFormSize(this, new Size(GetScreenBounds(GetPrimaryScreen()).Width, GetScreenBounds(GetPrimaryScreen()).Height));
            SetFormTopMost(this, true);
            SetFormShowInTaskbar(this, false);
            mouseHook = new MouseHook();
            AddFormClosingHandler(this, new FormClosingEventHandler(OnFormClosingReleaseHook));
            AddMouseLeaveHandler(ImageBox, new EventHandler(OnLoadSetCursor));
            Snapshots = new List<Bitmap>();
        }

        /// <summary>
        /// Differs from the parameterless constructor only in storing RCTxt and registering a
        /// different pair of closing and mouse-leave handlers.
        /// </summary>
        public FrmCapture(RichTextBox RCTxt)
        {
            InitializeComponent();
            NoteBox = RCTxt;
            SetFormBorderStyle(this, FormBorderStyle.None);
            SetFormLocation(this, new Point(0, 0));
            SetFormSize(this, new Size(GetScreenBounds(GetPrimaryScreen()).Width, GetScreenBounds(GetPrimaryScreen()).Height));
            SetFormTopMost(this, true);
            SetFormShowInTaskbar(this, false);
            mouseHook = new MouseHook();
            AddFormClosingHandler(this, new FormClosingEventHandler(OnFormClosingRelease));
            AddMouseLeaveHandler(ImageBox, new EventHandler(OnShownSetCursor));
            Snapshots = new List<Bitmap>();
        }

        /// <summary>
        /// Disposes CurrentImage and Overlay only when they are non-null, so it can run before
        /// either layer exists, and it still clears the snapshot list and the image box resource.
        /// </summary>
        private void ReleaseLayers()
        {
            if (CurrentImage != null)
                DisposeImage(CurrentImage);
            if (Overlay != null)
                DisposeImage(Overlay);
            ClearBitmapList(Snapshots);
            ReleaseImageBoxResource(ImageBox);
            CollectGarbage();
        }

        public bool IsCaptureCursor
        {
            get
            {
                return captureCursor;
            }
            set
            {
                captureCursor = value;
            }
        }

        public bool IsFromClipBoard
        {
            get
            {
                return fromClipboard;
            }
            set
            {
                fromClipboard = value;
            }
        }

        /// <summary>
        /// Has no backing field; it reads and writes straight through to ImageBox.
        /// </summary>
        public bool ImgProcessBoxIsShowInfo
        {
            get
            {
                return GetShowInfo(ImageBox);
            }
            set
            {
                SetShowInfo(ImageBox, value);
            }
        }

        public Color ImgProcessBoxDotColor
        {
            get
            {
                return GetDotColor(ImageBox);
            }
            set
            {
                SetDotColor(ImageBox, value);
            }
        }

        public Color ImgProcessBoxLineColor
        {
            get
            {
                return GetLineColor(ImageBox);
            }
            set
            {
                SetLineColor(ImageBox, value);
            }
        }

        /// <summary>
        /// Both panels start hidden and white. The five tool buttons share OnToolClick, while
        /// toolColor is routed to OnCancelClick.
        /// </summary>
        private void WireToolEvents()
        {
            SetControlVisible(toolPanel, false);
            SetControlVisible(OptionPanel, false);
            SetBackColor(toolPanel, GetWhiteColor());
            SetBackColor(OptionPanel, GetWhiteColor());
            // Sizes the tool panel to toolMenu's bottom and right edges plus a 3 px margin; for
            // example, bottom 30 and right 200 give a panel 33 high and 203 wide.
            SetHeight(toolPanel, GetBottom(toolMenu) + 3);
            SetWidth(toolPanel, GetRight(toolMenu) + 3);
            SetHeight(OptionPanel, GetHeight(colorBox));
            AddPaintHandler(toolPanel, new PaintEventHandler(OnPreviewPanelPaint));
            AddPaintHandler(OptionPanel, new PaintEventHandler(OnSidePanelPaint));
            AddClickHandler(UndoButton, new EventHandler(OnToolClick));
            AddClickHandler(ShapeButton, new EventHandler(OnToolClick));
            AddClickHandler(CropButton, new EventHandler(OnToolClick));
            AddClickHandler(MarkButton, new EventHandler(OnToolClick));
            AddClickHandler(ClearButton, new EventHandler(OnToolClick));
            AddClickHandler(toolColor, new EventHandler(OnCancelClick));
            SetBorderStyle(colorValueBox, BorderStyle.None);
            SetControlVisible(colorValueBox, false);
            SetForeColor(colorValueBox, GetRedColor());
            AddColorChangedHandler(colorBox, new ColorBox.ColorChangedHandler(OnColorChanged));
        }

        /// <summary>
        /// The setter only assigns the reference, so it does not dispose the bitmap it replaces.
        /// </summary>
        public Bitmap BmpLayerCurrent
        {
            get
            {
                return CurrentImage;
            }
            set
            {
                CurrentImage = value;
            }
        }

        /// <summary>
        /// Tool wiring runs first, so the panels are hidden before any hook event arrives, and the
        /// hook handler is attached right after installation.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            WireToolEvents();
            SetBaseImage(ImageBox, CombineBooleans(captureCursor, fromClipboard));
            InstallHook(mouseHook);
            AddMHookEventHandler(mouseHook, new MouseHook.MHookEventHandler(OnMouseHook));
            SetIsDrawOperationDot(ImageBox, false);
            // BeginInvoke posts DisableCapture to the message queue, so it runs only after
            // OnFormLoad has returned.
            BeginInvokeDelegate(this, new MethodInvoker(DisableCapture));
            SetTimerInterval(refreshTimer, 500);
            SetTimerEnabled(refreshTimer, true);
            // An initial lookup finds a window under the cursor before the first hook event.
            FindWindowUnderCursor();
        }

        private void OnMouseHook(object sender, MHookEventArgs e)
        {
            // While the form is disabled, the info point tracks the screen cursor position.
            if (!GetControlEnabled(this))
                SetInfoPoint2(ImageBox, GetMousePosition().X, GetMousePosition().Y);
            // Any left or right press enables the form, which ends the hover-tracking phase, and
            // turns on operation dots.
            if (GetMButton(e) == ButtonStatus.LeftDown || GetMButton(e) == ButtonStatus.RightDown)
            {
                SetControlEnabled(this, true);
                SetIsDrawOperationDot(ImageBox, true);
            }
            // A right release before any selection is drawn queues a cancel that runs after this
            // handler returns.
            if (GetMButton(e) == ButtonStatus.RightUp && !GetIsDrawn(ImageBox))
                BeginInvokeDelegate(this, new MethodInvoker(CancelCapture));
            // The enabled state is checked again here, so a press in this same event already stops
            // the window lookup.
            if (!GetControlEnabled(this))
                FindWindowUnderCursor();
        }

        private void OnToolClick(object sender, EventArgs e)
        {
            // The option panel's visibility follows the selected state of whichever tool button
            // was clicked.
            SetControlVisible(OptionPanel, GetToolButtonSelected((ToolButton)sender));
            LayoutToolbars();
        }

        private void OnImageMouseMove(object sender, MouseEventArgs e)
        {
            // The tool panel is hidden whenever the image box cursor is neither SizeAll nor the
            // default cursor.
            if (CursorNotEqual(GetCursor(ImageBox), GetSizeAllCursor()) && CursorNotEqual(GetCursor(ImageBox), GetDefaultCursor()))
                SetControlVisible(toolPanel, false);
            // Drag handling applies only to a left-button move over a drawn selection while a tool
            // is checked.
            if (GetMouseButton(e) == MouseButtons.Left && GetIsDrawn(ImageBox) && IsAnyToolChecked())
            {
                Rectangle selectedRectangle = GetSelectedRectangle(ImageBox);
                if (selectedRectangle.Contains(GetMouseLocation(e)))
                {
                    // With ClearButton selected, the text box appears at the pointer and takes
                    // focus, and the method returns without starting a drag.
                    if (GetToolButtonSelected(ClearButton))
                    {
                        SetControlLocation(colorValueBox, GetMouseLocation(e));
                        SetControlVisible(colorValueBox, true);
                        FocusControl(colorValueBox);
                        return;
                    }
                    isDragging = true;
                    // Confines the cursor to the selected rectangle for the rest of the drag.
                    SetCursorClip(GetSelectedRectangle(ImageBox));
                }
            }
            lastMouseLocation = GetMouseLocation(e);
        }
    }
}
