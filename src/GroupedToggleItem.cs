/*
 * A settings-list row with an on/off switch that carries its SettingAttribute and, for exclusive
 * settings, makes its group act like radio buttons. After the base handles the tap, turning a row
 * on turns every other row of its group off. A row turned off is switched back on when no row in
 * the group is on. Groups come from AppState.registry.itemsByGroup and each setting's Row, so both
 * must be filled before taps arrive.
 */
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using MichyPrima.ManilaDotNetSDK;
using System.Windows.Forms;

public sealed partial class GroupedToggleItem : ManilaPanelOnOffItem, KListControl.IKListItem, IDescriptorHolder
{
    private SettingAttribute descriptor;

    public GroupedToggleItem()
    {
    }

    public SettingAttribute GetDescriptor()
    {
        return this.descriptor;
    }

    public void SetDescriptor(SettingAttribute value)
    {
        this.descriptor = value;
    }

    public void OnMouseUp(int x, int y, bool handled)
    {
        base.OnMouseUp(x, y, handled);
        if (this.GetDescriptor().IsExclusive)
        {
            if (base.CurrentStatus == ManilaPanelOnOffItem.Status.On)
            {
                // Rows are matched by descriptor reference, so only this row's own setting is
                // skipped.
                foreach (SettingAttribute setting in AppState.registry.itemsByGroup[this.GetDescriptor().Group])
                {
                    if (setting != this.GetDescriptor())
                    {
                        setting.Row.CurrentStatus = ManilaPanelOnOffItem.Status.Off;
                    }
                }
            }
            else if (base.CurrentStatus == ManilaPanelOnOffItem.Status.Off)
            {
                bool anyOn = false;
                // This row is already off here, so anyOn reflects only the other rows of the
                // group.
                foreach (SettingAttribute setting in AppState.registry.itemsByGroup[this.GetDescriptor().Group])
                {
                    if (setting.Row.CurrentStatus == ManilaPanelOnOffItem.Status.On)
                    {
                        anyOn = true;
                    }
                }
                if (!anyOn)
                {
                    base.CurrentStatus = ManilaPanelOnOffItem.Status.On;
                }
            }
        }
    }
}
