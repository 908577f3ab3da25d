/*
 * Shows a titled single-choice list and leaves the result in the static SelectedChoice. The
 * constructor resets ChoiceItems, presets SelectedChoice to the caller's value, builds the
 * controls and adds one checkable row per choice, checking the row equal to the preset. ChoiceItem
 * uses the static list to uncheck its siblings when tapped. The first menu item copies a checked
 * row's text into SelectedChoice before closing; the second closes and keeps the preset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;

/// <summary>
/// Single-choice picker; the result is left in the static SelectedChoice after the form closes.
/// </summary>
public sealed class ChoicePickerForm : Form
{
    /// <summary>
    /// Static so ChoiceItem can reach its siblings; each new form replaces the list.
    /// </summary>
    public static List<ChoiceItem> ChoiceItems;

    public static string SelectedChoice;

    /// <summary>
    /// Row counter; each added row takes the current value as YIndex, then it grows by one.
    /// </summary>
    int YCount = 0;

    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;
    private KListControl ChoiceList;
    private ManilaHeader ManilaHeader1;
    private MenuItem menuItem1;
    private MenuItem menuItem2;

    public ChoicePickerForm(string Title, String PreSelectedString, IEnumerable<string> Choices)
    {
        ChoiceItems = new List<ChoiceItem>();
        // Preset so Cancel leaves the caller's choice unchanged.
        SelectedChoice = PreSelectedString;
        InitializeComponent();

        // Set after InitializeComponent because that is where ManilaHeader1 is created.
        ManilaHeader1.Text = Title;

        foreach (string Choice in Choices)
        {
            AddChoice(Choice);
            
        }
    }

    private void AddChoice(string Choice)
    {
        ChoiceItem ListItem = new ChoiceItem();
        ListItem.YIndex = YCount++;
        ChoiceList.AddItem(ListItem);
        ListItem.ShowSeparator = true;
        ListItem.SeparatorColor = Color.White;
        // Compares the choice against the preset; it is an exact, case-sensitive match, so a
        // differently cased preset checks no row.
        ListItem.Checked = (Choice == SelectedChoice);
        ListItem.MainText = Choice;
        ListItem.SecondaryText = string.Empty;

        ChoiceItems.Add(ListItem);
    }

    private void menuItem1_Click(object sender, EventArgs e)
    {
        // The loop does not stop at a match, so with several checked rows the last one in list
        // order wins; with none checked the preset remains.
        foreach(ChoiceItem item in ChoiceItems)
        {
            if (item.Checked)
            {
                SelectedChoice = item.MainText;
            }
        }
        this.Close();
    }

    private void menuItem2_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.mainMenu1 = new MainMenu();
        this.ChoiceList = new KListControl();
        this.ManilaHeader1 = new ManilaHeader();
        this.menuItem1 = new MenuItem();
        this.menuItem2 = new MenuItem();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItem1);
        this.mainMenu1.MenuItems.Add(this.menuItem2);
        // 
        // ChoiceList
        // 
        this.ChoiceList.Dock = DockStyle.Fill;
        this.ChoiceList.Location = new Point(0, 85);
        this.ChoiceList.Name = StringResources.LookupString(346410269);
        this.ChoiceList.Size = new Size(480, 503);
        this.ChoiceList.TabIndex = 2;
        // 
        // ManilaHeader1
        // 
        this.ManilaHeader1.Dock = DockStyle.Top;
        this.ManilaHeader1.Location = new Point(0, 0);
        this.ManilaHeader1.Name = StringResources.LookupString(346410281);
        this.ManilaHeader1.Size = new Size(480, 85);
        // 
        // menuItem1
        // 
        this.menuItem1.Text = StringResources.LookupString(346410359);
        this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
        // 
        // menuItem2
        // 
        this.menuItem2.Text = StringResources.LookupString(346410248);
        this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
        // 
        // ChoicePickerForm
        // 
        this.AutoScaleDimensions = new SizeF(192F, 192F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new Size(480, 588);
        this.Controls.Add(this.ChoiceList);
        this.Controls.Add(this.ManilaHeader1);
        this.Location = new Point(0, 0);
        this.Menu = this.mainMenu1;
        this.Name = StringResources.LookupString(346409266);
        this.Text = StringResources.LookupString(346409266);
        this.WindowState = FormWindowState.Maximized;
        this.ResumeLayout(false);
    }

}

public sealed class ChoiceItem : ManilaPanelCheckBoxItem, KListControl.IKListItem
{

    public ChoiceItem()
    { }

    public new void OnMouseUp(Int32 X, Int32 Y, Boolean InsideButtonBoundary)
    {
        base.OnMouseUp(X, Y, InsideButtonBoundary);

        foreach (ChoiceItem item in ChoicePickerForm.ChoiceItems)
        {
            // Other rows are cleared only when this row is checked after the base handler ran;
            // unchecking it leaves no row checked, and confirming then keeps the preset.
            if (item != this && base.Checked == true)
            {
                item.Checked = false;
            }
        }
    }
}
