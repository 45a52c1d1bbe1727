/*
 * Caches a device's settings as a MeasurementGroup named after the owner's product name and serial
 * number. The first ReadByPrefix call fills the cache by reading numbered entries until an end
 * marker, then calls itself to refresh the matching entries. Load replaces the cache from XML, and
 * Invalidate makes the next read fill it again.
 */
#pragma warning disable
using System;

using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Newtonsoft.Json;
using App.Controls;
using App.Strings;
namespace Allocation
{
	public class TagCache
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Controller owner;

		private MeasurementGroup values;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime lastRefresh = DateTime.MinValue;

		internal TagCache(Controller owner)
		{
			this.owner = owner;
		}

		public Controller Owner
		{
			get { return owner; }
		}

		public MeasurementGroup Values
		{
			// With nothing cached, this returns a new empty group on each read without storing it.
			get
			{
				if (null != values)
					return values;

				return new MeasurementGroup(DevicePath);
			}
		}

		public string DevicePath
		{
			get { return this.Owner.Identity().ProductName() + StringTable.CachedText838() + this.Owner.Identity().SerialNumber(); }
		}

		public void Invalidate()
		{
			values = null;
		}

		public DateTime LastRefresh
		{
			get { return lastRefresh; }
			private set { lastRefresh = value; }
		}

		public TimeSpan Age
		{
			// Before any refresh, LastRefresh is DateTime.MinValue, so Age is very large.
			get { return DateTime.Now - this.LastRefresh; }
		}

		public MeasurementGroup ReadByPrefix(params string[] namestartswith_list)
		{
			var xel = new MeasurementGroup(this.DevicePath + StringTable.CachedText912());
			if (null == values)
			{
				values = new MeasurementGroup(this.DevicePath);

				// Filling reads entries 0 to 199 with three attempts each. The end-marker reply
				// stops filling, and the recursive call then takes the refresh path with the cache
				// now set. Two hundred entries without a marker throw and leave the partly filled
				// cache in place.
				for (int i = 0; i < 200; i++)
				{
					var jsob = this.Owner.ReadTag(StringTable.CachedText913() + i.ToString(), 3);

					if (StringTable.GetString819() == jsob.Value2)
						return this.ReadByPrefix(namestartswith_list);

					var setting = Setting.Parse(jsob.Value2);
					values.AddOrReplace(setting);
				}

				throw new Exception(StringTable.CachedText914());
			}

			// Each cached entry whose name matches is re-read by its index and written to both the
			// cache and the returned group, and an end-marker reply stops the loop early. With no
			// prefixes every entry matches; otherwise a name must start with a prefix, using
			// String.StartsWith, which is case-sensitive and culture-sensitive.
			for (int i = 0; i < values.Count; i++)
			{
				if (!Matches(values[i].Name()))
					continue;

				var response = this.Owner.ReadTag(StringTable.CachedText913() + i.ToString(), 3);

				if (StringTable.GetString819() == response.Value2)
					break;

				var setting = Setting.Parse(response.Value2);
				values.AddOrReplace(setting);
				xel.AddOrReplace(setting);
			}

			this.LastRefresh = DateTime.Now;
			return xel;

			bool Matches(string name)
			{
				if (0 == namestartswith_list.Length)
					return true;

				foreach (string text in namestartswith_list)
				{
					if (name.StartsWith(text))
						return true;
				}

				return false;
			}
		}

		public void Load(XElement nodes)
		{
			this.values = new MeasurementGroup(this.DevicePath);
			values.LoadXml(nodes);
			values.Name = this.DevicePath;
			this.LastRefresh = DateTime.Now;
		}
	}
}
