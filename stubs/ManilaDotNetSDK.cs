// Stand-in for the MichyPrima.ManilaDotNetSDK finger-friendly controls, which can't be had here:
// small Windows Forms controls with the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MichyPrima.ManilaDotNetSDK
{
    /// <summary>
    /// A scrolling list of rows of one height, each at its YIndex. The last ButtonWidth pixels of a
    /// row are its button (a check box, an on/off switch).
    /// </summary>
    public class KListControl : ScrollableControl
    {
        public const int ItemHeight = 70;
        public const int ButtonWidth = 90;

        public interface IKListItem
        {
            int YIndex { get; }

            void Render(Graphics Surface, Rectangle ItemRectangle, bool HasFocus);

            void OnMouseUp(int X, int Y, bool InsideButtonBoundary);
        }

        private readonly List<IKListItem> items = new List<IKListItem>();

        /// <summary>The row last tapped; the MouseUp event is raised after the row has had the tap.</summary>
        public IKListItem SelectedItem;

        public KListControl()
        {
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        /// <summary>Adds a row whose YIndex is already set; the scroll range grows to hold it.</summary>
        public void AddItem(IKListItem item)
        {
            this.items.Add(item);
            this.AutoScrollMinSize = new Size(0, Math.Max(this.AutoScrollMinSize.Height, (item.YIndex + 1) * ItemHeight));
            this.Invalidate();
        }

        public void Clear()
        {
            this.items.Clear();
            this.SelectedItem = null;
            this.AutoScrollMinSize = Size.Empty;
            this.Invalidate();
        }

        private Rectangle RowBounds(IKListItem item)
        {
            return new Rectangle(0, item.YIndex * ItemHeight + this.AutoScrollPosition.Y, this.ClientSize.Width, ItemHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (IKListItem item in this.items)
                item.Render(e.Graphics, this.RowBounds(item), item == this.SelectedItem);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.SelectedItem = null;
            foreach (IKListItem item in this.items)
            {
                Rectangle bounds = this.RowBounds(item);
                if (bounds.Contains(e.Location))
                {
                    this.SelectedItem = item;
                    item.OnMouseUp(e.X, e.Y - bounds.Y, e.X >= bounds.Right - ButtonWidth);
                }
            }
            this.Invalidate();
            base.OnMouseUp(e);
        }
    }

    /// <summary>A list row with a main and a secondary text and a button at its right end.</summary>
    public abstract class ManilaPanelItem
    {
        public string MainText = string.Empty;
        public string SecondaryText = string.Empty;
        public bool ShowSeparator;
        public Color SeparatorColor = Color.LightGray;

        public int YIndex { get; set; }

        protected void RenderTexts(Graphics Surface, Rectangle ItemRectangle, bool HasFocus)
        {
            if (HasFocus)
                using (Brush focus = new SolidBrush(Color.LightSteelBlue))
                    Surface.FillRectangle(focus, ItemRectangle);
            using (Font main = new Font(FontFamily.GenericSansSerif, 11F))
            using (Font secondary = new Font(FontFamily.GenericSansSerif, 8F))
            {
                float width = ItemRectangle.Width - KListControl.ButtonWidth - 45;
                Surface.DrawString(this.MainText, main, Brushes.Black, new RectangleF(ItemRectangle.X + 45, ItemRectangle.Y + 10, width, 30));
                Surface.DrawString(this.SecondaryText, secondary, Brushes.DimGray, new RectangleF(ItemRectangle.X + 45, ItemRectangle.Y + 42, width, 20));
            }
            if (this.ShowSeparator)
                using (Pen separator = new Pen(this.SeparatorColor))
                    Surface.DrawLine(separator, ItemRectangle.Left, ItemRectangle.Bottom - 1, ItemRectangle.Right, ItemRectangle.Bottom - 1);
        }

        protected static Rectangle ButtonBounds(Rectangle ItemRectangle)
        {
            return new Rectangle(ItemRectangle.Right - KListControl.ButtonWidth + 20, ItemRectangle.Y + 15, KListControl.ButtonWidth - 40, ItemRectangle.Height - 30);
        }
    }

    public class ManilaPanelCheckBoxItem : ManilaPanelItem, KListControl.IKListItem
    {
        public bool Checked;

        public void Render(Graphics Surface, Rectangle ItemRectangle, bool HasFocus)
        {
            this.RenderTexts(Surface, ItemRectangle, HasFocus);
            Rectangle box = ButtonBounds(ItemRectangle);
            Surface.DrawRectangle(Pens.Black, box);
            if (this.Checked)
                using (Pen tick = new Pen(Color.Green, 4))
                    Surface.DrawLines(tick, new Point[] { new Point(box.X + 8, box.Y + box.Height / 2), new Point(box.X + box.Width / 2 - 4, box.Bottom - 8), new Point(box.Right - 6, box.Y + 6) });
        }

        /// <summary>A tap on the box toggles Checked.</summary>
        public void OnMouseUp(int X, int Y, bool InsideButtonBoundary)
        {
            if (InsideButtonBoundary)
                this.Checked = !this.Checked;
        }
    }

    public class ManilaPanelOnOffItem : ManilaPanelItem, KListControl.IKListItem
    {
        public enum Status { On, Off }

        public Status CurrentStatus = Status.Off;

        public void Render(Graphics Surface, Rectangle ItemRectangle, bool HasFocus)
        {
            this.RenderTexts(Surface, ItemRectangle, HasFocus);
            Rectangle button = ButtonBounds(ItemRectangle);
            bool on = this.CurrentStatus == Status.On;
            using (Brush fill = new SolidBrush(on ? Color.ForestGreen : Color.Gray))
                Surface.FillRectangle(fill, button);
            using (Font font = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold))
                Surface.DrawString(on ? "On" : "Off", font, Brushes.White, button.X + 6, button.Y + 10);
        }

        /// <summary>A tap anywhere on the row toggles the status.</summary>
        public void OnMouseUp(int X, int Y, bool InsideButtonBoundary)
        {
            this.CurrentStatus = this.CurrentStatus == Status.On ? Status.Off : Status.On;
        }
    }

    public class ManilaHeader : Label
    {
        public ManilaHeader()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.Font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.TextAlign = ContentAlignment.MiddleLeft;
        }
    }

    public class ManilaButton : Button
    {
    }

    /// <summary>A text box with a frame around it; TextBox1 is the inner box.</summary>
    public class ManilaNewTextBox : UserControl
    {
        public delegate void TextChangedEventHandler(object sender, EventArgs e);

        public new event TextChangedEventHandler TextChanged;

        public TextBox TextBox1 = new TextBox();

        public ManilaNewTextBox()
        {
            this.Padding = new Padding(4);
            this.TextBox1.Dock = DockStyle.Fill;
            this.TextBox1.TextChanged += delegate(object sender, EventArgs e)
            {
                if (this.TextChanged != null)
                    this.TextChanged(this, e);
            };
            this.Controls.Add(this.TextBox1);
        }

        public override string Text
        {
            get { return this.TextBox1.Text; }
            set { this.TextBox1.Text = value; }
        }
    }

    public class ManilaCheckBox : CheckBox
    {
        public delegate void CheckStateChangedEventHandler(bool isChecked);

        public new event CheckStateChangedEventHandler CheckStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (this.CheckStateChanged != null)
                this.CheckStateChanged(this.Checked);
        }
    }

    public static class ManilaMessageBoxHelper
    {
        public enum Result { BUTTON1, BUTTON2 }

        public static Result MessageBoxShow(string text, string caption, string button1)
        {
            return MessageBoxShow(text, caption, new string[] { button1 });
        }

        public static Result MessageBoxShow(string text, string caption, string button1, string button2)
        {
            return MessageBoxShow(text, caption, new string[] { button1, button2 });
        }

        /// <summary>A modal box whose buttons carry the given words; returns the one pressed.</summary>
        private static Result MessageBoxShow(string text, string caption, string[] buttons)
        {
            using (Form box = new Form())
            {
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.ClientSize = new Size(300, 130);
                box.Controls.Add(new Label { Text = text, Bounds = new Rectangle(10, 10, 280, 60) });
                for (int index = 0; index < buttons.Length; index++)
                {
                    Button button = new Button { Text = buttons[index], Bounds = new Rectangle(10 + index * 145, 80, 135, 40) };
                    button.DialogResult = index == 0 ? DialogResult.Yes : DialogResult.No;
                    box.Controls.Add(button);
                }
                return box.ShowDialog() == DialogResult.Yes ? Result.BUTTON1 : Result.BUTTON2;
            }
        }
    }
}
