/*
 * Holds one task as four strings with paired getter and setter methods. The creation date is
 * stamped with the current local time whenever an instance is built. Display forms of the title
 * and description are derived from the stored text without changing it.
 */
using System;
using System.Diagnostics;
using App.Strings;

namespace App.Editor
{
	[DebuggerDisplay("{TaskID}")]
	public class TaskRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string creationDate;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string taskId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string title;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;

		public TaskRecord()
		{
			CreationDate(DateTime.Now.ToString(StringTable.GetString49()));
		}

		public TaskRecord(string taskId, string title, string description)
			: this()
		{
			// No argument sets the creation date, so it keeps the stamp from the chained
			// constructor.
			TaskId(taskId);
			Title(title);
			Description(description);
		}

		public string CreationDate()
		{
			return creationDate;
		}

		public void CreationDate(string value)
		{
			creationDate = value;
		}

		public string TaskId()
		{
			return taskId;
		}

		public void TaskId(string value)
		{
			taskId = value;
		}

		public string Title()
		{
			return title;
		}

		public void Title(string value)
		{
			title = value;
		}

		public string Description()
		{
			return description;
		}

		public void Description(string value)
		{
			description = value;
		}

		internal string DisplayTitle()
		{
			// Replaces every occurrence of one StringTable string with another; a null title
			// throws NullReferenceException.
			return Title().Replace(StringTable.GetString83(), StringTable.GetString68());
		}

		internal string DisplayDescription()
		{
			return Description().Replace(StringTable.GetString83(), StringTable.GetString68());
		}
	}
}
