using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;

/// <summary>
/// Single-choice category picker; the result is left in the static SelectedCategory after the form
/// closes.
/// </summary>
public sealed class CategoryPickerForm : Form
{
    /// <summary>
    /// Static so CategoryItem can reach its siblings; each new form replaces the list.
    /// </summary>
    public static List<CategoryItem> CategoryItems;

    public static string SelectedCategory;

    int YCount = 0;

    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;
    private KListControl CategoryListPanel;
    private ManilaHeader ManilaHeader1;
    private MenuItem menuItem1;
    private MenuItem menuItem2;

    public CategoryPickerForm(string Title, String PreSelectedString, IEnumerable<string> CategoryList)
    {
        CategoryItems = new List<CategoryItem>();
        // Preset so Cancel leaves the caller's category unchanged.
        SelectedCategory = PreSelectedString;
        InitializeComponent();

        ManilaHeader1.Text = Title;

        foreach (string Category in CategoryList)
        {
            AddCategory(Category);
            
        }
    }

    private void AddCategory(string CategoryName)
    {
        CategoryItem ListItem = new CategoryItem();
        // Rows are numbered in insertion order.
        ListItem.YIndex = YCount++;
        CategoryListPanel.AddItem(ListItem);
        ListItem.ShowSeparator = true;
        ListItem.SeparatorColor = Color.White;
        // Only an exact, case-sensitive match is prechecked.
        ListItem.Checked = (CategoryName == SelectedCategory);
        ListItem.MainText = CategoryName;
        ListItem.SecondaryText = string.Empty;

        CategoryItems.Add(ListItem);
    }

    /// <summary>
    /// OK: takes the checked row; if several are checked the last one wins, if none the preset
    /// stays.
    /// </summary>
    private void menuItem1_Click(object sender, EventArgs e)
    {
        foreach(CategoryItem item in CategoryItems)
        {
            if (item.Checked)
            {
                SelectedCategory = item.MainText;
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
        this.CategoryListPanel = new KListControl();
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
        // CategoryListPanel
        // 
        this.CategoryListPanel.Dock = DockStyle.Fill;
        this.CategoryListPanel.Location = new Point(0, 85);
        this.CategoryListPanel.Name = StringResources.LookupString(346410269);
        this.CategoryListPanel.Size = new Size(480, 503);
        this.CategoryListPanel.TabIndex = 2;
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
        // CategoryPickerForm
        // 
        this.AutoScaleDimensions = new SizeF(192F, 192F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new Size(480, 588);
        this.Controls.Add(this.CategoryListPanel);
        this.Controls.Add(this.ManilaHeader1);
        this.Location = new Point(0, 0);
        this.Menu = this.mainMenu1;
        this.Name = StringResources.LookupString(346409266);
        this.Text = StringResources.LookupString(346409266);
        this.WindowState = FormWindowState.Maximized;
        this.ResumeLayout(false);
    }

}

public sealed class CategoryItem : ManilaPanelCheckBoxItem, KListControl.IKListItem
{

    public CategoryItem()
    { }

    /// <summary>
    /// Unchecks every other row once this one is checked, so at most one stays selected.
    /// </summary>
    public new void OnMouseUp(Int32 X, Int32 Y, Boolean InsideButtonBoundary)
    {
        base.OnMouseUp(X, Y, InsideButtonBoundary);

        foreach (CategoryItem item in CategoryPickerForm.CategoryItems)
        {
            if (item != this && base.Checked == true)
            {
                item.Checked = false;
            }
        }
    }
}
