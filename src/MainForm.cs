using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private int firstValue;

    private int secondValue;

    private bool flag;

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
        // Subscribes to the inner text box's focus events, so handlers see focus on the editable
        // field itself rather than on the composite control.
        this.EntryBox.TextBox1.GotFocus += new EventHandler(this.OnEntryGotFocus);
        this.EntryBox.TextBox1.LostFocus += new EventHandler(this.OnEntryLostFocus);
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container only on an explicit Dispose; finalizer calls skip
        // managed cleanup.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
