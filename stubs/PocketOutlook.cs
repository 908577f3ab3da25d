// Stand-in for Microsoft.WindowsMobile.PocketOutlook, the phone's task store, which exists only on
// Windows Mobile. Tasks live in Tasks.xml beside the program: read when a session opens, written
// on Add and on Task.Update().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum Importance { Low, Normal, High }

    public class ItemId
    {
        public int Value;

        public static bool operator ==(ItemId a, ItemId b) { return object.Equals(a, b); }

        public static bool operator !=(ItemId a, ItemId b) { return !object.Equals(a, b); }

        public override bool Equals(object obj) { return obj is ItemId && ((ItemId)obj).Value == this.Value; }

        public override int GetHashCode() { return this.Value; }
    }

    public class Task
    {
        internal TaskCollection owner;

        public ItemId ItemId { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public bool Complete { get; set; }
        public Importance Importance { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime StartDate { get; set; }
        public bool ReminderSet { get; set; }
        public DateTime ReminderTime { get; set; }

        public Task()
        {
            this.Subject = this.Body = this.Categories = string.Empty;
            this.Importance = Importance.Normal;
            this.DueDate = this.StartDate = this.ReminderTime = DateTime.Today;
        }

        /// <summary>Writes the task's changes to the store.</summary>
        public void Update()
        {
            this.owner.Save();
        }
    }

    public class TaskCollection : IEnumerable<Task>
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<Task>));
        private readonly string file;
        private readonly List<Task> tasks = new List<Task>();

        internal TaskCollection(string file)
        {
            this.file = file;
            if (File.Exists(file))
                using (FileStream stream = File.OpenRead(file))
                    this.tasks = (List<Task>)serializer.Deserialize(stream);
            foreach (Task task in this.tasks)
                task.owner = this;
        }

        public void Add(Task task)
        {
            int last = 0;
            foreach (Task other in this.tasks)
                last = Math.Max(last, other.ItemId.Value);
            task.ItemId = new ItemId { Value = last + 1 };
            task.owner = this;
            this.tasks.Add(task);
            this.Save();
        }

        internal void Save()
        {
            using (FileStream stream = File.Create(this.file))
                serializer.Serialize(stream, this.tasks);
        }

        public IEnumerator<Task> GetEnumerator() { return this.tasks.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
    }

    public class TaskFolder
    {
        public TaskCollection Items { get; internal set; }
    }

    /// <summary>
    /// Unlike the real OutlookSession, which implements IDisposable, this stub is not disposable
    /// and only reads Tasks.xml from the program's folder.
    /// </summary>
    public class OutlookSession
    {
        public TaskFolder Tasks { get; private set; }

        public OutlookSession()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks.xml");
            this.Tasks = new TaskFolder { Items = new TaskCollection(file) };
        }
    }
}
