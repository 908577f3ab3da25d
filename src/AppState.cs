using Microsoft.WindowsMobile.PocketOutlook;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class AppState
{
    public static OutlookSession outlookSession;
    public static TaskCollection taskCollection;
    public static TodoITems.Settings settings;
    public static ItemRegistry registry;
    public static MainForm mainForm;
    /// <summary>
    /// CodeBase is a URI, so its local path gives the folder holding the executable.
    /// </summary>
    public static string appDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

    [MTAThread]
    private static void Main()
    {
        AppState.mainForm = new MainForm();
        Application.Run(AppState.mainForm);
    }
}
