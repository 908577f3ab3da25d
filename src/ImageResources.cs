using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class ImageResources
{
    private static ResourceManager resourceManager;

    /// <summary>
    /// Null until SetResourceCulture is called; a null culture makes ResourceManager fall back to
    /// the current UI culture.
    /// </summary>
    private static CultureInfo resourceCulture;

    internal ImageResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // The manager is built once, then reused by every later lookup.
        if (object.ReferenceEquals(ImageResources.resourceManager, null))
        {
            ImageResources.resourceManager = new ResourceManager("TodoITems.Properties.Resources", typeof(ImageResources).Assembly);
        }
        return ImageResources.resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return ImageResources.resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture)
    {
        ImageResources.resourceCulture = culture;
    }

    internal static Bitmap GetRadioButtonSelected()
    {
        return (Bitmap)ImageResources.GetResourceManager().GetObject("RadioButton_Selected", ImageResources.resourceCulture);
    }

    internal static Bitmap GetRadioButtonNormal()
    {
        return (Bitmap)ImageResources.GetResourceManager().GetObject("RadioButton_Normal", ImageResources.resourceCulture);
    }
}
