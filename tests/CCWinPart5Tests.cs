using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CCWin.SkinControl;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class CCWinPart5Tests : UiFixture
    {
        private T Show<T>(T control) where T : Control
        {
            form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), ClientSize = new Size(400, 300) };
            form.Controls.Add(control);
            form.Show();
            Pump(() => control.IsHandleCreated && control.Visible);
            return control;
        }

        private static void Raise(Control control, string handler, EventArgs e) =>
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        [Fact]
        public void CalendarShowsTheMonthOnItsWeekdaysAndAClickedDayBecomesThePickersText()
        {
            using SkinMonthCalendar calendar = new SkinMonthCalendar();
            // It opens on February 2010, whose 1st was a Monday: Sunday's cell of the first row stays blank.
            Assert.Equal("", calendar.Controls["label0"].Text);
            Assert.Equal("1", calendar.Controls["label1"].Text);
            Assert.Equal("28", calendar.Controls["label28"].Text);
            Assert.Equal("", calendar.Controls["label29"].Text);
            Assert.Equal("2010年2月", calendar.Controls["lblTitle"].Text);
            // A year on, the 1st of February 2011 was a Tuesday.
            Raise(calendar.Controls["lblNextYear"], "OnClick", EventArgs.Empty);
            Assert.Equal("", calendar.Controls["label1"].Text);
            Assert.Equal("1", calendar.Controls["label2"].Text);
            Assert.Equal("2011年2月", calendar.Controls["lblTitle"].Text);

            SkinDateTimePicker picker = Show(new SkinDateTimePicker { Location = new Point(10, 10) });
            Click(picker, new Point(10, 10));
            SkinMonthCalendar shown = null;
            Pump(() => (shown = FindCalendar(picker)) != null && shown.Visible);
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Control cell = shown.Controls["label" + ((int)first.DayOfWeek + 14)];
            Assert.Equal("15", cell.Text);
            Click(cell, new Point(cell.Width / 2, cell.Height / 2));
            Pump(() => !shown.Visible);
            Assert.Equal(first.Year + "-" + first.Month + "-15", picker.text);
            Assert.False(shown.Visible);
        }

        [Fact]
        public void DroppedCalendarShowsTodayInItsStatusAndItsTitleArrowTurnsTheMonth()
        {
            SkinDateTimePicker picker = Show(new SkinDateTimePicker { Location = new Point(10, 10) });
            Click(picker, new Point(10, 10));
            SkinMonthCalendar shown = null;
            Pump(() => (shown = FindCalendar(picker)) != null && shown.Visible);
            DateTime today = DateTime.Today, next = today.AddMonths(1);
            Assert.EndsWith("  " + today.Year + "年" + today.Month + "月" + today.Day, shown.Controls["lblStatus"].Text);
            Control arrow = shown.Controls["lblNextMonth"];
            Click(arrow, new Point(arrow.Width / 2, arrow.Height / 2));
            Assert.True(Pump(() => shown.Controls["lblTitle"].Text == next.Year + "年" + next.Month + "月"));
        }

        private static SkinMonthCalendar FindCalendar(SkinDateTimePicker picker)
        {
            ToolStripDropDown dropDown = (ToolStripDropDown)typeof(SkinDateTimePicker).GetField("dropDown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(picker);
            return (SkinMonthCalendar)((ToolStripControlHost)dropDown?.Items[0])?.Control;
        }

        private static void Press(Form keypad, string text)
        {
            foreach (Control key in keypad.Controls)
                if (key.Text == text) { ((Button)key).PerformClick(); return; }
            throw new ArgumentException(text);
        }

        [Fact]
        public void KeypadKeysEnterTheirCharactersAndCapsAndShiftTurnTheLetters()
        {
            TextBox box = new TextBox();
            using (PassKey keypad = new PassKey(120, 90, box))
            {
                keypad.Show();
                Pump(() => keypad.Visible && keypad.Location == new Point(120, 90));
                // It opens where it was asked to, whatever the window system chose.
                Assert.Equal(new Point(120, 90), keypad.Location);
                Press(keypad, "a");
                Press(keypad, "1");
                Press(keypad, "Caps");
                Press(keypad, "A");
                Press(keypad, "Shift");
                Press(keypad, "q");
                Assert.Equal("a1Aq", box.Text);
                Press(keypad, "←");
                Press(keypad, "←");
                Assert.Equal("a1", box.Text);
                Assert.Empty(uiErrors);
            }
        }

        [Fact]
        public void ChatBoxContentCarriesTheTextWithItsFontAndColourIntoAnotherBox()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 12f);
            SkinChatRichTextBox input = Show(new SkinChatRichTextBox { Size = new Size(300, 90), Font = font, ForeColor = Color.Blue });
            input.AppendText("hello");
            ChatBoxContent content = input.GetContent();
            Assert.Equal("hello", content.Text);
            Assert.Equal(font, content.Font);
            Assert.Equal(Color.Blue, content.Color);
            // Mono's rich text box has no OLE interface, so it holds no emotions or pictures.
            Assert.Empty(content.PicturePositions);

            SkinChatRichTextBox output = new SkinChatRichTextBox { Location = new Point(0, 100), Size = new Size(300, 90) };
            form.Controls.Add(output);
            output.AppendRichText("> ", null, Color.Black);
            output.AppendChatBoxContent(content);
            Assert.Equal("> hello", output.Text);
            output.Select(0, 2);
            Assert.Equal(Color.Black, output.SelectionColor);
            output.Select(2, 5);
            Assert.Equal(Color.Blue, output.SelectionColor);
            Assert.Equal(12f, output.SelectionFont.Size);
            // Inserting needs ole32; the skinned scroll bar asks user32 where the system bar is.
            Assert.Throws<DllNotFoundException>(() => input.InsertControl(new Button()));
            Pump(() => uiErrors.Count > 0);
            Assert.Contains(uiErrors, e => e is EntryPointNotFoundException && e.StackTrace.Contains("GetScrollBarInfo"));
        }

        [Fact]
        public void SkinMainIsShapedByItsBackImageAndMovesWithItsLayer()
        {
            Bitmap back = new Bitmap(100, 80);
            using (Graphics g = Graphics.FromImage(back)) g.FillEllipse(Brushes.Red, 0, 0, 100, 80);
            CCWin.SkinMain main = new CCWin.SkinMain { SkinBack = back, Size = new Size(100, 80), Special = false };
            main.Show();
            using (main.skin)
            using (main)
            {
                Assert.False(main.Region.IsVisible(2, 2));
                Assert.True(main.Region.IsVisible(50, 40));
                Assert.Same(main.skin, main.Owner);
                main.skin.Location = new Point(200, 150);
                Assert.Equal(new Point(200, 150), main.Location);
                // The layer draws the back image through user32's layered-window calls.
                Pump(() => uiErrors.Count > 0);
                Assert.Contains(uiErrors, e => e is EntryPointNotFoundException && e.StackTrace.Contains("SkinForm.SetBits"));
            }

            // Without a back image (the default) it shows unshaped, over a layer that draws nothing.
            CCWin.SkinMain plain = new CCWin.SkinMain { Size = new Size(100, 80), Special = false };
            plain.Show();
            using (plain.skin)
            using (plain)
            {
                Assert.IsType<CCWin.SkinForm>(plain.Owner);
                Assert.Null(plain.Region);
            }
        }

        [Fact]
        public void ItemsAddedToAChatListItemCollectionAreOwnedByItsList()
        {
            ChatListBox list = new ChatListBox();
            ChatListItemCollection items = new ChatListItemCollection(list);
            ChatListItem first = new ChatListItem(), second = new ChatListItem(), third = new ChatListItem();
            items.Add(first);
            items.AddRange(new[] { second, first, second });
            Assert.Equal(2, items.Count);
            Assert.Same(list, first.OwnerChatListBox);
            Assert.Same(list, second.OwnerChatListBox);
            items.Insert(0, third);
            Assert.Same(list, third.OwnerChatListBox);
            Assert.Equal(new[] { third, first, second }, new[] { items[0], items[1], items[2] });
            items.RemoveAt(0);
            Assert.Equal(1, items.IndexOf(second));
            Assert.Throws<IndexOutOfRangeException>(() => items[2]);
            items.Clear();
            Assert.Throws<IndexOutOfRangeException>(() => items.Insert(0, first));
        }
    }
}
