/*
 * Checks the settings screen, an ItemListForm opened modally by the main window's menuItem3, whose
 * rows are GroupedToggleItem on/off switches with their group name as secondary text. Open
 * registers the handler before the click because the click blocks until the screen closes. On that
 * screen menuItem1 keeps the changes and menuItem2 drops them. Results are read from
 * AppState.settings, from Settings.xml, and from a MainForm shown again afterwards.
 */
using System.IO;
using System.Linq;
using MichyPrima.ManilaDotNetSDK;
using Xunit;
using Status = MichyPrima.ManilaDotNetSDK.ManilaPanelOnOffItem.Status;

public class SettingsTests
{
    /// <summary>
    /// Sorted by YIndex because the stub list holds its rows in add order.
    /// </summary>
    private static GroupedToggleItem[] Rows(ItemListForm settings)
    {
        return App.Rows(App.Get<KListControl>(settings, "listControl")).Cast<GroupedToggleItem>().OrderBy(row => row.YIndex).ToArray();
    }

    /// <summary>Opens the settings screen from the main window and runs act on it.</summary>
    private static void Open(MainForm form, System.Action<ItemListForm> act)
    {
        App.OnDialog(act);
        App.Click(form, "menuItem3");
    }

    [Fact]
    public void SettingsScreenShowsEachSettingByGroup()
    {
        using (MainForm form = App.Start(s => s.AllowTaskEntry = true))
        {
            GroupedToggleItem[] rows = null;
            Open(form, settings => { rows = Rows(settings); App.Click(settings, "menuItem2"); });
            // Nine rows in four groups: two under Group by, three under List mode, one under Other
            // and three under Sort. Row 5, alone in Other, is on because this test writes
            // AllowTaskEntry as on.
            Assert.Equal(new[] { "Group by", "Group by", "List mode", "List mode", "List mode", "Other", "Sort", "Sort", "Sort" }, rows.Select(row => row.SecondaryText));
            Assert.Equal(new[] { "Outlook Categories", "None", "Incomplete only" }, rows.Take(3).Select(row => row.MainText));
            Assert.Equal(new[] { true, false, true, false, false, true, true, false, false }, rows.Select(row => row.CurrentStatus == Status.On));
            // Each row's descriptor points back to that same row object.
            Assert.All(rows, row => Assert.Same(row, row.GetDescriptor().Row));
        }
    }

    [Fact]
    public void TapsKeepGroupsRadioLikeAndOkSavesThem()
    {
        using (MainForm form = App.Start(null, App.NewTask("a", "Work"), App.NewTask("b", "", true)))
        {
            Open(form, settings =>
            {
                KListControl list = App.Get<KListControl>(settings, "listControl");
                // Row 4 ends on after two taps, and turning it on turns off row 2, the other row
                // of List mode that was on. Row 1 switches grouping to None and turns Outlook
                // Categories off. Row 5, alone in Other, toggles on each tap: off, on, off, on.
                App.Tap(list, 4, false);
                App.Tap(list, 4, false);
                App.Tap(list, 1, false);
                App.Tap(list, 5, false);
                App.Tap(list, 5, false);
                App.Tap(list, 5, false);
                Assert.Equal(new[] { false, true, false, false, true, true }, Rows(settings).Take(6).Select(row => row.CurrentStatus == Status.On));
                App.Click(settings, "menuItem1");
            });
            // After OK the flags match rows 4, 1 and 5, and the main list, now showing all tasks,
            // has both "a" and the completed "b".
            Assert.True(AppState.settings.ShowAll && AppState.settings.CategoriesNone && AppState.settings.AllowTaskEntry);
            Assert.False(AppState.settings.ShowIncompleteOnly || AppState.settings.CategoriesEnabled);
            Assert.Equal(2, App.Rows(App.Get<KListControl>(form, "listControl")).Count);
            Assert.True(form.ContentPanel.Visible);
        }
        using (MainForm restarted = new MainForm())
        {
            restarted.Show();
            Assert.True(AppState.settings.ShowAll && AppState.settings.AllowTaskEntry);
        }
    }

    [Fact]
    public void CancelChangesNothing()
    {
        using (MainForm form = App.Start(null))
        {
            Open(form, settings =>
            {
                // Tapping row 4 and then pressing menuItem2 leaves the flags at their defaults and
                // writes no Settings.xml, which App.Start(null) had deleted.
                App.Tap(App.Get<KListControl>(settings, "listControl"), 4, false);
                App.Click(settings, "menuItem2");
            });
            Assert.True(AppState.settings.ShowIncompleteOnly);
            Assert.False(AppState.settings.ShowAll);
            Assert.False(File.Exists(Path.Combine(AppState.appDirectory, "Settings.xml")));
        }
    }

    [Fact]
    public void UnreadableSettingsFileGivesTheDefaults()
    {
        // Writes a settings file with ShowAll on and closes that window, then replaces the file
        // with text that is not XML. The expected defaults, with ShowAll off, differ from what was
        // written, so the bad file was not used. Answer is set before Show so that OK is pressed
        // on a modal box if one opens while the form loads.
        App.Start(s => s.ShowAll = true).Dispose();
        File.WriteAllText(Path.Combine(AppState.appDirectory, "Settings.xml"), "not xml");
        App.Answer("OK");
        using (MainForm form = new MainForm())
        {
            form.Show();
            Assert.True(AppState.settings.ShowIncompleteOnly);
            Assert.False(AppState.settings.ShowAll);
        }
    }
}
