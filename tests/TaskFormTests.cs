/*
 * Checks the task editor, TaskEditForm, shown non-modally with Show, either blank or for an ItemId
 * from the store. Its private controls are filled in by reflection, okMenuItem saves, and
 * App.Stored rereads Tasks.xml through a new session to show what reached the file. The pickers
 * and the notes editor open modally from buttons, so each OnDialog handler is set before the
 * PerformClick that opens its dialog. Editing a stored task can raise a Yes/No box, which
 * App.Answer presses before OK is clicked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

public class TaskFormTests
{
    private static TaskEditForm Open(ItemId itemId)
    {
        // A null ItemId picks the constructor for a new task.
        TaskEditForm editor = itemId == null ? new TaskEditForm() : new TaskEditForm(itemId);
        editor.Show();
        return editor;
    }

    private static T Control<T>(TaskEditForm editor, string name)
    {
        return App.Get<T>(editor, name);
    }

    [Fact]
    public void OkSavesANewTaskWithWhatTheFormShows()
    {
        using (App.Start(null))
        {
            TaskEditForm editor = Open(null);
            Control<ManilaNewTextBox>(editor, "subjectTextBox").Text = "Plan trip";
            Control<TextBox>(editor, "notesTextBox").Text = "Passport";
            editor.SetCategories("Travel");
            // The importance is taken from the button's text, so "Low" here is saved as
            // Importance.Low.
            Control<ManilaButton>(editor, "importanceButton").Text = "Low";
            Control<ManilaCheckBox>(editor, "completeCheckBox").Checked = true;
            Control<DateTimePicker>(editor, "startDatePicker").Value = new DateTime(2026, 12, 1);
            Control<DateTimePicker>(editor, "dueDatePicker").Value = new DateTime(2026, 12, 24);
            App.Click(editor, "okMenuItem");

            // Single shows that OK on a new task adds exactly one task; ReminderSet stays false
            // because the reminder box was never checked.
            Task saved = App.Stored().Single();
            Assert.Equal(new object[] { "Plan trip", "Passport", "Travel", Importance.Low, true, new DateTime(2026, 12, 1), new DateTime(2026, 12, 24), false },
                new object[] { saved.Subject, saved.Body, saved.Categories, saved.Importance, saved.Complete, saved.StartDate, saved.DueDate, saved.ReminderSet });
        }
    }

    [Fact]
    public void ConfirmedChangesUpdateTheOpenedTask()
    {
        Task reminded = App.NewTask("a");
        reminded.ReminderSet = true;
        // A reminder three days ahead at 9:30; the saved ReminderTime below must still equal it,
        // though only the subject and the start date change.
        reminded.ReminderTime = DateTime.Today.AddDays(3).AddHours(9.5);
        using (App.Start(null, reminded, App.NewTask("b")))
        {
            TaskEditForm editor = Open(AppState.taskCollection.First().ItemId);
            Assert.Equal("a", Control<ManilaNewTextBox>(editor, "subjectTextBox").Text);
            Control<ManilaNewTextBox>(editor, "subjectTextBox").Text = "a2";
            Control<DateTimePicker>(editor, "startDatePicker").Value = DateTime.Today.AddDays(1);
            // Answer goes before the OK click because the confirmation box opens inside it;
            // pressing Yes writes the changes to the opened task instead of adding one, so the
            // store keeps two tasks.
            App.Answer("Yes");
            App.Click(editor, "okMenuItem");
            Assert.Equal(new[] { "a2", "b" }, App.Stored().Select(task => task.Subject));
            Assert.Equal(DateTime.Today.AddDays(1), App.Stored().First().StartDate);
            Assert.Equal(reminded.ReminderTime, App.Stored().First().ReminderTime);
        }
    }

    [Fact]
    public void AnOpenedTaskIsNeverCopied()
    {
        Task high = App.NewTask("a");
        high.Importance = Importance.High;
        using (App.Start(null, high))
        {
            bool asked = false;
            // Any modal form would set asked; OK with nothing changed opens none.
            App.OnDialog<Form>(box => { asked = true; box.Close(); });
            App.Click(Open(high.ItemId), "okMenuItem");
            Assert.False(asked);

            TaskEditForm editor = Open(high.ItemId);
            Control<ManilaNewTextBox>(editor, "subjectTextBox").Text = "a2";
            // Answering No drops the changed subject: the store still holds one task, unchanged,
            // with its High importance.
            App.Answer("No");
            App.Click(editor, "okMenuItem");
            Assert.Equal(new[] { "a" }, App.Stored().Select(task => task.Subject));
            Assert.Equal(Importance.High, App.Stored().Single().Importance);
        }
    }

    [Fact]
    public void PickedImportanceIsShownAndSaved()
    {
        using (App.Start(null))
        {
            TaskEditForm editor = Open(null);
            App.OnDialog<ChoicePickerForm>(picker =>
            {
                // The picker lists the three Importance values in enum order; row 2 is tapped on
                // its button to choose High, then menuItem1 confirms.
                Assert.Equal(new[] { "Low", "Normal", "High" }, App.Rows(App.Get<KListControl>(picker, "ChoiceList")).Cast<ChoiceItem>().Select(row => row.MainText));
                App.Tap(App.Get<KListControl>(picker, "ChoiceList"), 2, true);
                App.Click(picker, "menuItem1");
            });
            Control<ManilaButton>(editor, "importanceButton").PerformClick();
            // The button shows the choice, and OK saves it.
            Assert.Equal("High", Control<ManilaButton>(editor, "importanceButton").Text);
            App.Click(editor, "okMenuItem");
            Assert.Equal(Importance.High, App.Stored().Single().Importance);
        }
    }

    [Fact]
    public void CategoryPickerOffersShownCategoriesAndReturnsTheChoice()
    {
        Task task = App.NewTask("a", "Work");
        using (App.Start(null, task, App.NewTask("b", "Home"), App.NewTask("c", "Done", true)))
        {
            TaskEditForm editor = Open(task.ItemId);
            ManilaButton category = Control<ManilaButton>(editor, "categoryButton");
            App.OnDialog<CategoryPickerForm>(picker =>
            {
                // The picker offers Work and Home; "Done", found only on a completed task, is not
                // offered. The opened task's own category, Work, comes checked.
                CategoryItem[] rows = App.Rows(App.Get<KListControl>(picker, "CategoryList")).Cast<CategoryItem>().ToArray();
                Assert.Equal(new[] { "Work", "Home" }, rows.Select(row => row.MainText));
                Assert.Equal(new[] { true, false }, rows.Select(row => row.Checked));
                // Tapping row 1's box checks Home, and MenuItem1 returns it to the editor.
                App.Tap(App.Get<KListControl>(picker, "CategoryList"), 1, true);
                App.Click(picker, "MenuItem1");
            });
            category.PerformClick();
            Assert.Equal("Home", category.Text);

            // A typed category with MenuItem2 leaves the button as it was; with MenuItem1 below
            // the typed text becomes the category.
            App.OnDialog<CategoryPickerForm>(picker => { picker.categoryTextBox.Text = "Travel"; App.Click(picker, "MenuItem2"); });
            category.PerformClick();
            Assert.Equal("Home", category.Text);

            App.OnDialog<CategoryPickerForm>(picker => { picker.categoryTextBox.Text = "Travel"; App.Click(picker, "MenuItem1"); });
            category.PerformClick();
            Assert.Equal("Travel", category.Text);

            // Changing the category of a stored task asks for confirmation; Yes lets the new
            // category be saved.
            App.Answer("Yes");
            App.Click(editor, "okMenuItem");
            Assert.Equal("Travel", App.Stored().First().Categories);
        }
    }

    [Fact]
    public void NotesEditorKeepsTextOnOkAndDropsItOnCancel()
    {
        using (App.Start(null))
        {
            TaskEditForm editor = Open(null);
            Control<TextBox>(editor, "notesTextBox").Text = "Passport";
            App.OnDialog<NoteEditorForm>(notes =>
            {
                // The notes editor opens with the editor's current notes.
                Assert.Equal("Passport", App.Get<TextBox>(notes, "noteTextBox").Text);
                App.Get<TextBox>(notes, "noteTextBox").Text = "Tickets";
                // menuItem2 leaves the editor's notes as they were.
                App.Click(notes, "menuItem2");
            });
            Control<ManilaButton>(editor, "notesButton").PerformClick();
            Assert.Equal("Passport", Control<TextBox>(editor, "notesTextBox").Text);

            App.OnDialog<NoteEditorForm>(notes =>
            {
                App.Get<TextBox>(notes, "noteTextBox").Text = "Tickets";
                // menuItem1 copies the typed text back to the editor, and OK then saves it as the
                // Body.
                App.Click(notes, "menuItem1");
            });
            Control<ManilaButton>(editor, "notesButton").PerformClick();
            App.Click(editor, "okMenuItem");
            Assert.Equal("Tickets", App.Stored().Single().Body);
        }
    }

    [Fact]
    public void ReminderTimeSetOnANewTaskIsSaved()
    {
        using (App.Start(null))
        {
            TaskEditForm editor = Open(null);
            // Checking the box makes the time picker visible; the stub check box raises
            // CheckStateChanged from OnCheckedChanged.
            Control<ManilaCheckBox>(editor, "reminderCheckBox").Checked = true;
            Assert.True(Control<DateTimePicker>(editor, "reminderTimePicker").Visible);
            DateTime reminder = DateTime.Today.AddDays(2).AddHours(14.5);
            Control<DateTimePicker>(editor, "reminderTimePicker").Value = reminder;
            App.Click(editor, "okMenuItem");
            Assert.True(App.Stored().Single().ReminderSet);
            // The full date and time, two days ahead at 14:30, is saved exactly.
            Assert.Equal(reminder, App.Stored().Single().ReminderTime);
        }
    }
}
