/*
 * A full-screen settings dialog whose caller fills Entries before ShowDialog. On load every entry
 * becomes a row of the list. OK writes each row's on/off state into the member its setting points
 * at, saves the settings and closes. Cancel closes without writing anything.
 */
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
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

    private int selectedIndex;
    /// <summary>
    /// Every entry must also be a KListControl.IKListItem, or the cast on load throws.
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

    private void OnFormLoad(object sender, EventArgs e)
    {
        foreach (IDescriptorHolder entry in this.Entries)
        {
            // Rows appear in the order of Entries, which MainForm fills group by group.
            this.listControl.AddItem((KListControl.IKListItem)entry);
        }
    }

    /// <summary>
    /// Writes each row's state back to its setting and saves them.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        foreach (IDescriptorHolder entry in this.Entries)
        {
            SettingAttribute setting = entry.GetDescriptor();
            // Needs setting.Row to have been set to this entry's row; On becomes true, any other
            // status false.
            MemberAccessor.SetMemberValue(setting, setting.Row.CurrentStatus == ManilaPanelOnOffItem.Status.On);
        }
        TodoITems.Settings.SaveSettings();
        this.Close();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.Close();
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.mainMenu = new MainMenu();
        this.menuItem1 = new MenuItem();
        this.menuItem2 = new MenuItem();
        this.listControl = new KListControl();
        this.header = new ManilaHeader();
        this.hardwareButton = new HardwareButton();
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
        // listControl
        // 
        this.listControl.Dock = DockStyle.Fill;
        this.listControl.Location = new Point(0, 85);
        this.listControl.Name = StringResources.LookupString(346410269);
        this.listControl.Size = new Size(480, 503);
        this.listControl.TabIndex = 0;
        // 
        // header
        // 
        this.header.Dock = DockStyle.Top;
        this.header.Location = new Point(0, 0);
        this.header.Name = StringResources.LookupString(346410281);
        this.header.Size = new Size(480, 85);
        this.header.Text = "Settings";
        // 
        // ItemListForm
        // 
        this.AutoScaleDimensions = new SizeF(192F, 192F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(480, 588);
        this.Controls.Add(this.listControl);
        this.Controls.Add(this.header);
        this.Location = new Point(0, 0);
        this.Menu = this.mainMenu;
        this.WindowState = FormWindowState.Maximized;
        this.Load += new EventHandler(this.OnFormLoad);
        this.ResumeLayout(false);
    }
}
