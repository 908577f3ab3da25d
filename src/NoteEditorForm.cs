/*
 * A full-screen multiline note editor that hands its result back through the static CurrentText.
 * The constructor seeds CurrentText with the given text, so Cancel leaves the caller with the
 * original. OK replaces it with the edited text. Both paths hide the input panel before closing.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;

public sealed partial class NoteEditorForm : Form
{
    /// <summary>
    /// Shared by all instances; TaskEditForm reads it after ShowDialog returns.
    /// </summary>
    public static string CurrentText;

	private IContainer components;

	private MainMenu mainMenu;

	private ManilaHeader header;

	private MenuItem menuItem1;

	private MenuItem menuItem2;

    private Panel contentPanel;

	private InputPanel inputPanel;

	private TextBox noteTextBox;

    private TextBox focusTextBox;

    public NoteEditorForm(string text)
    {
        this.InitializeComponent();
        ExtraControlsInterop.CreateHostWindow(this.noteTextBox);
        // Seeding CurrentText here is what makes Cancel return the unchanged text.
        this.noteTextBox.Text = NoteEditorForm.CurrentText = text;
        this.header.Text = "Notes";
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
    /// OK leaves the edited text in CurrentText.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        NoteEditorForm.CurrentText = this.noteTextBox.Text;
        this.inputPanel.Enabled = false;
        this.Close();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.inputPanel.Enabled = false;
        this.Close();
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.mainMenu = new MainMenu();
        this.menuItem1 = new MenuItem();
        this.menuItem2 = new MenuItem();
        this.header = new ManilaHeader();
        this.contentPanel = new Panel();
        this.noteTextBox = new TextBox();
        this.focusTextBox = new TextBox();
        this.inputPanel = new InputPanel(this.components);
        this.contentPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainMenu
        // 
        this.mainMenu.MenuItems.Add(this.menuItem1);
        this.mainMenu.MenuItems.Add(this.menuItem2);
        // 
        // menuItem1
        // 
        this.menuItem1.Text = StringResources.LookupString(346410359);
        this.menuItem1.Click += new EventHandler(this.OnOkClick);
        // 
        // menuItem2
        // 
        this.menuItem2.Text = StringResources.LookupString(346410248);
        this.menuItem2.Click += new EventHandler(this.OnCancelClick);
        // 
        // header
        // 
        this.header.Dock = DockStyle.Top;
        this.header.Location = new Point(0, 0);
        this.header.Name = StringResources.LookupString(346410869);
        this.header.Size = new Size(480, 47);
        // 
        // contentPanel
        // 
        this.contentPanel.Controls.Add(this.noteTextBox);
        this.contentPanel.Controls.Add(this.focusTextBox);
        this.contentPanel.Dock = DockStyle.Fill;
        this.contentPanel.Location = new Point(0, 47);
        this.contentPanel.Name = StringResources.LookupString(346410369);
        this.contentPanel.Size = new Size(480, 541);
        // 
        // noteTextBox
        // 
        this.noteTextBox.Dock = DockStyle.Fill;
        this.noteTextBox.Multiline = true;
        this.noteTextBox.Name = StringResources.LookupString(346410722);
        this.noteTextBox.ScrollBars = ScrollBars.Vertical;
        this.noteTextBox.TabIndex = 0;
        // 
        // focusTextBox
        // 
        this.focusTextBox.Location = new Point(405, 287);
        this.focusTextBox.Name = StringResources.LookupString(346410390);
        this.focusTextBox.Size = new Size(24, 41);
        this.focusTextBox.TabIndex = 1;
        // 
        // inputPanel
        // 
        this.inputPanel.Enabled = true;
        // 
        // NoteEditorForm
        // 
        this.AutoScaleDimensions = new SizeF(192F, 192F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(480, 588);
        this.Controls.Add(this.contentPanel);
        this.Controls.Add(this.header);
        this.Location = new Point(0, 0);
        this.Menu = this.mainMenu;
        this.WindowState = FormWindowState.Maximized;
        this.contentPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
