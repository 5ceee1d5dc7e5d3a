/*
 * Builds a scroll bar for an owner control in the given orientation. The constructor sets range
 * and step defaults, creates a value presenter, then calls InitButtons to make the two arrow
 * buttons and the middle button. Finally it wires a repeating timer to OnAutoActionTimerTick.
 */
using System.Windows.Forms;
using CCWin.SkinClass;
using System.Runtime.CompilerServices;


namespace CCWin.SkinControl
{
    partial class WLScrollBar
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public WLScrollBar(Control owner, Orientation orientation)
            : base(owner)
        {
            barOrientation = orientation;
            // The defaults are a maximum of 100, a small step of 1, a large step of 10 and a
            // middle-button length of 30 percent.
            maximum = 100;
            smallChange = 1;
            largeChange = 10;
            _middleButtonLengthPercentage = 30;
            pointValuePresenter = new CutePointAndValuePresenter();
            InitButtons();
            // Once started, the timer calls OnAutoActionTimerTick every 400 milliseconds.
            autoActionTimer.Interval = 400;
            autoActionTimer.Tick += new System.EventHandler(OnAutoActionTimerTick);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitButtons()
        {
            // All three buttons share the bar's Owner control.
            leftArrowButton = new WLButton(Owner);
            rightArrowButton = new WLButton(Owner);
            middleButton = new WLButton(Owner);//中间按钮
            // All three buttons keep drawing as pressed when the pointer leaves during a press.
            middleButton.PressedLeaveDrawAsPressed = leftArrowButton.PressedLeaveDrawAsPressed = rightArrowButton.PressedLeaveDrawAsPressed = true;
            WLControls.Add(leftArrowButton);
            WLControls.Add(rightArrowButton);
            WLControls.Add(middleButton);
            leftArrowButton.RotateDirection = GetLeftArrowDirection();
            rightArrowButton.RotateDirection = GetRightArrowDirection();

            // Themes are applied after the buttons are created, because ApplyButtonThemes
            // dereferences all three buttons.
            ApplyButtonThemes();
            // PaintMiddleButtonLines runs on every Paint of the middle button.
            middleButton.Paint += new PaintEventHandler(PaintMiddleButtonLines);
        }



    }
}
