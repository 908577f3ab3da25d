using Microsoft.WindowsCE.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;

public sealed partial class NoteEditorForm : Form
{
    /// <summary>
    /// Static so the caller can read the edited text after ShowDialog returns; only one editor
    /// should be open at a time.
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

    private TextBox secondTextBox;

    public NoteEditorForm(string text)
    {
        this.InitializeComponent();
        // Must run after InitializeComponent, because the text box has to exist before a host
        // window is created for it.
        ExtraControlsInterop.CreateHostWindow(this.noteTextBox);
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
}
