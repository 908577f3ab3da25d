/*
 * Drives the main window through App: each test writes a task store and, if asked, settings, shows
 * MainForm, then reads the rows of its task list or rereads the store to check what was shown or
 * saved. Rows come back from the list's private field in the order they were added, so Rows sorts
 * them by YIndex to get screen order. Dialogs opened from a menu are modal, so a test registers
 * its OnDialog handler before the click that opens them. The handler then acts and closes the
 * dialog so that the click returns.
 */
using System.Linq;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

public class MainFormTests
{
    private static TaskListItem[] Rows(MainForm form)
    {
        // The stub list keeps rows in add order and draws each at its YIndex, so sorting by YIndex
        // gives top-to-bottom order; the cast fails if any row is not a TaskListItem.
        return App.Rows(App.Get<KListControl>(form, "listControl")).Cast<TaskListItem>().OrderBy(row => row.YIndex).ToArray();
    }

    private static string[] Subjects(MainForm form)
    {
        return Rows(form).Select(row => row.MainText).ToArray();
    }

    [Fact]
    public void ListShowsIncompleteTasksByCategoryInSubjectOrder()
    {
        Task low = App.NewTask("b", "Work");
        low.Importance = Importance.Low;
        Task high = App.NewTask("d");
        high.Importance = Importance.High;
        using (MainForm form = App.Start(null, low, App.NewTask("a", "Work"), App.NewTask("c", "Home", true), high))
        {
            TaskListItem[] rows = Rows(form);
            // With no settings file the defaults apply: "c" is complete and dropped, "a" comes
            // before "b" though "b" was stored first, and "d", which has no category, follows the
            // Work group.
            Assert.Equal(new[] { "a", "b", "d" }, rows.Select(row => row.MainText));
            Assert.Equal(new[] { "Work", "Work", "" }, rows.Select(row => row.SecondaryText));
            // Assert.Same checks reference identity: each row's ItemId is the very object its task
            // holds.
            Assert.All(rows, row => Assert.Same(row.OutlookTask.ItemId, row.OutlookItemId));
            // Quick entry is off by default, so the entry panel stays hidden.
            Assert.False(form.ContentPanel.Visible);
            // Low and High rows draw their markers from the program's image resources.
            App.Get<KListControl>(form, "listControl").DrawToBitmap(new System.Drawing.Bitmap(480, 600), new System.Drawing.Rectangle(0, 0, 480, 600));
        }
    }

    [Fact]
    public void WithoutGroupingOrSortingAllTasksKeepTheStoreOrder()
    {
        // Every filter, grouping and sort is turned off here, so the rows keep the store order b,
        // c, a, the completed "c" shows as checked, and no row shows a category.
        using (MainForm form = App.Start(s => { s.ShowIncompleteOnly = false; s.ShowAll = true; s.CategoriesEnabled = false; s.CategoriesNone = true; s.SortAlphabetically = false; },
            App.NewTask("b", "Work"), App.NewTask("c", "Home", true), App.NewTask("a")))
        {
            Assert.Equal(new[] { "b", "c", "a" }, Subjects(form));
            Assert.Equal(new[] { false, true, false }, Rows(form).Select(row => row.Checked));
            Assert.All(Rows(form), row => Assert.Equal("", row.SecondaryText));
        }
    }

    [Fact]
    public void TickingABoxCompletesTheTask()
    {
        using (MainForm form = App.Start(null, App.NewTask("a"), App.NewTask("b")))
        {
            // The tap lands at the right end of row 0, so the stub passes InsideButtonBoundary
            // true. The list is then rebuilt without "a", and Stored rereads Tasks.xml through a
            // new session, which shows that the completion reached the file.
            App.Tap(App.Get<KListControl>(form, "listControl"), 0, true);
            Assert.Equal(new[] { "b" }, Subjects(form));
            Assert.True(App.Stored().Single(task => task.Subject == "a").Complete);
        }
    }

    [Fact]
    public void NewOpensTheTaskFormAndListsTheTaskItAdded()
    {
        using (MainForm form = App.Start(null, App.NewTask("a")))
        {
            // Registered before the click below because the editor is shown modally and the click
            // does not return until it closes.
            App.OnDialog<TaskEditForm>(editor =>
            {
                App.Get<ManilaNewTextBox>(editor, "subjectTextBox").Text = "b";
                App.Click(editor, "okMenuItem");
            });
            App.Click(form, "menuItem1");
            Assert.Equal(new[] { "a", "b" }, Subjects(form));
        }
    }

    [Fact]
    public void TappingARowOutsideItsBoxOpensThatTask()
    {
        using (MainForm form = App.Start(null, App.NewTask("a"), App.NewTask("b")))
        {
            string shown = null;
            App.OnDialog<TaskEditForm>(editor =>
            {
                shown = App.Get<ManilaNewTextBox>(editor, "subjectTextBox").Text;
                App.Click(editor, "cancelMenuItem");
            });
            // An x of 20 is far left of the button area, so the row gets InsideButtonBoundary
            // false: the editor opens on task "b", and after Cancel the task is still unchecked.
            App.Tap(App.Get<KListControl>(form, "listControl"), 1, false);
            Assert.Equal("b", shown);
            Assert.False(Rows(form)[1].Checked);
        }
    }

    [Fact]
    public void QuickEntryAddsTheTypedTask()
    {
        // AllowTaskEntry shows the quick-entry panel at start, and focusing the entry box turns
        // the soft keyboard on; the stub InputPanel only records Enabled.
        using (MainForm form = App.Start(s => s.AllowTaskEntry = true, App.NewTask("a")))
        {
            Assert.True(form.ContentPanel.Visible);
            form.EntryBox.TextBox1.Focus();
            Assert.True(form.SipPanel.Enabled);
            form.EntryBox.Text = "b";
            // The button is clicked twice, yet the store gains one task, "b", and the box ends
            // empty, so a repeated click adds no second or blank task; the soft keyboard ends off.
            App.Get<ManilaButton>(form, "actionButton").PerformClick();
            App.Get<ManilaButton>(form, "actionButton").PerformClick();
            Assert.Equal(new[] { "a", "b" }, App.Stored().Select(task => task.Subject));
            Assert.Equal("", form.EntryBox.Text);
            Assert.Equal(new[] { "a", "b" }, Subjects(form));
            Assert.False(form.SipPanel.Enabled);
        }
    }

    [Fact]
    public void SettingsChangeTheListAndExitEndsTheProgram()
    {
        using (MainForm form = App.Start(null, App.NewTask("a", "Work")))
        {
            App.OnDialog<ItemListForm>(settings =>
            {
                // "None" is the second row of the "Group by" group.
                App.Tap(App.Get<KListControl>(settings, "listControl"), 1, false);
                App.Click(settings, "menuItem1");
            });
            // menuItem3 opens the settings screen and menuItem1 there keeps the change; with
            // grouping set to None the row loses its category text.
            App.Click(form, "menuItem3");
            Assert.Equal("", Rows(form)[0].SecondaryText);
            // menuItem4 closes the main window, which leaves it disposed.
            App.Click(form, "menuItem4");
            Assert.True(form.IsDisposed);
        }
    }
}
