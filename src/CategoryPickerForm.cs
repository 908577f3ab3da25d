/*
 * Lets the user pick one task category, either by checking a row in a list of categories taken
 * from the currently visible tasks or by typing a new name, and leaves the result in the static
 * CurrentCategory after the form closes. The constructor stores the preselected category. Load
 * fills the list through TaskQueries.GroupByCategory and checks the matching row. The static
 * CategoryItems list lets each CategoryItem uncheck its siblings and clear the text box, while
 * typing non-empty text unchecks every row, so typed text and a checked row override each other. A
 * hidden FocusTextBox takes focus away from the text box and keeps the input panel closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;

public sealed class CategoryPickerForm : Form
{
    private System.ComponentModel.IContainer components;
    private MainMenu MainMenu1;
    private MenuItem MenuItem1;
    private MenuItem MenuItem2;
    private OpenFileDialog OpenFileDialog1;
    private KListControl CategoryList;
    private ManilaHeader HeaderText;
    private Panel CategoryPanel;
    private Label BottomLabel;
    private Label TopLabel;
    public ManilaNewTextBox categoryTextBox;
    private Microsoft.WindowsCE.Forms.InputPanel InputPanel1;
    private TextBox FocusTextBox;

    /// <summary>
    /// Holds the result; it is set to the preselected value on construction, so closing through the
    /// second menu item returns that value unchanged.
    /// </summary>
    public static string CurrentCategory;

    /// <summary>
    /// Static list used by CategoryItem to uncheck siblings.
    /// </summary>
    public static List<CategoryItem> CategoryItems;

    /// <summary>
    /// Next row index handed to each CategoryItem as YIndex; it starts at 0 and grows by one per
    /// added row.
    /// </summary>
    private int YCount;


    public CategoryPickerForm(string PreSelectedCategory)
    {
        // Stored before Load runs so that PopulateStringList can check the row whose text equals
        // it.
        CurrentCategory = PreSelectedCategory;
        InitializeComponent();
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
        this.components = new System.ComponentModel.Container();
        this.MainMenu1 = new MainMenu();
        this.MenuItem1 = new MenuItem();
        this.MenuItem2 = new MenuItem();
        this.OpenFileDialog1 = new OpenFileDialog();
        this.CategoryList = new KListControl();
        this.HeaderText = new ManilaHeader();
        this.CategoryPanel = new Panel();
        this.FocusTextBox = new TextBox();
        this.categoryTextBox = new ManilaNewTextBox();
        this.BottomLabel = new Label();
        this.TopLabel = new Label();
        this.InputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
        this.CategoryPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // MainMenu1
        // 
        this.MainMenu1.MenuItems.Add(this.MenuItem1);
        this.MainMenu1.MenuItems.Add(this.MenuItem2);
        // 
        // MenuItem1
        // 
        this.MenuItem1.Text = StringResources.LookupString(346410359);
        this.MenuItem1.Click += new EventHandler(this.MenuItem1_Click);
        // 
        // MenuItem2
        // 
        this.MenuItem2.Text = StringResources.LookupString(346410248);
        this.MenuItem2.Click += new EventHandler(this.MenuItem2_Click);
        // 
        // OpenFileDialog1
        // 
        this.OpenFileDialog1.FileName = StringResources.LookupString(346409709);
        // 
        // CategoryList
        // 
        this.CategoryList.Dock = DockStyle.Fill;
        this.CategoryList.Location = new Point(0, 252);
        this.CategoryList.Name = StringResources.LookupString(346410269);
        this.CategoryList.Size = new Size(480, 336);
        this.CategoryList.TabIndex = 0;
        // 
        // HeaderText
        // 
        this.HeaderText.Dock = DockStyle.Top;
        this.HeaderText.Location = new Point(0, 0);
        this.HeaderText.Name = StringResources.LookupString(346410281);
        this.HeaderText.Size = new Size(480, 142);
        // 
        // CategoryPanel
        // 
        this.CategoryPanel.BackColor = Color.Gainsboro;
        this.CategoryPanel.Controls.Add(this.categoryTextBox);
        this.CategoryPanel.Controls.Add(this.BottomLabel);
        this.CategoryPanel.Controls.Add(this.TopLabel);
        this.CategoryPanel.Dock = DockStyle.Top;
        this.CategoryPanel.Location = new Point(0, 142);
        this.CategoryPanel.Name = StringResources.LookupString(346410369);
        this.CategoryPanel.Size = new Size(480, 110);
        // 
        // FocusTextBox
        // 
        this.FocusTextBox.Location = new Point(252, 305);
        this.FocusTextBox.Name = StringResources.LookupString(346410390);
        this.FocusTextBox.Size = new Size(200, 41);
        this.FocusTextBox.TabIndex = 6;
        this.FocusTextBox.Visible = false;
        this.FocusTextBox.GotFocus += new EventHandler(this.FocusTextBox_GotFocus);
        // 
        // categoryTextBox
        // 
        this.categoryTextBox.Dock = DockStyle.Fill;
        this.categoryTextBox.Location = new Point(0, 30);
        this.categoryTextBox.Name = StringResources.LookupString(346409723);
        this.categoryTextBox.Size = new Size(480, 50);
        this.categoryTextBox.TabIndex = 3;
        // 
        // BottomLabel
        // 
        this.BottomLabel.BackColor = Color.DarkGray;
        this.BottomLabel.Dock = DockStyle.Bottom;
        this.BottomLabel.Location = new Point(0, 80);
        this.BottomLabel.Name = StringResources.LookupString(346410800);
        this.BottomLabel.Size = new Size(480, 30);
        this.BottomLabel.Text = StringResources.LookupString(346409605);
        // 
        // TopLabel
        // 
        this.TopLabel.BackColor = Color.DarkGray;
        this.TopLabel.Dock = DockStyle.Top;
        this.TopLabel.Location = new Point(0, 0);
        this.TopLabel.Name = StringResources.LookupString(346409450);
        this.TopLabel.Size = new Size(480, 30);
        this.TopLabel.Text = StringResources.LookupString(346409620);
        // 
        // InputPanel1
        // 
        this.InputPanel1.EnabledChanged += new EventHandler(this.InputPanel1_EnabledChanged);
        // 
        // CategoryPickerForm
        // 
        this.AutoScaleDimensions = new SizeF(192F, 192F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new Size(480, 588);
        this.Controls.Add(this.FocusTextBox);
        this.Controls.Add(this.CategoryList);
        this.Controls.Add(this.CategoryPanel);
        this.Controls.Add(this.HeaderText);
        this.Location = new Point(0, 0);
        this.Menu = this.MainMenu1;
        this.Name = StringResources.LookupString(346409647);
        this.Text = StringResources.LookupString(346409647);
        this.WindowState = FormWindowState.Maximized;
        this.Load += new EventHandler(this.CategoryPickerForm_Load);
        this.CategoryPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private void CategoryPickerForm_Load(object sender, EventArgs e)
    {
        this.TopMost = true;
        // A new list per form load, replacing any list left by an earlier form, so sibling
        // unchecking only sees this form's rows.
        CategoryItems = new List<CategoryItem>();
        HeaderText.Text = StringResources.LookupString(346409652);
        CategoryList.BackColor = Color.LightGray;

        categoryTextBox.TextChanged += new ManilaNewTextBox.TextChangedEventHandler(CategoryTextbox_TextChanged);
        // Both focusing and tapping the inner text box open the input panel.
        categoryTextBox.TextBox1.GotFocus += new EventHandler(TextBox1_Click);
        categoryTextBox.TextBox1.Click += new EventHandler(TextBox1_Click);
        

        Dictionary<string, List<Microsoft.WindowsMobile.PocketOutlook.Task>> CategorizedTasks = TaskQueries.GroupByCategory();
        // Tasks hidden by the list-mode settings contribute no category, and tasks with no
        // category are grouped under the empty key, which is skipped here.
        foreach (string CategoryName in CategorizedTasks.Keys)
        {
            if (CategoryName != string.Empty)
                PopulateStringList(CategoryName);
        }
    }

    private void TextBox1_Click(object sender, EventArgs e)
    {
        InputPanel1.Enabled = true;
    }

    /// <summary>
    /// A typed category overrides any checked row, so every row is unchecked; clearing the text
    /// leaves the checks as they are.
    /// </summary>
    private void CategoryTextbox_TextChanged(object sender, EventArgs e)
    {
        if (categoryTextBox.Text != string.Empty)
        {
            foreach (CategoryItem Item in CategoryItems)
            {
                Item.Checked = false;
            }
        }
    }


    private void PopulateStringList(string Item)
    {                
        CategoryItem ListItem = new CategoryItem();
        // For example, the third row added gets YIndex 2.
        ListItem.YIndex = YCount++;
        CategoryList.AddItem(ListItem);
        ListItem.inputPanel = InputPanel1;
        ListItem.ShowSeparator = true;
        ListItem.SeparatorColor = Color.White;
        ListItem.MainText = Item;
        ListItem.SecondaryText = string.Empty;

        // Exact, case-sensitive comparison, so only a row spelled exactly like the preselected
        // category starts checked.
        if (Item == CurrentCategory)
            ListItem.Checked = true;

        CategoryItems.Add(ListItem);
        // Gives the row the text box it clears when tapped.
        ListItem.categoryTextBox = categoryTextBox;

    }

    /// <summary>
    /// Non-empty typed text wins; otherwise the first checked row's MainText is taken; with
    /// neither, the result is the empty string.
    /// </summary>
    private void MenuItem1_Click(object sender, EventArgs e)
    {
        if (categoryTextBox.Text != string.Empty)
        {
            CurrentCategory = categoryTextBox.Text;
        }
        else
        {
            bool ItemFound = false;
            foreach (CategoryItem Item in CategoryItems)
            {
                if (Item.Checked == true)
                {
                    CurrentCategory = Item.MainText;
                    ItemFound = true;
                    break;
                }
            }

            if (!ItemFound)
            {
                CurrentCategory = string.Empty;
            }
        }
        CloseForm();
        
    }

    private void MenuItem2_Click(object sender, EventArgs e)
    {
        // Moves focus to the hidden box and closes the input panel before the form closes, leaving
        // CurrentCategory at its preselected value.
        FocusTextBox.Focus();
        InputPanel1.Enabled = false;
        CloseForm();
    }

    private void CloseForm()
    {
        this.Close();
    }

    private void InputPanel1_EnabledChanged(object sender, EventArgs e)
    {
        // When the input panel is closed by other means, focus moves to the hidden box so the text
        // box no longer holds it.
        if (InputPanel1.Enabled == false)
        {
            FocusTextBox.Focus();  // if you want the textbox to lose focus when the InputPanel closes
        }
    }

    private void FocusTextBox_GotFocus(object sender, EventArgs e)
    {
        // The reverse direction: whenever the hidden box gains focus, the input panel is closed.
        InputPanel1.Enabled = false;
    }



}

/// <summary>
/// List row for one category; a tap updates its siblings and the form's text box.
/// </summary>
public sealed class CategoryItem : ManilaPanelCheckBoxItem, KListControl.IKListItem
{
    public ManilaNewTextBox categoryTextBox;
    public Microsoft.WindowsCE.Forms.InputPanel inputPanel;
    
    public CategoryItem()
    { }

    public new void OnMouseUp(Int32 X, Int32 Y, Boolean InsideButtonBoundary)
    {
        // The base handler runs first so that Checked already reflects the tap before siblings are
        // cleared.
        base.OnMouseUp(X, Y, InsideButtonBoundary);
        
        foreach (CategoryItem Item in CategoryPickerForm.CategoryItems)
        {
            // Siblings are cleared only when this row ends up checked; unchecking it leaves the
            // other rows untouched.
            if (Item != this && this.Checked == true)
            {
                Item.Checked = false;
            }
        }

        // Runs on every tap, so choosing a row discards typed text; categoryTextBox must have been
        // assigned by PopulateStringList.
        categoryTextBox.Text = string.Empty;
    }
    
}
