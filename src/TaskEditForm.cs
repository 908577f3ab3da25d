/*
 * Creates a new Outlook task or edits an existing one. The parameterless constructor fills
 * defaults, while the ItemId constructor finds the task in AppState.taskCollection and copies its
 * fields into the controls. On OK, SaveTask copies the controls back and the task is either
 * updated after confirmation or added, and then CloseForm runs. Importance and categories
 * round-trip through button text. The two reminder pickers are kept equal by OnDateValueChanged,
 * guarded by syncReminderPickers.
 */
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class TaskEditForm : Form
{
    /// <summary>
    /// True only for a form made by the parameterless constructor.
    /// </summary>
    private readonly bool isNew;

    /// <summary>
    /// Stays null for a new task; OK builds a fresh Task instead.
    /// </summary>
    private readonly Task task;

    /// <summary>
    /// False while controls are being loaded or while one picker is copied to the other;
    /// OnDateValueChanged mirrors nothing then.
    /// </summary>
    public bool syncReminderPickers;

    private IContainer components;
    private ManilaHeader header;
    private ManilaCheckBox completeCheckBox;
    private Label subjectLabel;
    private ManilaNewTextBox subjectTextBox;
    private InputPanel inputPanel;
    private MainMenu mainMenu;
    private MenuItem okMenuItem;
    private MenuItem cancelMenuItem;
    private Panel contentPanel;
    private DateTimePicker dueDatePicker;
    private Label dueLabel;
    private ManilaButton categoryButton;
    private Splitter splitter;
    private ManilaCheckBox reminderCheckBox;
    private DateTimePicker reminderTimePicker;
    private DateTimePicker reminderDatePicker;
    private Label reminderLabel;
    private ManilaButton notesButton;
    private DateTimePicker startDatePicker;
    private Label startLabel;
    private TextBox notesTextBox;
    private ManilaButton importanceButton;
    private TextBox focusTextBox;

    public TaskEditForm()
    {
        this.SetupControls();
        this.header.Text = "Create New";
        this.importanceButton.Text = "Important";
        this.startDatePicker.Value = DateTime.Now;
        this.dueDatePicker.Value = DateTime.Now;
        this.SetCategories(string.Empty);
        this.isNew = true;
        // Joins the date pickers, as LoadTask does for an opened task.
        this.syncReminderPickers = true;
    }

    public TaskEditForm(ItemId itemId)
    {
        this.SetupControls();
        this.header.Text = "Edit";
        // The last task with a matching ItemId wins; with no match, task stays null and LoadTask
        // fails on its first read.
        foreach (Task current in AppState.taskCollection)
        {
            if (current.ItemId == itemId)
            {
                this.task = current;
            }
        }
        this.LoadTask(this.task);
    }

    public void FocusNotes()
    {
        // Focus moves off the subject box first; otherwise OnInputPanelEnabledChanged would turn
        // the panel straight back on.
        this.focusTextBox.Focus();
        this.inputPanel.Enabled = false;
    }

    public void SetupControls()
    {
        this.InitializeComponent();
        ExtraControlsInterop.CreateHostWindow(this.notesTextBox);
        this.subjectTextBox.TextBox1.GotFocus += new EventHandler(this.OnSubjectGotFocus);
    }

    private void OnSubjectGotFocus(object sender, EventArgs e)
    {
        this.inputPanel.Enabled = true;
    }

    private void OnInputPanelEnabledChanged(object sender, EventArgs e)
    {
        // Keeps the input panel up as long as the subject box has focus.
        if (this.subjectTextBox.TextBox1.Focused)
        {
            this.inputPanel.Enabled = true;
        }
    }

    private void CloseForm()
    {
        this.categoryButton.Dispose();
        this.subjectTextBox.Dispose();
        this.inputPanel.Enabled = false;
        base.Close();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.CloseForm();
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        this.FocusNotes();
        // Pending messages from the focus change are processed before the control values are read.
        System.Windows.Forms.Application.DoEvents();
        // An existing task is updated only when it changed and the update is confirmed; only a new
        // task is added.
        if (!this.isNew && this.HasChanges() && TaskEditForm.ConfirmUpdate())
        {
            this.SaveTask(this.task);
            try
            {
                this.task.Update();
            }
            catch (System.Exception)
            {
                // The form still closes after a failed update, and the edits are lost.
                ManilaMessageBoxHelper.MessageBoxShow("Can not update.", "Error", "OK");
            }
        }
        else if (this.isNew)
        {
            // An existing task left unchanged, or whose update was declined, closes without being
            // saved.
            Task task = new Task();
            this.SaveTask(task);
            AppState.taskCollection.Add(task);
        }
        this.CloseForm();
    }

    private static bool ConfirmUpdate()
    {
        ManilaMessageBoxHelper.Result result = ManilaMessageBoxHelper.MessageBoxShow("Do you want to update the existing Task?", "Update", "Yes", "No");
        // BUTTON1 is the first button, "Yes".
        return result == ManilaMessageBoxHelper.Result.BUTTON1;
    }

    private void LoadTask(Task source)
    {
        this.subjectTextBox.Text = source.Subject;
        this.SetCategories(source.Categories);
        this.completeCheckBox.Checked = source.Complete;
        this.notesTextBox.Text = source.Body;
        this.dueDatePicker.Value = source.DueDate;
        this.importanceButton.Text = source.Importance.ToString();
        this.reminderCheckBox.Checked = source.ReminderSet;
        // Both pickers get the full ReminderTime; the date picker shows its date and the time
        // picker its time.
        this.reminderDatePicker.Value = source.ReminderTime;
        this.reminderTimePicker.Value = source.ReminderTime;
        this.startDatePicker.Value = source.StartDate;
        // The reminder pickers start hidden and are shown only when a reminder is set.
        if (this.reminderCheckBox.Checked)
        {
            this.reminderDatePicker.Visible = (this.reminderTimePicker.Visible = true);
        }
        // Turned on only after all pickers are set, so loading does not copy one reminder picker
        // into the other.
        this.syncReminderPickers = true;
    }

    private void SaveTask(Task target)
    {
        target.Body = this.notesTextBox.Text;
        target.Subject = this.subjectTextBox.Text;
        target.Categories = this.GetCategories();
        target.Complete = this.completeCheckBox.Checked;
        target.Importance = this.GetImportance();
        target.DueDate = this.dueDatePicker.Value;
        target.ReminderSet = this.reminderCheckBox.Checked;
        // Only the date picker is saved; the mirroring keeps it equal to the time picker, so edits
        // of the time are stored too.
        target.ReminderTime = this.reminderDatePicker.Value;
        target.StartDate = this.startDatePicker.Value;
        // A note without a subject lends its text as the subject: body "buy milk" with an empty
        // subject saves subject "buy milk".
        if (target.Body != string.Empty && target.Subject == string.Empty)
        {
            target.Subject = this.notesTextBox.Text;
        }
    }

    private bool HasChanges()
    {
        if (this.task.Body != this.notesTextBox.Text)
        {
            return true;
        }
        if (this.task.Subject != this.subjectTextBox.Text)
        {
            return true;
        }
        // GetCategories maps the placeholder to empty, so an untouched button matches a task with
        // empty categories.
        if (this.task.Categories != this.GetCategories())
        {
            return true;
        }
        if (this.task.Complete != this.completeCheckBox.Checked)
        {
            return true;
        }
        if (this.task.DueDate != this.dueDatePicker.Value)
        {
            return true;
        }
        if (this.task.Importance != this.GetImportance())
        {
            return true;
        }
        if (this.task.ReminderSet != this.reminderCheckBox.Checked)
        {
            return true;
        }
        if (this.task.StartDate != this.startDatePicker.Value)
        {
            return true;
        }
        // Like SaveTask, this compares the reminder through the date picker alone.
        return this.task.ReminderTime != this.reminderDatePicker.Value;
    }

    /// <summary>
    /// Maps the button text to an Importance value by fixed strings; any other text, such as
    /// "Normal" or the new task's "Important", is Normal.
    /// </summary>
    public Importance GetImportance()
    {
        if (this.importanceButton.Text == "High")
        {
            return Importance.High;
        }
        if (this.importanceButton.Text == "Low")
        {
            return Importance.Low;
        }
        return Importance.Normal;
    }

    public string GetCategories()
    {
        // "Select Category" is the placeholder text for no category.
        if (this.categoryButton.Text != "Select Category")
        {
            return this.categoryButton.Text;
        }
        return string.Empty;
    }

    public void SetCategories(string categories)
    {
        this.categoryButton.Text = ((categories == string.Empty) ? "Select Category" : categories);
    }

    private void OnCategoryClick(object sender, System.EventArgs e)
    {
        this.FocusNotes();
        // The picker is seeded with the current categories and hands its choice back through the
        // static CurrentCategory.
        CategoryPickerForm picker = new CategoryPickerForm(this.GetCategories());
        picker.ShowDialog();
        this.SetCategories(CategoryPickerForm.CurrentCategory);
    }

    private void OnReminderCheckStateChanged(bool isChecked)
    {
        // Checking the box resets the date picker to now, and while syncing is on that value also
        // reaches the time picker.
        this.reminderDatePicker.Visible = (this.reminderTimePicker.Visible = this.reminderCheckBox.Checked);
        if (this.reminderCheckBox.Checked)
        {
            this.reminderDatePicker.Value = DateTime.Now;
        }
    }

    private void OnDateValueChanged(object sender, EventArgs e)
    {
        // Focus moves for every wired picker, including the start one, before any syncing.
        this.FocusNotes();
        // The start date picker only moves the focus; it leaves the reminder alone.
        if (!this.syncReminderPickers || sender == this.startDatePicker)
        {
            return;
        }
        // Setting the values below raises ValueChanged on both pickers, so the flag blocks those
        // nested calls.
        this.syncReminderPickers = false;
        // Both reminder pickers take the value of whichever reminder picker fired.
        this.reminderDatePicker.Value = (this.reminderTimePicker.Value = ((DateTimePicker)sender).Value);
        this.syncReminderPickers = true;
    }

    private void OnNotesGotFocus(object sender, EventArgs e)
    {
        this.inputPanel.Enabled = false;
    }

    private void OnNotesClick(object sender, EventArgs e)
    {
        this.FocusNotes();
        NoteEditorForm editor = new NoteEditorForm(this.notesTextBox.Text);
        editor.ShowDialog();
        // CurrentText holds the original text if the editor was cancelled.
        this.notesTextBox.Text = NoteEditorForm.CurrentText;
    }

    private void OnImportanceClick(object sender, EventArgs e)
    {
        this.FocusNotes();
        // The choices are the Importance member names, so the picked text is one GetImportance
        // maps back.
        ChoicePickerForm picker = new ChoicePickerForm("Select Importance", this.importanceButton.Text, TaskEditForm.GetEnumNames(typeof(Importance)));
        picker.ShowDialog();
        this.importanceButton.Text = ChoicePickerForm.SelectedChoice;
    }

    public static string[] GetEnumNames(Type enumType)
    {
        // An enum type derives directly from System.Enum; any other type is rejected.
        if (enumType.BaseType != typeof(Enum))
        {
            throw new ArgumentException("Invalid enum.");
        }
        // An enum's public static fields are its members, so the result holds one name per member.
        System.Reflection.FieldInfo[] fields = enumType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        string[] array = new string[fields.Length];
        for (int index = 0; index < fields.Length; index++)
        {
            array[index] = fields[index].Name;
        }
        return array;
    }

    private void OnNotesTextChanged(object sender, System.EventArgs e)
    {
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
    /// The fixed picker values set here are replaced by the constructors before the form is shown.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.header = new ManilaHeader();
        this.completeCheckBox = new ManilaCheckBox();
        this.subjectLabel = new Label();
        this.subjectTextBox = new ManilaNewTextBox();
        this.inputPanel = new InputPanel(this.components);
        this.mainMenu = new MainMenu();
        this.okMenuItem = new MenuItem();
        this.cancelMenuItem = new MenuItem();
        this.contentPanel = new Panel();
        this.notesTextBox = new TextBox();
        this.importanceButton = new ManilaButton();
        this.categoryButton = new ManilaButton();
        this.notesButton = new ManilaButton();
        this.splitter = new Splitter();
        this.reminderCheckBox = new ManilaCheckBox();
        this.reminderTimePicker = new DateTimePicker();
        this.startDatePicker = new DateTimePicker();
        this.reminderDatePicker = new DateTimePicker();
        this.dueDatePicker = new DateTimePicker();
        this.dueLabel = new Label();
        this.startLabel = new Label();
        this.reminderLabel = new Label();
        this.focusTextBox = new TextBox();
        this.contentPanel.SuspendLayout();
        base.SuspendLayout();
        this.header.Dock = DockStyle.Top;
        this.header.Location = new Point(0, 0);
        this.header.Name = StringResources.LookupString(346410869);
        this.header.Size = new Size(480, 47);
        this.completeCheckBox.Location = new Point(435, 58);
        this.completeCheckBox.Name = StringResources.LookupString(346410762);
        this.completeCheckBox.Size = new Size(42, 32);
        this.completeCheckBox.TabIndex = 2;
        this.completeCheckBox.Text = StringResources.LookupString(346410773);
        this.subjectLabel.Font = new Font(StringResources.LookupString(346410787), 8F, FontStyle.Regular);
        this.subjectLabel.Location = new Point(9, 60);
        this.subjectLabel.Name = StringResources.LookupString(346410800);
        this.subjectLabel.Size = new Size(82, 30);
        this.subjectLabel.Text = StringResources.LookupString(346409157);
        this.subjectTextBox.Location = new Point(92, 53);
        this.subjectTextBox.Name = StringResources.LookupString(346409179);
        this.subjectTextBox.Size = new Size(337, 45);
        this.subjectTextBox.TabIndex = 0;
        this.inputPanel.Enabled = true;
        this.inputPanel.EnabledChanged += new EventHandler(this.OnInputPanelEnabledChanged);
        this.mainMenu.MenuItems.Add(this.okMenuItem);
        this.mainMenu.MenuItems.Add(this.cancelMenuItem);
        this.okMenuItem.Text = StringResources.LookupString(346410359);
        this.okMenuItem.Click += new EventHandler(this.OnOkClick);
        this.cancelMenuItem.Text = StringResources.LookupString(346410248);
        this.cancelMenuItem.Click += new EventHandler(this.OnCancelClick);
        this.contentPanel.AutoScroll = true;
        this.contentPanel.BackColor = Color.LightGray;
        this.contentPanel.Controls.Add(this.notesTextBox);
        this.contentPanel.Controls.Add(this.importanceButton);
        this.contentPanel.Controls.Add(this.categoryButton);
        this.contentPanel.Controls.Add(this.notesButton);
        this.contentPanel.Controls.Add(this.subjectTextBox);
        this.contentPanel.Controls.Add(this.splitter);
        this.contentPanel.Controls.Add(this.reminderCheckBox);
        this.contentPanel.Controls.Add(this.completeCheckBox);
        this.contentPanel.Controls.Add(this.reminderTimePicker);
        this.contentPanel.Controls.Add(this.startDatePicker);
        this.contentPanel.Controls.Add(this.reminderDatePicker);
        this.contentPanel.Controls.Add(this.dueDatePicker);
        this.contentPanel.Controls.Add(this.header);
        this.contentPanel.Controls.Add(this.dueLabel);
        this.contentPanel.Controls.Add(this.startLabel);
        this.contentPanel.Controls.Add(this.reminderLabel);
        this.contentPanel.Controls.Add(this.subjectLabel);
        this.contentPanel.Controls.Add(this.focusTextBox);
        this.contentPanel.Dock = DockStyle.Fill;
        this.contentPanel.Location = new Point(0, 0);
        this.contentPanel.Name = StringResources.LookupString(346410369);
        this.contentPanel.Size = new Size(480, 588);
        this.notesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.notesTextBox.BackColor = Color.LightGray;
        this.notesTextBox.Location = new Point(4, 247);
        this.notesTextBox.Multiline = true;
        this.notesTextBox.Name = StringResources.LookupString(346410722);
        this.notesTextBox.ScrollBars = ScrollBars.Vertical;
        this.notesTextBox.Size = new Size(476, 338);
        this.notesTextBox.TabIndex = 29;
        this.notesTextBox.TextChanged += new EventHandler(this.OnNotesTextChanged);
        this.notesTextBox.GotFocus += new EventHandler(this.OnNotesGotFocus);
        this.importanceButton.Location = new Point(3, 101);
        this.importanceButton.Name = StringResources.LookupString(346409188);
        this.importanceButton.Size = new Size(148, 61);
        this.importanceButton.TabIndex = 11;
        this.importanceButton.Click += new EventHandler(this.OnImportanceClick);
        this.categoryButton.Location = new Point(153, 101);
        this.categoryButton.Name = StringResources.LookupString(346409205);
        this.categoryButton.Size = new Size(175, 61);
        this.categoryButton.TabIndex = 11;
        this.categoryButton.Click += new EventHandler(this.OnCategoryClick);
        this.notesButton.Location = new Point(330, 101);
        this.notesButton.Name = StringResources.LookupString(346409095);
        this.notesButton.Size = new Size(148, 61);
        this.notesButton.TabIndex = 20;
        this.notesButton.Text = StringResources.LookupString(346409132);
        this.notesButton.Click += new EventHandler(this.OnNotesClick);
        this.splitter.Location = new Point(0, 47);
        this.splitter.Name = StringResources.LookupString(346409148);
        this.splitter.Size = new Size(3, 541);
        this.reminderCheckBox.Location = new Point(93, 206);
        this.reminderCheckBox.Name = StringResources.LookupString(346409036);
        this.reminderCheckBox.Size = new Size(42, 32);
        this.reminderCheckBox.TabIndex = 2;
        this.reminderCheckBox.CheckStateChanged += new ManilaCheckBox.CheckStateChangedEventHandler(this.OnReminderCheckStateChanged);
        this.reminderTimePicker.CustomFormat = StringResources.LookupString(346409054);
        this.reminderTimePicker.Format = DateTimePickerFormat.Time;
        this.reminderTimePicker.Location = new Point(148, 205);
        this.reminderTimePicker.Name = StringResources.LookupString(346409069);
        this.reminderTimePicker.Size = new Size(157, 36);
        this.reminderTimePicker.TabIndex = 4;
        this.reminderTimePicker.Value = new DateTime(2009, 12, 8, 0, 0, 0, 0);
        this.reminderTimePicker.Visible = false;
        this.reminderTimePicker.ValueChanged += new EventHandler(this.OnDateValueChanged);
        this.startDatePicker.CustomFormat = StringResources.LookupString(346409080);
        this.startDatePicker.Format = DateTimePickerFormat.Custom;
        this.startDatePicker.Location = new Point(92, 165);
        this.startDatePicker.Name = StringResources.LookupString(346408969);
        this.startDatePicker.Size = new Size(158, 36);
        this.startDatePicker.TabIndex = 4;
        this.startDatePicker.Value = new DateTime(2009, 12, 8, 0, 0, 0, 0);
        this.startDatePicker.ValueChanged += new EventHandler(this.OnDateValueChanged);
        this.reminderDatePicker.CustomFormat = StringResources.LookupString(346409080);
        this.reminderDatePicker.Format = DateTimePickerFormat.Custom;
        this.reminderDatePicker.Location = new Point(313, 205);
        this.reminderDatePicker.Name = StringResources.LookupString(346408985);
        this.reminderDatePicker.Size = new Size(164, 36);
        this.reminderDatePicker.TabIndex = 4;
        this.reminderDatePicker.Value = new DateTime(2009, 12, 8, 0, 0, 0, 0);
        this.reminderDatePicker.Visible = false;
        this.reminderDatePicker.ValueChanged += new EventHandler(this.OnDateValueChanged);
        this.dueDatePicker.CustomFormat = StringResources.LookupString(346409080);
        this.dueDatePicker.Format = DateTimePickerFormat.Custom;
        this.dueDatePicker.Location = new Point(313, 165);
        this.dueDatePicker.Name = StringResources.LookupString(346408996);
        this.dueDatePicker.Size = new Size(164, 36);
        this.dueDatePicker.TabIndex = 4;
        this.dueDatePicker.Value = new DateTime(2009, 12, 8, 0, 0, 0, 0);
        this.dueLabel.Font = new Font(StringResources.LookupString(346410787), 8F, FontStyle.Regular);
        this.dueLabel.Location = new Point(261, 167);
        this.dueLabel.Name = StringResources.LookupString(346409018);
        this.dueLabel.Size = new Size(58, 30);
        this.dueLabel.Text = StringResources.LookupString(346409423);
        this.startLabel.Font = new Font(StringResources.LookupString(346410787), 8F, FontStyle.Regular);
        this.startLabel.Location = new Point(9, 167);
        this.startLabel.Name = StringResources.LookupString(346409409);
        this.startLabel.Size = new Size(82, 30);
        this.startLabel.Text = StringResources.LookupString(346409430);
        this.reminderLabel.Font = new Font(StringResources.LookupString(346410787), 8F, FontStyle.Regular);
        this.reminderLabel.Location = new Point(4, 206);
        this.reminderLabel.Name = StringResources.LookupString(346409450);
        this.reminderLabel.Size = new Size(82, 30);
        this.reminderLabel.Text = StringResources.LookupString(346409471);
        this.focusTextBox.Location = new Point(405, 287);
        this.focusTextBox.Name = StringResources.LookupString(346410390);
        this.focusTextBox.Size = new Size(24, 41);
        this.focusTextBox.TabIndex = 0;
        base.AutoScaleDimensions = new SizeF(192F, 192F);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.BackColor = Color.LightGray;
        base.ClientSize = new Size(480, 588);
        base.ControlBox = false;
        base.Controls.Add(this.contentPanel);
        base.KeyPreview = true;
        base.Location = new Point(0, 0);
        base.Menu = this.mainMenu;
        base.Name = StringResources.LookupString(346409356);
        this.Text = StringResources.LookupString(346409373);
        base.WindowState = FormWindowState.Maximized;
        this.contentPanel.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
