/*
 * Holds one document entry as seven strings, each read through a parameterless method and replaced
 * through a same-named one-argument overload. Every constructor first runs the parameterless one,
 * which stamps the creation date with the current local time. The other two constructors then fill
 * in the remaining values, and the array form also overwrites that stamp.
 */
using System;
using System.Diagnostics;
using App.Strings;

namespace App.Editor
{
	[DebuggerDisplay("{SerialNo}, {Status}, {DateOfCreation}")]
	public class DocumentRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string serialNo;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string dateOfCreation;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string status;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string subject;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string category;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string owner;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string remarks;

		public DocumentRecord()
		{
			// The time is stored as text formatted with a StringTable format string and the
			// current culture, so callers read a string, not a DateTime.
			DateOfCreation(DateTime.Now.ToString(StringTable.GetString49()));
		}

		public DocumentRecord(string status, string subject, string category, string owner, string remarks)
			: this()
		{
			// The serial number is not set here and stays null.
			Status(status);
			Subject(subject);
			Category(category);
			Owner(owner);
			Remarks(remarks);
		}

		public DocumentRecord(string[] values)
			: this()
		{
			// Expects at least seven elements in this fixed order; fewer throws
			// IndexOutOfRangeException, and extra elements are ignored.
			SerialNo(values[0]);
			Status(values[1]);
			DateOfCreation(values[2]);
			Subject(values[3]);
			Category(values[4]);
			Owner(values[5]);
			Remarks(values[6]);
		}

		public string SerialNo()
		{
			return serialNo;
		}

		public void SerialNo(string value)
		{
			serialNo = value;
		}

		public string DateOfCreation()
		{
			return dateOfCreation;
		}

		public void DateOfCreation(string value)
		{
			dateOfCreation = value;
		}

		public string Status()
		{
			return status;
		}

		public void Status(string value)
		{
			status = value;
		}

		public string Subject()
		{
			return subject;
		}

		public void Subject(string value)
		{
			subject = value;
		}

		public string Category()
		{
			return category;
		}

		public void Category(string value)
		{
			category = value;
		}

		public string Owner()
		{
			return owner;
		}

		public void Owner(string value)
		{
			owner = value;
		}

		public string Remarks()
		{
			return remarks;
		}

		public void Remarks(string value)
		{
			remarks = value;
		}
	}
}
