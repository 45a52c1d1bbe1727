/*
 * Holds the JobInfo entries read from the owning controller and offers name-based lookups over
 * them. Discover rebuilds the list by fetching entries by index, and the lookups and name lists
 * read whatever list it last stored.
 */
#pragma warning disable
using System;
using System.Collections.Generic;

using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Newtonsoft.Json;
using App.Controls;
using App.Strings;
namespace Allocation
{
	public class ItemList
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Controller owner;

		private List<JobInfo> nodes = new List<JobInfo>();

		internal ItemList(Controller owner)
		{
			this.owner = owner;
		}

		public Controller Owner
		{
			get { return owner; }
		}

		public IReadOnlyCollection<JobInfo> Nodes
		{
			get { return this.nodes; }
		}

		public void Discover()
		{
			var list = new List<JobInfo>();
			// Indices run 0, 1, 2 and on until Fetch returns null. A list of up to 1000 entries
			// completes, but once a 1001st entry is added the next pass throws. The stored list is
			// replaced only on success, so a failure keeps the previous Nodes.
			while (true)
			{
				if (1000 < list.Count)
					throw new Exception(StringTable.CachedText915());

				var node = JobInfo.Fetch(this.Owner, list.Count);

				if (null == node)
					break;

				list.Add(node);
			}

			this.nodes = list;
		}

		/// <summary>
		/// Distinct Method values in first-seen order, with duplicates skipped by a linear Contains
		/// check.
		/// </summary>
		public IReadOnlyCollection<string> UniqueNames
		{
			get
			{
				var list = new List<string>();

				foreach (var _nodeInfo in this.Nodes)
				{
					if (!list.Contains(_nodeInfo.Method()))
						list.Add(_nodeInfo.Method());
				}

				return list;
			}
		}

		/// <summary>
		/// One Group value per node, with duplicates kept.
		/// </summary>
		public IReadOnlyCollection<string> Paths
		{
			get
			{
				var list = new List<string>();

				foreach (var _nodeInfo in this.Nodes)
				{
					list.Add(_nodeInfo.Group());
				}

				return list;
			}
		}

		public IReadOnlyCollection<JobInfo> FindExact(string nodeNames)
		{
			return FilterExact(this.Nodes, nodeNames);
		}

		public IReadOnlyCollection<JobInfo> FindContaining(string nodenames)
		{
			return FilterContaining(this.Nodes, nodenames);
		}

		public static IReadOnlyCollection<JobInfo> FilterExact(IReadOnlyCollection<JobInfo> nodes, string nodeName)
		{
			var qu = new List<JobInfo>();

			foreach (var _nodeInfo in nodes)
			{
				if (_nodeInfo.Method() == nodeName)
					qu.Add(_nodeInfo);
			}

			return qu;
		}

		/// <summary>
		/// Matches on Group, not Method, as a case-insensitive substring, so an empty nodeName
		/// matches every node. FilterExact compares Method with case-sensitive equality instead.
		/// </summary>
		public static IReadOnlyCollection<JobInfo> FilterContaining(IReadOnlyCollection<JobInfo> nodes, string nodeName)
		{
			var qu = new List<JobInfo>();

			foreach (var _nodeInfo in nodes)
			{
				if (-1 != _nodeInfo.Group().IndexOf(nodeName, StringComparison.OrdinalIgnoreCase))
					qu.Add(_nodeInfo);
			}

			return qu;
		}
	}
}
