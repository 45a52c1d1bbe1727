/*
 * Holds a range as separate minimum and maximum X and Y values, with derived Width and Height. It
 * converts the range to and from a four-number text form and a MeasurementGroup of four settings.
 */
#pragma warning disable
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.XPath;
using Newtonsoft.Json;
using Allocation;
using App.Strings;


namespace App.Controls
{
	public class Extent
	{

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double xMin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double xMax;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double yMin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double yMax;

		/// <summary>
		/// The constructor checks no ordering, so Width or Height is negative when a maximum is
		/// below its minimum.
		/// </summary>
		public Extent(double minX, double maxX, double minY, double maxY)
		{
			MinX = minX;
			MaxX = maxX;
			MinY = minY;
			MaxY = maxY;
		}

		public Extent(Extent other)
		{
			MinX = other.MinX;
			MaxX = other.MaxX;
			MinY = other.MinY;
			MaxY = other.MaxY;
		}

		public double MinX
		{
			get { return xMin; }
			set { xMin = value; }
		}

		public double MaxX
		{
			get { return xMax; }
			set { xMax = value; }
		}

		public double MinY
		{
			get { return yMin; }
			set { yMin = value; }
		}

		public double MaxY
		{
			get { return yMax; }
			set { yMax = value; }
		}

		public double Width
		{
			get { return MaxX - this.MinX; }
		}

		public double Height
		{
			get { return MaxY - MinY; }
		}

		/// <summary>
		/// All four numbers use the invariant culture and one format string from the table, joined
		/// by the same table separator.
		/// </summary>
		public string Format()
		{
			var inf = System.Globalization.NumberFormatInfo.InvariantInfo;

			var num_1 = this.MinX.ToString(StringTable.GetString32(), inf);
			var num_2 = MaxX.ToString(StringTable.GetString32(), inf);
			var num_3 = MinY.ToString(StringTable.GetString32(), inf);
			var num_4 = MaxY.ToString(StringTable.GetString32(), inf);

			return $"{num_1}{StringTable.GetString119()}{num_2}{StringTable.GetString119()}{num_3}{StringTable.GetString119()}{num_4}";
		}

		/// <summary>
		/// Expects exactly four ';'-separated invariant-culture numbers. For example, "0;10;-5;5"
		/// gives MinX 0, MaxX 10, MinY -5 and MaxY 5, so Width is 10 and Height is 10. "1;2;3"
		/// throws, and any part that is not a number makes double.Parse throw.
		/// </summary>
		public static Extent Parse(string text)
		{
			var pars = text.Split(';');

			if (4 != pars.Length) throw new Exception($"{StringTable.GetString104()}{text}{StringTable.CachedText873()}");

			var inf = System.Globalization.NumberFormatInfo.InvariantInfo;

			var num_1 = double.Parse(pars[0], inf);
			var num_2 = double.Parse(pars[1], inf);
			var num_3 = double.Parse(pars[2], inf);
			var num_4 = double.Parse(pars[3], inf);

			return new Extent(num_1, num_2, num_3, num_4);
		}

		/// <summary>
		/// Builds a new group on every read, with one setting per bound and ReportFlags.None.
		/// </summary>
		public MeasurementGroup ToValueList
		{
			get
			{
				var xel = new MeasurementGroup(StringTable.CachedText874());
				xel.AddOrReplace(new Setting(StringTable.CachedText875(), this.MinX, ReportFlags.None));
				xel.AddOrReplace(new Setting(StringTable.CachedText876(), MaxX, ReportFlags.None));
				xel.AddOrReplace(new Setting(StringTable.CachedText877(), MinY, ReportFlags.None));
				xel.AddOrReplace(new Setting(StringTable.CachedText878(), MaxY, ReportFlags.None));
				return xel;
			}
		}
	}
}
