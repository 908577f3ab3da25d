/*
 * Filters, groups and sorts AppState.taskCollection according to AppState.settings. IsHidden
 * applies the list mode, GroupByCategory puts the visible tasks into buckets keyed by their
 * Categories string, and SortTasks orders a sequence by the selected sort key.
 */
using System;
using System.Collections.Generic;
using Microsoft.WindowsMobile.PocketOutlook;
using System.Linq;

static class TaskQueries
{

    /// <summary>
    /// The modes are tested in a fixed order, and the first true one decides; if none is true, no
    /// task is hidden.
    /// </summary>
    public static bool IsHidden(Microsoft.WindowsMobile.PocketOutlook.Task SelectedTask)
    {
        bool HideTask = false;

        if (AppState.settings.ShowIncompleteOnly)
        {
            HideTask = SelectedTask.Complete;
        }
        else if (AppState.settings.ShowAll)
        {
            HideTask = false;
        }
        else if (AppState.settings.ShowTodayOnly)
        {
            // In today mode an incomplete task is shown when its due date falls on or before
            // today, comparing dates only: due yesterday is shown, due tomorrow is hidden.
            // Completed tasks are always hidden.
            if (!SelectedTask.Complete)
            {
                DateTime DueDate = SelectedTask.DueDate;
                if (DueDate.Date <= DateTime.Now.Date)
                    HideTask = SelectedTask.Complete;
                else
                    HideTask = true;
            }
            else
                HideTask = true;

        }
        return HideTask;
    }

    public static Dictionary<string, List<Microsoft.WindowsMobile.PocketOutlook.Task>> GroupByCategory()
    {
        Dictionary<string, List<Microsoft.WindowsMobile.PocketOutlook.Task>> ReturnList = new Dictionary<string, List<Microsoft.WindowsMobile.PocketOutlook.Task>>();

        foreach (Microsoft.WindowsMobile.PocketOutlook.Task SelectedTask in AppState.taskCollection)
        {
            if (IsHidden(SelectedTask))
            {
                continue;
            }
            else
            {
                // The whole Categories string is the key, so two tasks share a bucket only when
                // their strings are equal; tasks with no category share the empty key.
                if (!ReturnList.ContainsKey(SelectedTask.Categories))
                    ReturnList.Add(SelectedTask.Categories, new List<Microsoft.WindowsMobile.PocketOutlook.Task>());

                ReturnList[SelectedTask.Categories].Add(SelectedTask);
            }
        }

        return ReturnList;
    }

    /// <summary>
    /// The query is deferred, so sorting happens when the result is enumerated, against the
    /// settings current at the time of this call; if no sort flag is true the result is null.
    /// </summary>
    public static IOrderedEnumerable<Microsoft.WindowsMobile.PocketOutlook.Task> SortTasks(IEnumerable<Microsoft.WindowsMobile.PocketOutlook.Task> UnsortedList)
    {
        IOrderedEnumerable<Microsoft.WindowsMobile.PocketOutlook.Task> OrderedList = null;

        if (AppState.settings.SortAlphabetically)
        {
            OrderedList = from Task in UnsortedList orderby Task.Subject select Task;
        }
        else if (AppState.settings.SortBDue)
        {
            OrderedList = from Task in UnsortedList orderby Task.DueDate select Task;
        }
        else if (AppState.settings.SortByStart)
        {
            OrderedList = from Task in UnsortedList orderby Task.StartDate select Task;
        }

        return OrderedList;

    }

}
