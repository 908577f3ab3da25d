using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using Microsoft.WindowsMobile.PocketOutlook;

/// <summary>
/// Starts the program on a store and settings that a test wrote, and drives its forms as a user
/// would: menu commands, taps on list rows, and answers to the dialogs it opens.
/// </summary>
static class App
{
    private static EventHandler pending;

    public static MainForm Start(Action<TodoITems.Settings> settings, params Task[] tasks)
    {
        Application.Idle -= pending;
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks.xml"));
        File.Delete(Path.Combine(AppState.appDirectory, "Settings.xml"));
        TaskCollection store = new OutlookSession().Tasks.Items;
        foreach (Task task in tasks)
            store.Add(task);
        if (settings != null)
        {
            TodoITems.Settings written = new TodoITems.Settings();
            settings(written);
            XmlFile.SaveXml(written, AppState.appDirectory + "\\Settings.xml");
        }
        MainForm form = new MainForm();
        form.Show();
        return form;
    }

    public static Task NewTask(string subject, string category = "", bool complete = false)
    {
        return new Task { Subject = subject, Categories = category, Complete = complete };
    }

    /// <summary>The tasks in the store as a new session reads them.</summary>
    public static System.Collections.Generic.List<Task> Stored()
    {
        return new System.Collections.Generic.List<Task>(new OutlookSession().Tasks.Items);
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static void Click(object form, string menuItem)
    {
        Get<MenuItem>(form, menuItem).PerformClick();
    }

    public static System.Collections.Generic.List<KListControl.IKListItem> Rows(KListControl list)
    {
        return Get<System.Collections.Generic.List<KListControl.IKListItem>>(list, "items");
    }

    /// <summary>Taps a row of the list: on its button at the right end, or on its text.</summary>
    public static void Tap(KListControl list, int row, bool onButton)
    {
        int x = onButton ? list.ClientSize.Width - 20 : 20;
        int y = row * KListControl.ItemHeight + KListControl.ItemHeight / 2;
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    /// <summary>Runs act on the next modal dialog of type T once it is shown.</summary>
    public static void OnDialog<T>(Action<T> act) where T : Form
    {
        EventHandler idle = null;
        idle = delegate
        {
            T found = null;
            foreach (Form open in Application.OpenForms)
                if (open is T && open.Modal && open.Visible)
                    found = (T)open;
            if (found == null)
                return;
            Application.Idle -= idle;
            act(found);
        };
        Application.Idle += idle;
        pending = idle;
    }

    /// <summary>Presses the button with the given word on the next message box.</summary>
    public static void Answer(string button)
    {
        OnDialog<Form>(box =>
        {
            foreach (Control control in box.Controls)
                if (control is Button && control.Text == button)
                    ((Button)control).PerformClick();
        });
    }
}
