/*
 * Exposes twenty-two label strings as static properties that each forward to a StringTable method.
 */
#pragma warning disable

using System.Collections.Concurrent;
using System.Diagnostics.Contracts;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.XPath;
using Newtonsoft.Json;
using App.Strings;


namespace App.Controls
{
	public static class Strings2
	{
		/// <summary>
		/// Nothing is stored in this class: each read calls the table again and returns whatever
		/// StringTable produces at that moment, and Label01 to Label22 map to consecutive table
		/// methods.
		/// </summary>
		public static string Label01
		{
			get { return StringTable.CachedText879(); }
		}

		public static string Label02
		{
			get { return StringTable.CachedText880(); }
		}

		public static string Label03
		{
			get { return StringTable.CachedText881(); }
		}

		public static string Label04
		{
			get { return StringTable.CachedText882(); }
		}

		public static string Label05
		{
			get { return StringTable.CachedText883(); }
		}

		public static string Label06
		{
			get { return StringTable.CachedText884(); }
		}

		public static string Label07
		{
			get { return StringTable.CachedText885(); }
		}

		public static string Label08
		{
			get { return StringTable.CachedText886(); }
		}

		public static string Label09
		{
			get { return StringTable.CachedText887(); }
		}

		public static string Label10
		{
			get { return StringTable.CachedText888(); }
		}

		public static string Label11
		{
			get { return StringTable.CachedText889(); }
		}

		public static string Label12
		{
			get { return StringTable.CachedText890(); }
		}

		public static string Label13
		{
			get { return StringTable.CachedText891(); }
		}

		public static string Label14
		{
			get { return StringTable.CachedText892(); }
		}

		public static string Label15
		{
			get { return StringTable.CachedText893(); }
		}

		public static string Label16
		{
			get { return StringTable.CachedText894(); }
		}

		public static string Label17
		{
			get { return StringTable.CachedText895(); }
		}

		public static string Label18
		{
			get { return StringTable.CachedText896(); }
		}

		public static string Label19
		{
			get { return StringTable.CachedText897(); }
		}

		public static string Label20
		{
			get { return StringTable.CachedText898(); }
		}

		public static string Label21
		{
			get { return StringTable.CachedText899(); }
		}

		public static string Label22
		{
			get { return StringTable.CachedText900(); }
		}
	}
}
