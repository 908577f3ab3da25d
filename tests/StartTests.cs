/*
 * Showing MainForm without a settings file yields default settings and loads the stored task into
 * AppState. Tests run one at a time, as they share files, AppState and Idle handlers.
 */
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void MainFormOpensTheStoreAndLoadsTheSettings()
    {
        using (MainForm form = App.Start(null, App.NewTask("Buy milk")))
        {
            Assert.NotNull(AppState.settings);
            Assert.True(AppState.settings.ShowIncompleteOnly);
            Assert.Equal(new[] { "Buy milk" }, AppState.taskCollection.Select(task => task.Subject));
        }
    }
}
