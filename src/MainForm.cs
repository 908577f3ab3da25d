/*
 * Runs the task list screen. On load it opens a PocketOutlook session, keeps its task collection
 * in AppState, loads the settings and fills a KListControl with one row per shown task. A tap on a
 * row either saves a toggled check or opens TaskEditForm. The New and Settings menu items and the
 * Add button open their forms or add a task, and after doing so they call FillList. FillList
 * clears the list and rebuilds every row from the store. The entry panel's visibility follows
 * AllowTaskEntry, and the soft input panel follows the entry box's focus.
 */
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private IContainer components;
    private MainMenu mainMenu;
    private KListControl listControl;
    private MenuItem menuItem1;
    private MenuItem menuItem2;
    private MenuItem menuItem3;
    private MenuItem menuItem4;
    private MenuItem menuItem5;
    private ManilaButton actionButton;
    public InputPanel SipPanel;
    public ManilaNewTextBox EntryBox;
    public TextBox NoteText;
    public Panel ContentPanel;
    private System.Windows.Forms.MenuItem menuItem6;
    private System.Windows.Forms.MenuItem menuItem7;
    private System.Windows.Forms.MenuItem menuItem8;

    public MainForm()
    {
        this.InitializeComponent();
        // Hooks the inner TextBox1, so the input panel opens while that box has focus and closes
        // when it leaves.
        this.EntryBox.TextBox1.GotFocus += new EventHandler(this.OnEntryGotFocus);
        this.EntryBox.TextBox1.LostFocus += new EventHandler(this.OnEntryLostFocus);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Opens the task store and loads the settings, then fills the list.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        AppState.outlookSession = new OutlookSession();
        AppState.taskCollection = AppState.outlookSession.Tasks.Items;
        // FillList reads AppState.settings, so loading has to happen before the first fill.
        TodoITems.Settings.LoadSettings();
        this.FillList();
    }

    /// <summary>
    /// One row per task that the list mode shows, group by group when categories are on, each
    /// group in the sort setting's order.
    /// </summary>
    private void FillList()
    {
        this.listControl.Clear();
        // One counter runs across all groups, so rows are numbered without gaps. For example,
        // groups of 2 and 3 tasks get YIndex 0 to 4.
        int yIndex = 0;
        if (AppState.settings.CategoriesEnabled)
        {
            foreach (KeyValuePair<string, List<Task>> group in TaskQueries.GroupByCategory())
            {
                this.AddRows(group.Value, group.Key, ref yIndex);
            }
        }
        else
        {
            List<Task> visible = new List<Task>();
            foreach (Task task in AppState.taskCollection)
            {
                if (!TaskQueries.IsHidden(task))
                {
                    visible.Add(task);
                }
            }
            // Without categories all visible tasks form one block with an empty secondary line.
            this.AddRows(visible, string.Empty, ref yIndex);
        }
        this.ContentPanel.Visible = AppState.settings.AllowTaskEntry;
    }

    private void AddRows(List<Task> tasks, string category, ref int yIndex)
    {
        IEnumerable<Task> sorted = TaskQueries.SortTasks(tasks);
        // When SortTasks returns null, rows keep the order they were given in.
        foreach (Task task in sorted ?? tasks)
        {
            TaskListItem row = new TaskListItem();
            row.YIndex = yIndex++;
            row.OutlookTask = task;
            row.OutlookItemId = task.ItemId;
            row.MainText = task.Subject;
            row.SecondaryText = category;
            row.Checked = task.Complete;
            row.ShowSeparator = true;
            this.listControl.AddItem(row);
        }
    }

    /// <summary>
    /// A tap on a row's box has toggled Checked, which the task follows; a tap elsewhere on the
    /// row opens the task.
    /// </summary>
    private void OnListMouseUp(object sender, MouseEventArgs e)
    {
        TaskListItem row = this.listControl.SelectedItem as TaskListItem;
        // No row is selected, or the selection is not a task row.
        if (row == null)
        {
            return;
        }
        // Checked differs from Complete only when the tap toggled the box, so that case saves the
        // task; otherwise the task opens for editing.
        if (row.Checked != row.OutlookTask.Complete)
        {
            row.OutlookTask.Complete = row.Checked;
            row.OutlookTask.Update();
        }
        else
        {
            TaskEditForm editor = new TaskEditForm(row.OutlookItemId);
            editor.ShowDialog();
        }
        this.FillList();
    }

    private void OnNewClick(object sender, EventArgs e)
    {
        TaskEditForm editor = new TaskEditForm();
        editor.ShowDialog();
        this.FillList();
    }

    /// <summary>
    /// Shows one row per setting, group by group, and fills the list again with what was saved.
    /// </summary>
    private void OnSettingsClick(object sender, EventArgs e)
    {
        ItemListForm settingsForm = new ItemListForm();
        int yIndex = 0;
        // Groups follow the sorted groupNames, so the settings screen lists them alphabetically.
        foreach (string group in AppState.registry.groupNames)
        {
            foreach (SettingAttribute setting in AppState.registry.itemsByGroup[group])
            {
                GroupedToggleItem item = new GroupedToggleItem();
                item.SetDescriptor(setting);
                // Row links the setting back to its switch; GroupedToggleItem and ItemListForm's
                // OK read the switch state through it.
                setting.Row = item;
                item.MainText = setting.Description;
                item.SecondaryText = setting.Group;
                item.YIndex = yIndex++;
                item.ShowSeparator = true;
                // The member value is cast to bool, so every registered setting must hold a bool.
                item.CurrentStatus = (bool)MemberAccessor.GetMemberValue(setting) ? ManilaPanelOnOffItem.Status.On : ManilaPanelOnOffItem.Status.Off;
                settingsForm.Entries.Add(item);
            }
        }
        settingsForm.ShowDialog();
        this.FillList();
    }

    private void OnExitClick(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Adds a task with the typed subject; an empty box adds nothing.
    /// </summary>
    private void OnActionClick(object sender, EventArgs e)
    {
        // Only an exactly empty box is skipped; spaces alone still make a task.
        if (this.EntryBox.Text != string.Empty)
        {
            Task task = new Task();
            task.Subject = this.EntryBox.Text;
            AppState.taskCollection.Add(task);
            this.EntryBox.Text = string.Empty;
            this.FillList();
        }
        // Moving focus to the 1×1 NoteText takes it from the entry box, whose LostFocus handler
        // then hides the input panel.
        this.NoteText.Focus();
    }

    private void OnEntryGotFocus(object sender, EventArgs e)
    {
        this.SipPanel.Enabled = true;
    }

    private void OnEntryLostFocus(object sender, EventArgs e)
    {
        this.SipPanel.Enabled = false;
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.mainMenu = new MainMenu();
        this.menuItem1 = new MenuItem();
        this.menuItem2 = new MenuItem();
        this.menuItem3 = new MenuItem();
        this.menuItem4 = new MenuItem();
        this.listControl = new KListControl();
        this.ContentPanel = new Panel();
        this.EntryBox = new ManilaNewTextBox();
        this.actionButton = new ManilaButton();
        this.NoteText = new TextBox();
        this.SipPanel = new InputPanel(this.components);
        this.ContentPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainMenu
        // 
        this.mainMenu.MenuItems.Add(this.menuItem1);
        this.mainMenu.MenuItems.Add(this.menuItem2);
        // 
        // menuItem1
        // 
        this.menuItem1.Text = "New";
        this.menuItem1.Click += new EventHandler(this.OnNewClick);
        // 
        // menuItem2
        // 
        this.menuItem2.MenuItems.Add(this.menuItem3);
        this.menuItem2.MenuItems.Add(this.menuItem4);
        this.menuItem2.Text = "Menu";
        // 
        // menuItem3
        // 
        this.menuItem3.Text = "Settings";
        this.menuItem3.Click += new EventHandler(this.OnSettingsClick);
        // 
        // menuItem4
        // 
        this.menuItem4.Text = "Exit";
        this.menuItem4.Click += new EventHandler(this.OnExitClick);
        // 
        // listControl
        // 
        this.listControl.Dock = DockStyle.Fill;
        this.listControl.Location = new Point(0, 60);
        this.listControl.Size = new Size(480, 528);
        this.listControl.TabIndex = 1;
        this.listControl.MouseUp += new MouseEventHandler(this.OnListMouseUp);
        // 
        // ContentPanel
        // 
        this.ContentPanel.BackColor = Color.Gainsboro;
        this.ContentPanel.Controls.Add(this.EntryBox);
        this.ContentPanel.Controls.Add(this.actionButton);
        this.ContentPanel.Controls.Add(this.NoteText);
        this.ContentPanel.Dock = DockStyle.Top;
        this.ContentPanel.Location = new Point(0, 0);
        this.ContentPanel.Size = new Size(480, 60);
        // 
        // EntryBox
        // 
        this.EntryBox.Dock = DockStyle.Fill;
        this.EntryBox.Location = new Point(0, 0);
        this.EntryBox.Size = new Size(380, 60);
        this.EntryBox.TabIndex = 0;
        // 
        // actionButton
        // 
        this.actionButton.Dock = DockStyle.Right;
        this.actionButton.Location = new Point(380, 0);
        this.actionButton.Size = new Size(100, 60);
        this.actionButton.Text = "Add";
        this.actionButton.Click += new EventHandler(this.OnActionClick);
        // 
        // NoteText
        // 
        this.NoteText.Location = new Point(10, 10);
        this.NoteText.Size = new Size(1, 1);
        this.NoteText.TabIndex = 2;
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new SizeF(192F, 192F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(480, 588);
        this.Controls.Add(this.listControl);
        this.Controls.Add(this.ContentPanel);
        this.Location = new Point(0, 0);
        this.Menu = this.mainMenu;
        this.Text = "Tasks";
        this.WindowState = FormWindowState.Maximized;
        this.Load += new EventHandler(this.OnFormLoad);
        this.ContentPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
