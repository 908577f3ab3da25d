/*
 * Holds the user's options as public bool fields, each tagged with a SettingAttribute giving its
 * group and label. The options are loaded from and saved to Settings.xml in AppState.appDirectory.
 * LoadSettings falls back to field defaults when the file is missing or unreadable, then builds a
 * new AppState.registry from the loaded instance.
 */
using System.Collections.Generic;

namespace TodoITems
{
    public class Settings
    {
        /// <summary>
        /// TaskQueries.IsHidden tests ShowIncompleteOnly, then ShowAll, then ShowTodayOnly, so if
        /// several are true the first in that order decides.
        /// </summary>
        [Setting("List mode","Incomplete only", SettingKind.ListMode, true)]
        public bool ShowIncompleteOnly = true;
        [Setting("List mode", "Overdue and today only", SettingKind.ListMode, true)]
        public bool ShowTodayOnly = false;
        [Setting("List mode", "All", SettingKind.ListMode, true)]
        public bool ShowAll = false;

        [Setting("Group by", "Outlook Categories", SettingKind.ListMode, true)]
        public bool CategoriesEnabled = true;
        [Setting("Group by", "None", SettingKind.ListMode, true)]
        public bool CategoriesNone = false;


        /// <summary>
        /// TaskQueries.SortTasks tests SortAlphabetically, then SortBDue, then SortByStart; if none
        /// is true it returns null.
        /// </summary>
        [Setting("Sort", "Alphabetically", SettingKind.ListMode, true)]
        public bool SortAlphabetically = true;
        [Setting("Sort", "Start Date", SettingKind.ListMode, true)]
        public bool SortByStart = false;
        [Setting("Sort", "Due Date", SettingKind.ListMode, true)]
        public bool SortBDue = false;


        /// <summary>
        /// The only option passed false for isExclusive, so it is not one of a set of alternatives.
        /// </summary>
        [Setting("Other", "Quick task entry field", SettingKind.ListMode, false)]
        public bool AllowTaskEntry = false;



        public static void LoadSettings()
        {
            AppState.settings = XmlFile.LoadXml<Settings>(AppState.appDirectory + "\\Settings.xml");
            // LoadXml returns null both for a missing file and for a failed read, and either case
            // gives a fresh instance with default values.
            if (AppState.settings == null)
                AppState.settings = new Settings();
            // The registry is reset, filled from the settings instance and grouped in that order,
            // so it must come after AppState.settings is assigned.
            AppState.registry = new ItemRegistry();
            AppState.registry.ResetCollections();
            AppState.registry.RegisterItems(AppState.settings);
            AppState.registry.BuildGroups();
        }

        public static void SaveSettings()
        {
            XmlFile.SaveXml(AppState.settings, AppState.appDirectory + "\\Settings.xml");
        }
    }
}
