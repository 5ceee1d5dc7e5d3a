using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using App.Controls;
using OskHook;

namespace OskKeyboard
{
    partial class OskKeyboardForm
    {
        /// <summary>
        /// The rows of a standard keyboard. A letter or digit key is one unit wide, Space eight and
        /// the others two; the widest row has Columns units.
        /// </summary>
        private static readonly Keys[][] KeyRows =
        {
            new[] { Keys.Escape, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, Keys.D0, Keys.Back },
            new[] { Keys.Tab, Keys.Q, Keys.W, Keys.E, Keys.R, Keys.T, Keys.Y, Keys.U, Keys.I, Keys.O, Keys.P },
            new[] { Keys.CapsLock, Keys.A, Keys.S, Keys.D, Keys.F, Keys.G, Keys.H, Keys.J, Keys.K, Keys.L, Keys.Enter },
            new[] { Keys.ShiftKey, Keys.Z, Keys.X, Keys.C, Keys.V, Keys.B, Keys.N, Keys.M },
            new[] { Keys.Space },
        };
        private const int Columns = 14;
        // One unit: a key and the gap after it.
        private const int KeyUnit = 44;
        private const int KeyGap = 4;

        private System.ComponentModel.IContainer components = null;
        private GradientButton shiftKey;
        private GradientButton capsKey;
        // The letter and digit keys, whose captions are their key codes.
        private readonly List<GradientButton> charKeys = new List<GradientButton>();
        private readonly UserActivityHook activityHook = new UserActivityHook();

        /// <summary>
        /// DisposeForm calls this override again, so the base class is called here directly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                DisposeObject2(components);
            }
            base.Dispose(disposing);
        }

        private static bool IsCharKey(Keys code)
        {
            return (code >= Keys.A && code <= Keys.Z) || (code >= Keys.D0 && code <= Keys.D9);
        }

        private static int KeyUnits(Keys code)
        {
            return IsCharKey(code) ? 1 : code == Keys.Space ? 8 : 2;
        }

        private void InitializeComponent()
        {
            SuspendControlLayout(this);
            // The strip above the keys, as high as a caption, is where the window is dragged.
            int y = GetCaptionHeight();
            foreach (Keys[] row in KeyRows)
            {
                int units = 0;
                foreach (Keys code in row)
                {
                    units += KeyUnits(code);
                }
                int x = KeyGap + (Columns - units) * KeyUnit / 2;
                foreach (Keys code in row)
                {
                    GradientButton key = new GradientButton();
                    SetName(key, code.ToString());
                    SetText(key, IsCharKey(code) ? ((char)code).ToString() : code.ToString());
                    SetStateCode(key, (short)code);
                    SetLocation(key, new Point(x, y));
                    SetSize(key, new Size(KeyUnits(code) * KeyUnit - KeyGap, KeyUnit - KeyGap));
                    SetForeColor(key, GetWhiteColor());
                    SetBorderColor(key, MakeColor(64, 64, 64));
                    SetHoverColor(key, MakeColor(24, 24, 24));
                    SetShadowColor(key, MakeColor(96, 96, 96));
                    SetCheckedColor(key, MakeColor(48, 48, 48));
                    SetAccentColor(key, MakeColor(112, 112, 112));
                    AddClickHandler(key, new System.EventHandler(Key_Click));
                    AddControl(GetControls(this), key);
                    if (IsCharKey(code))
                    {
                        charKeys.Add(key);
                    }
                    else if (code == Keys.ShiftKey)
                    {
                        shiftKey = key;
                    }
                    else if (code == Keys.CapsLock)
                    {
                        capsKey = key;
                    }
                    x += KeyUnits(code) * KeyUnit;
                }
                y += KeyUnit;
            }
            shiftKey.CheckChanged += StickyKey_CheckChanged;
            capsKey.CheckChanged += StickyKey_CheckChanged;

            SetFormBorderStyle(this, FormBorderStyle.None);
            SetClientSize(this, new Size(Columns * KeyUnit + KeyGap, y + KeyGap));
            SetDoubleBuffered(this, true);
            SetControlName(this, nameof(OskKeyboardForm));
            SetStartPosition(this, FormStartPosition.Manual);
            SetTopMost(this, true);
            AddLoadHandler(this, new System.EventHandler(OskKeyboardForm_Load));
            AddShownHandler(this, new System.EventHandler(OskKeyboardForm_Shown));
            ResumeControlLayout(this, false);
        }
    }
}
