/*
 * Static helpers for the OskKeyboardForm partial class, each of which takes its target as object,
 * casts it to a WinForms, GradientButton, hook or string type and performs one property access,
 * event subscription or library call. Callers therefore hold no typed references, and a wrong
 * argument type surfaces as an InvalidCastException at the cast rather than at compile time. As
 * members of the form class, some reach protected members such as OnClosing, Dispose(bool) and
 * DoubleBuffered. The helpers share no state; ordering rules come only from the wrapped APIs, such
 * as pairing SuspendControlLayout with ResumeControlLayout or calling MoveNextItem before
 * GetCurrentItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using App.Controls;
using OskHook;

namespace OskKeyboard
{
    public partial class OskKeyboardForm : FormBase
    {

        /// <summary>
        /// NoInlining keeps this and every helper below a separate call frame that the JIT does not
        /// fold into its caller; this one forwards to DiagnosticsHelper.Initialize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunStartup()
        {
            DiagnosticsHelper.Initialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveObject(int e)
        {
            // Passes the integer straight to LogPathProvider.GetString and returns its result
            // typed as object, so callers cast it back.
            return LogPathProvider.GetString(e);
        }
        /// <summary>
        /// Returns a constant, so a branch tested on AlwaysTrue or AlwaysFalse takes the same path
        /// every time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        /// <summary>
        /// TopMost true keeps the form above every non-topmost window even after it loses focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopMost(object e, bool m)
        {
            ((Form)e).TopMost = m;
        }
        /// <summary>
        /// The returned ControlCollection derives from ArrangedElementCollection, so it can be
        /// passed to GetLayoutEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object e)
        {
            return ((Control)e).Controls;
        }
        /// <summary>
        /// Call MoveNextItem and read GetCurrentItem only after it returns true; by the IEnumerator
        /// contract Current is not valid before the first MoveNext or after it returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLayoutEnumerator(object e)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentItem(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetName(object e)
        {
            return ((Control)e).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetCharAt(object e, int m)
        {
            // An index that is negative or at or past the length throws IndexOutOfRangeException;
            // for a string of length 3 only 0 to 2 are valid, so bound it with GetTextLength.
            return ((string)e)[m];
        }
        /// <summary>
        /// Writes the short Radius property of the GradientButton; GetStateCode reads the same
        /// property back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStateCode(object e, short m)
        {
            ((GradientButton)e).Radius = m;
        }
        /// <summary>
        /// Appends to the Click invocation list, so passing the same handler twice makes it run
        /// twice per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object e, object m)
        {
            ((Control)e).Click += (EventHandler)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }
        /// <summary>
        /// Casts to IDisposable, so an object not implementing it throws InvalidCastException
        /// rather than being skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject2(object e)
        {
            ((IDisposable)e).Dispose();
        }
        /// <summary>
        /// The working area is that of the monitor holding the largest part of the control, minus
        /// taskbar and docked bars; an 800×300 form flush with the bottom-right of a 1920×1040 area
        /// at 0,0 would need location (1120, 740).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetWorkingArea(object e)
        {
            return Screen.GetWorkingArea((Control)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWidth(object e)
        {
            return ((Control)e).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHeight(object e)
        {
            return ((Control)e).Height;
        }
        /// <summary>
        /// Form.Location is in screen coordinates and names the outer top-left corner, border
        /// included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLocation(object e, Point m)
        {
            ((Form)e).Location = m;
        }
        /// <summary>
        /// Reads the button's Checked state; SetOkFlag writes the same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsOkEnabled(object e)
        {
            return ((GradientButton)e).Checked;
        }
        /// <summary>
        /// Reaches the protected OnClosing because this static method belongs to OskKeyboardForm;
        /// handlers of the Closing event may set Cancel on the passed CancelEventArgs, which the
        /// caller can inspect afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseClosing(object e, object m)
        {
            ((OskKeyboardForm)e).OnClosing((CancelEventArgs)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopActivityHook(object e)
        {
            ((UserActivityHook)e).Stop();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static short GetStateCode(object e)
        {
            return ((GradientButton)e).Radius;
        }
        /// <summary>
        /// Blocks the calling thread for e milliseconds, and on the UI thread the form neither
        /// repaints nor handles input meanwhile; zero yields the time slice, -1 waits forever,
        /// other negatives throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Pause(int e)
        {
            System.Threading.Thread.Sleep(e);
        }
        /// <summary>
        /// Returns the unmanaged size in bytes of the instance's type, for example 8 for a
        /// sequential struct of two ints; null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarshalSize(object e)
        {
            return Marshal.SizeOf(e);
        }
        /// <summary>
        /// Meaningful only right after a P/Invoke declared with SetLastError = true, since any
        /// later such call can overwrite the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }
        /// <summary>
        /// Binds to the object overload, so non-strings go through ToString and null counts as
        /// empty; ("Key ", 65) gives "Key 65".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatText(object e, object m)
        {
            return string.Concat(e, m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogMessage(object e)
        {
            // The cast lets null through but throws InvalidCastException for any non-string
            // argument.
            Log.LogInfo((string)e);
        }
        /// <summary>
        /// This location is relative to the control that raised the event, while GetFormLocation is
        /// in screen coordinates, so combining them needs an offset or conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetMouseLocation(object e)
        {
            return ((MouseEventArgs)e).Location;
        }
        /// <summary>
        /// Button is a flags value; a left-button test compares it with MouseButtons.Left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object e)
        {
            return ((MouseEventArgs)e).Button;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetFormLocation(object e)
        {
            return ((Form)e).Location;
        }
        /// <summary>
        /// Title-bar height in pixels from system settings, not measured from this form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCaptionHeight()
        {
            return SystemInformation.CaptionHeight;
        }
        /// <summary>
        /// Reading Handle creates the native window if it does not exist yet, so call it from the
        /// UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetHandle(object e)
        {
            return ((Control)e).Handle;
        }
        /// <summary>
        /// The explicit conversion throws OverflowException when the handle value does not fit in
        /// 32 bits, which can happen only in a 64-bit process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int HandleToInt(IntPtr e)
        {
            return (int)e;
        }
        /// <summary>
        /// Casts to ICollection&lt;GradientButton&gt;, so a collection of any other element type
        /// fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetItemCount(object e)
        {
            return ((ICollection<GradientButton>)e).Count;
        }
        /// <summary>
        /// KeyValue is the integer of KeyCode without modifiers, for example 65 for the A key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetKeyValue(object e)
        {
            return ((KeyEventArgs)e).KeyValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOkFlag(object e, bool m)
        {
            ((GradientButton)e).Checked = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object e)
        {
            return ((string)e).Length;
        }
        /// <summary>
        /// char.IsDigit accepts every Unicode decimal digit, such as Arabic-Indic digits, not only
        /// '0' to '9'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDigitChar(char e)
        {
            return char.IsDigit(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetText(object e, object m)
        {
            ((Control)e).Text = (string)m;
        }
        /// <summary>
        /// ToLower follows the current culture; under Turkish culture "I" becomes dotless "ı", so
        /// comparisons on the result can vary by machine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object e)
        {
            return ((string)e).ToLower();
        }
        /// <summary>
        /// Dispose(bool) is protected and reachable here only because the method is a member of the
        /// form's class; true releases managed as well as unmanaged resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object e, bool m)
        {
            ((OskKeyboardForm)e).Dispose(m);
        }
        /// <summary>
        /// Returns the type handle of OskKeyboardForm; GetTypeFromHandle turns it into the Type
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return typeof(OskKeyboardForm).TypeHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }
        /// <summary>
        /// Pair with ResumeControlLayout; suspensions nest, so layout stays off until every
        /// SuspendLayout has been matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object e)
        {
            ((Control)e).SuspendLayout();
        }
        /// <summary>
        /// Writes the GradientButton's IsFlat property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnabledFlag(object e, bool m)
        {
            ((GradientButton)e).IsFlat = m;
        }
        /// <summary>
        /// SystemColors.Control follows the user's Windows color scheme, so the value differs
        /// between machines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object e, Color m)
        {
            ((Control)e).BackColor = m;
        }
        /// <summary>
        /// GetObject returns null for a missing resource name, which SetBackgroundImage would turn
        /// into clearing the image; a non-Image resource fails that cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object e, object m)
        {
            return ((System.Resources.ResourceManager)e).GetObject((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImage(object e, object m)
        {
            ((Control)e).BackgroundImage = (Image)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImageLayout(object e, ImageLayout m)
        {
            ((Control)e).BackgroundImageLayout = m;
        }
        /// <summary>
        /// Alpha is fixed at 255, so the color is opaque; each component must lie in 0 to 255, else
        /// ArgumentException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color MakeColor(int e, int m, int o)
        {
            return Color.FromArgb(e, m, o);
        }
        /// <summary>
        /// The color setters from here on write GradientButton properties whose names differ from
        /// the setter names (PenColor here, then BaseColor, BorderColor, GradientBottomColor,
        /// GradientTopColor, ShadowColor, HoverColor, PressedColor), so follow the cast line to see
        /// what changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccentColor(object e, Color m)
        {
            ((GradientButton)e).PenColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorderColor(object e, Color m)
        {
            ((GradientButton)e).BaseColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHoverColor(object e, Color m)
        {
            ((GradientButton)e).BorderColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFont(object e, object m)
        {
            ((Control)e).Font = (Font)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object e, Point m)
        {
            ((Control)e).Location = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPressedColor(object e, Color m)
        {
            ((GradientButton)e).GradientBottomColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDisabledColor(object e, Color m)
        {
            ((GradientButton)e).GradientTopColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedColor(object e, Color m)
        {
            ((GradientButton)e).ShadowColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckedColor(object e, Color m)
        {
            ((GradientButton)e).HoverColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShadowColor(object e, Color m)
        {
            ((GradientButton)e).PressedColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(object e, object m)
        {
            ((Control)e).Name = (string)m;
        }
        /// <summary>
        /// Writes the GradientButton's ShowFocusCue property, not Visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisibleFlag(object e, bool m)
        {
            ((GradientButton)e).ShowFocusCue = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSize(object e, Size m)
        {
            ((Control)e).Size = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object e, int m)
        {
            ((Control)e).TabIndex = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabStop(object e, bool m)
        {
            ((Control)e).TabStop = m;
        }
        /// <summary>
        /// True draws text with GDI+ Graphics instead of GDI TextRenderer, which can change glyph
        /// widths and spacing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseCompatibleTextRendering(object e, bool m)
        {
            ((ButtonBase)e).UseCompatibleTextRendering = m;
        }
        /// <summary>
        /// With mnemonics on, an ampersand marks the next character as access key, so a label meant
        /// to show "&amp;" needs "&amp;&amp;".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseMnemonic(object e, bool m)
        {
            ((ButtonBase)e).UseMnemonic = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object e, bool m)
        {
            ((ButtonBase)e).UseVisualStyleBackColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object e, Color m)
        {
            ((Control)e).ForeColor = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object e, AutoScaleMode m)
        {
            ((ContainerControl)e).AutoScaleMode = m;
        }
        /// <summary>
        /// ClientSize excludes border and title bar, so the outer size ends up larger by those.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object e, Size m)
        {
            ((Form)e).ClientSize = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object e, object m)
        {
            ((Control.ControlCollection)e).Add((Control)m);
        }
        /// <summary>
        /// DoubleBuffered is protected, hence the cast to OskKeyboardForm; true paints through an
        /// off-screen buffer to reduce flicker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoubleBuffered(object e, bool m)
        {
            ((OskKeyboardForm)e).DoubleBuffered = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object e, FormBorderStyle m)
        {
            ((Form)e).FormBorderStyle = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIcon(object e, object m)
        {
            ((Form)e).Icon = (Icon)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object e, bool m)
        {
            ((Form)e).MaximizeBox = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object e, bool m)
        {
            ((Form)e).MinimizeBox = m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object e, object m)
        {
            ((Control)e).Name = (string)m;
        }
        /// <summary>
        /// StartPosition is applied when the form is first shown, so it must be set before that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object e, FormStartPosition m)
        {
            ((Form)e).StartPosition = m;
        }
        /// <summary>
        /// Load fires before the form first appears and Shown after its first display; as with
        /// Click, a duplicate subscription runs twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object e, object m)
        {
            ((Form)e).Load += (EventHandler)m;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddShownHandler(object e, object m)
        {
            ((Form)e).Shown += (EventHandler)m;
        }
        /// <summary>
        /// Passing true performs pending layout at once; false leaves it for the next layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object e, bool m)
        {
            ((Control)e).ResumeLayout(m);
        }
    }
}
