using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ItemListForm : Form
{
	private IContainer components;

	private MainMenu mainMenu;

	private MenuItem menuItem1;

	private MenuItem menuItem2;

	private KListControl listControl;

	private HardwareButton hardwareButton;

    private ManilaHeader header;

    /// <summary>
    /// Index into Entries; it is only meaningful while Entries is unchanged.
    /// </summary>
    private int selectedIndex;
    /// <summary>
    /// Filled by callers before the list is shown; entries are exposed through IDescriptorHolder
    /// rather than a concrete item type.
    /// </summary>
    public List<IDescriptorHolder> Entries = new List<IDescriptorHolder>();

    public ItemListForm()
    {
        this.InitializeComponent();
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
