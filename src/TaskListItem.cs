/*
 * Task row that draws like a checkbox item and then adds an importance marker: low importance gets
 * the normal radio-button image and high importance the selected one, drawn at x = 20, 20 pixels
 * below the row top. Normal importance draws nothing extra.
 */
using System;
using MichyPrima.ManilaDotNetSDK;
using Microsoft.WindowsMobile.PocketOutlook;
using System.Drawing;

public sealed class TaskListItem : ManilaPanelCheckBoxItem, KListControl.IKListItem
{

    public Microsoft.WindowsMobile.PocketOutlook.ItemId OutlookItemId;
    public Microsoft.WindowsMobile.PocketOutlook.Task OutlookTask;

    public TaskListItem()
    { }

    public new void Render(Graphics Surface, Rectangle ItemRectangle, Boolean HasFocus)
    {
        base.Render(Surface, ItemRectangle, HasFocus);

        // OutlookTask must be set before the row is drawn.
        switch (OutlookTask.Importance)
        {
            case Importance.Low:
                Surface.DrawImage(ImageResources.GetRadioButtonNormal(), 20, ItemRectangle.Y + 20);
                break;
            case Importance.High:
                Surface.DrawImage(ImageResources.GetRadioButtonSelected(), 20, ItemRectangle.Y + 20);
                break;
        }

    }
}
