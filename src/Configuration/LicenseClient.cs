/*
 * Wraps a control's cells as WorksheetAccess items, and provides static helpers that store and
 * read records through the repository's record query and status store. Lookups match records on
 * name, category or location and return the first match's Remarks, which hold XML or a serialized
 * settings group. Many helpers first call GetShortCode, which needs exactly one key record for the
 * serial's first three characters and uses that record's EventSource as the code. Endpoint queries
 * report web failures through an out string instead of throwing. Every helper fetches the
 * repository from ServiceLocator on each call and keeps no state of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Allocation;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;

namespace Configuration
{
	/// <summary>
	/// Exposes the cells of the wrapped control's ControlObject as WorksheetAccess items. Items are
	/// not cached, so every access reflects the cells as they are at that moment.
	/// </summary>
	public class RecordCollection : IEnumerable<WorksheetAccess>, IEnumerable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ComControl control;

		internal RecordCollection(ComControl control)
		{
			this.control = control;
		}

		public IEnumerator<WorksheetAccess> GetEnumerator()
		{
			return BuildItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return BuildItems.GetEnumerator();
		}

		internal ComControl Source
		{
			get { return control; }
		}

		/// <summary>
		/// Builds a new list and a new wrapper for every cell on each read. The int indexer reads
		/// it twice, once to check the bound and once to fetch, so one lookup wraps the cells
		/// twice.
		/// </summary>
		internal IReadOnlyList<WorksheetAccess> BuildItems
		{
			get
			{
				List<WorksheetAccess> list = new List<WorksheetAccess>();
				foreach (var item in Source.ControlObject.Cells)
				{
					list.Add(new WorksheetAccess(item));
				}
				return list;
			}
		}

		public int Count
		{
			// Counts the cells directly, without creating any wrappers.
			get { return Source.ControlObject.Cells.Count; }
		}

		/// <summary>
		/// Does a linear scan with ordinal, case-sensitive == on GetName. The first match wins when
		/// names repeat, and null is returned when nothing matches.
		/// </summary>
		public WorksheetAccess this[string name]
		{
			get
			{
				foreach (WorksheetAccess item in BuildItems)
				{
					if (item.GetName() == name)
					{
						return item;
					}
				}
				return null;
			}
		}

		public WorksheetAccess this[int index]
		{
			get
			{
				// Out-of-range indexes return null instead of throwing. For example, with 3 cells,
				// index -1 or 3 gives null and index 2 gives the last wrapper.
				if (0 > index)
				{
					return null;
				}
				if (BuildItems.Count <= index)
				{
					return null;
				}
				return BuildItems[index];
			}
		}

		/// <summary>
		/// Relies on the indexer returning null on a miss, so a found item that is itself null
		/// would also read as absent.
		/// </summary>
		public bool Contains(string name)
		{
			return this[name] != null;
		}

		public bool Contains(int index)
		{
			return this[index] != null;
		}

		/// <summary>
		/// Passes the same key and value to every cell wrapper in enumeration order. With no cells,
		/// nothing happens.
		/// </summary>
		public void SetValue(object key, object value)
		{
			foreach (WorksheetAccess item in this)
			{
				item.SetValue(key, value);
			}
		}
	}

	/// <summary>
	/// FormatVersion is computed from the string table, not from the Version constant.
	/// </summary>
	internal static class VersionInfo2
	{
		internal const string Version = "6.03.041";

		internal static string FormatVersion
		{
			get
			{
				// The table string needs at least one '.', otherwise array[1] throws
				// IndexOutOfRangeException. Only the first two parts are joined, with a table
				// separator between them.
				string[] array = StringTable.GetString72().Split('.');
				string text = string.Concat(array[0], StringTable.GetString73(), array[1]);
				return text;
			}
		}
	}

	public static class LicenseClient
	{
		public static string DefaultProduct
		{
			get { return StringTable.GetString1305(); }
		}

		public static string ProductQueryKey
		{
			// Used as the location filter in Lookup, paired with DefaultProduct as the category.
			get { return DefaultProduct + StringTable.GetString1306(); }
		}

		/// <summary>
		/// The Find arguments are positional: event name, creation date, source, category,
		/// severity, operator, location, remarks, status. Here it matches on name, category
		/// DefaultProduct and location ProductQueryKey. It throws when nothing matches and returns
		/// the first match's Remarks when several do.
		/// </summary>
		public static string Lookup(string name)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			IReadOnlyList<EventDetails> readOnlyList = query.Find(name, null, null, DefaultProduct, null, null, ProductQueryKey, null, null, false);

			if (readOnlyList.Count == 0)
			{
				throw new Exception(StringTable.GetString1307() + name);
			}

			string remarks = readOnlyList[0].Remarks;
			return remarks;
		}

		/// <summary>
		/// Any exception from Lookup propagates before LoadXml runs, so the config is left
		/// untouched on a miss.
		/// </summary>
		public static void LookupInto(string name, ChannelConfig config)
		{
			string value = Lookup(name);

			config.LoadXml(value);
		}

		public static string ServiceName
		{
			get { return StringTable.GetString1308(); }
		}

		public static string Prefix
		{
			get { return StringTable.GetString1309(); }
		}

		public static string Domain
		{
			get { return StringTable.GetString1310(); }
		}

		public static string Realm
		{
			get { return StringTable.GetString1311(); }
		}

		/// <summary>
		/// Stores content under the normalized name. EventSource is the short code of Prefix, so
		/// GetShortCode must find exactly one key record for Prefix's first three characters, or
		/// this throws before anything is added.
		/// </summary>
		public static void Register(string name, string content, string category)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			string eventName = Normalize(name);

			EventDetails record = new EventDetails();
			string source = GetShortCode(Prefix);
			record.EventName = eventName;
			record.EventSource = source;
			record.Category = category;
			record.Severity = StringTable.GetString1310();
			record.Location = StringTable.GetString770();
			record.Remarks = content;

			query.Add(record);
		}

		/// <summary>
		/// Normalizes first, so callers pass the bare name used with Register. The search matches
		/// on event name only, and the error text shows the normalized name.
		/// </summary>
		public static string Resolve(string name)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			string eventName = Normalize(name);
			IReadOnlyList<EventDetails> readOnlyList = query.Find(eventName, null, null, null, null, null, null, null, null, false);
			if (readOnlyList.Count == 0)
			{
				string format = StringTable.GetString1312();

				string text = string.Format(format, eventName);
				throw new Exception(text);
			}
			return readOnlyList[0].Remarks;
		}

		/// <summary>
		/// Reverse of Resolve: it finds the record whose source is Prefix's short code and whose
		/// Remarks equal the given text. It returns the name with Prefix stripped, which is the
		/// uppercased, cleaned form, not necessarily the name first passed to Register.
		/// </summary>
		public static string ResolveName(string remarks)
		{
			string source = GetShortCode(Prefix);

			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			IReadOnlyList<EventDetails> readOnlyList = query.Find(null, null, source, null, null, null, null, remarks, null, false);
			if (readOnlyList.Count == 0)
			{
				string format = StringTable.GetString1313();
				string text = string.Format(format, remarks);
				throw new Exception(text);
			}
			return StripPrefix(readOnlyList[0].EventName);
		}

		public static string StripPrefix(string name)
		{
			string prefix = Prefix;

			// Replaces every occurrence of Prefix anywhere in the name with table string 67, not
			// just a leading one.
			string result = name.Replace(prefix, StringTable.GetString67());
			return result;
		}

		/// <summary>
		/// Uppercases first, using the current culture, so the three replacements match against
		/// uppercased text. Prefix is added last and is therefore neither uppercased nor subject to
		/// those replacements.
		/// </summary>
		public static string Normalize(string name)
		{
			string prefix = Prefix;

			string first = StringTable.GetString1314();
			string second = StringTable.GetString1315();
			string third = StringTable.GetString73();
			string text = name.ToUpper();
			text = text.Replace(first, StringTable.GetString67());
			text = text.Replace(second, StringTable.GetString67());
			text = text.Replace(third, StringTable.GetString67());
			return prefix + text;
		}

		/// <summary>
		/// Builds the record only; the caller must add it to the repository, as TryQueryRecord
		/// does. Message and details are URL-encoded before being placed in the XML, while name,
		/// source, target and kind go in as given.
		/// </summary>
		public static EventDetails BuildRecord(string name, string source, string target, string kind, string message, string details)
		{
			EventDetails record = new EventDetails();

			record.EventName = name;
			record.EventSource = StringTable.GetString1316();
			record.Category = StringTable.GetString1316();
			record.Severity = StringTable.GetString1310();
			record.OperatorName = StringTable.GetString67();
			record.Location = StringTable.GetString1317();
			record.Status = StringTable.GetString67();

			string value = WebUtility.UrlEncode(message);
			string value2 = WebUtility.UrlEncode(details);
			string header = StringTable.GetString1318();
			XDocument xDocument = new XDocument(new object[1]
			{
				new XElement(StringTable.GetString12(), new object[7]
				{
					new XElement(StringTable.GetString656(), header),
					new XElement(StringTable.GetString1319(), name),
					new XElement(StringTable.GetString1320(), source),
					new XElement(StringTable.GetString1321(), target),
					new XElement(StringTable.GetString1322(), kind),
					new XElement(StringTable.GetString1323(), value),
					new XElement(StringTable.GetString1324(), value2)
				})
			});
			record.Remarks = xDocument.ToString();
			return record;
		}

		/// <summary>
		/// The next three factories differ only in the kind value passed to BuildRecord.
		/// </summary>
		public static EventDetails CreateRecord(string name, string source, string target, string message, string details)
		{
			return BuildRecord(name, source, target, StringTable.GetString1325(), message, details);
		}

		public static EventDetails CreateAlternateRecord(string name, string source, string target, string message, string details)
		{
			return BuildRecord(name, source, target, StringTable.GetString1326(), message, details);
		}

		public static EventDetails CreateDefaultRecord(string name, string source, string target, string message, string details)
		{
			return BuildRecord(name, source, target, StringTable.GetString234(), message, details);
		}

		/// <summary>
		/// Matches on name and a fixed location, then parses the first match's Remarks. It returns
		/// the text of each direct child of the root with a given element name. Malformed XML makes
		/// XDocument.Parse throw.
		/// </summary>
		public static IReadOnlyList<string> ListValues(string name)
		{
			List<string> list = new List<string>();

			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			IReadOnlyList<EventDetails> readOnlyList = query.Find(name, null, null, null, null, null, StringTable.GetString1327(), null, null, false);

			if (readOnlyList.Count == 0)
			{
				throw new Exception(StringTable.GetString1328() + name);
			}

			EventDetails record = readOnlyList[0];
			string xml = record.Remarks;
			IEnumerable<string> enumerable = XDocument.Parse(xml).Root.Elements(StringTable.GetString1329()).Select((XElement element) => element.Value);
			list = enumerable.ToList();
			return list;
		}

		/// <summary>
		/// ListValues runs first, so a missing list throws before the serial is checked. GetValue
		/// already throws when the serial has no record, so the null check fires only if the stored
		/// category is null.
		/// </summary>
		public static bool IsListed(string serial, string name)
		{
			IReadOnlyList<string> readOnlyList = ListValues(name);

			string text = GetValue(serial);
			if (text == null)
			{
				throw new Exception(StringTable.GetString1330() + serial);
			}

			return readOnlyList.Contains(text);
		}

		/// <summary>
		/// A missing list still throws from ListValues. Only a serial-side failure or a mismatch is
		/// reported through message.
		/// </summary>
		public static bool TryCheck(string serial, string name, out string message)
		{
			IReadOnlyList<string> readOnlyList = ListValues(name);
			return TryCheckAgainst(readOnlyList, serial, out message);
		}

		public static bool TryCheckAgainst(IReadOnlyList<string> values, string serial, out string message)
		{
			// Initialized because TryGetValue takes it by ref. It stays unchanged when no record
			// exists.
			string value = string.Empty;
			if (!TryGetValue(serial, ref value))
			{
				message = StringTable.GetString1331() + serial;
				return false;
			}

			// Contains here is LINQ's Enumerable.Contains, doing an ordinal comparison against
			// every listed value.
			if (values.Contains(value))
			{
				message = string.Empty;
				return true;
			}

			// The failure text lists the serial, its current value and then each allowed value on
			// its own line, so the message grows with the list.
			message = StringTable.GetString1332() + serial;

			message = message + Environment.NewLine;
			message = message + StringTable.GetString1333() + value + Environment.NewLine;
			message = message + StringTable.GetString1334() + Environment.NewLine;

			foreach (string item in values)
			{
				message = message + StringTable.GetString55() + item + Environment.NewLine;
			}

			return false;
		}

		public static void Require(string serial, string name)
		{
			if (TryCheck(serial, name, out string message))
			{
				return;
			}

			throw new Exception(message);
		}

		/// <summary>
		/// FindRecord(serial) matches the serial against the status field. No record means a silent
		/// return, and more than one record makes FindRecord throw.
		/// </summary>
		public static void ReplaceStatus(string serial, string state)
		{
			DocumentRecord current = FindRecord(serial);

			if (current == null)
			{
				return;
			}

			string category = current.Category();
			// CreateEntry writes categories as state plus table string 1335, so records it made
			// are the ones that match expected here.
			string expected = state + StringTable.GetString1335();
			string replacement = state + StringTable.GetString1336();

			bool matches = false;
			// Non-short-circuit |= evaluates both comparisons. The record qualifies if its
			// category equals either expected or ServiceName.
			matches |= category == expected;
			matches |= category == ServiceName;

			if (!matches)
			{
				return;
			}

			// A new record copies every field except category, which becomes state plus table
			// string 1336, and is then saved to the status store.
			DocumentRecord updated = new DocumentRecord();
			updated.Status(current.Status());
			updated.Subject(current.Subject());
			updated.Category(replacement);
			updated.Owner(current.Owner());
			updated.Remarks(current.Remarks());

			StatusStore store = ServiceLocator.Repository.GetStatusStore();
			store.Save(updated);
		}

		public static bool TryQueryPrimary(string value, out string response)
		{
			return TryQueryEndpoint(ServerTarget.Primary, value, out response);
		}

		public static bool TryQueryPrimaryRecord(EventDetails record, out string response)
		{
			return TryQueryRecord(ServerTarget.Primary, record, out response);
		}

		public static bool TryQuerySecondary(string value, out string response)
		{
			return TryQueryEndpoint(ServerTarget.Secondary, value, out response);
		}

		public static bool TryQuerySecondaryRecord(EventDetails record, out string response)
		{
			return TryQueryRecord(ServerTarget.Secondary, record, out response);
		}

		public static bool TryQueryTertiary(string value, out string response)
		{
			return TryQueryEndpoint(ServerTarget.Tertiary, value, out response);
		}

		public static bool TryQueryTertiaryRecord(EventDetails record, out string response)
		{
			return TryQueryRecord(ServerTarget.Tertiary, record, out response);
		}

		/// <summary>
		/// The record is added before GetRecordValue because that lookup must find it by all its
		/// fields to read SerialNo. If an identical record already exists, the search returns more
		/// than one and GetRecordValue throws, outside the web call's catch.
		/// </summary>
		public static bool TryQueryRecord(ServerTarget target, EventDetails record, out string response)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
			query.Add(record);

			string serial = GetRecordValue(record);
			return TryQueryEndpoint(target, serial, out response);
		}

		/// <summary>
		/// Each target maps to its own path. An enum value outside the three names throws before
		/// any request is made.
		/// </summary>
		public static bool TryQueryEndpoint(ServerTarget target, string value, out string response)
		{
			string path;
			switch (target)
			{
				case ServerTarget.Primary:
					path = StringTable.GetString1337();
					break;
				case ServerTarget.Secondary:
					path = StringTable.GetString1338();
					break;
				case ServerTarget.Tertiary:
					path = StringTable.GetString1339();
					break;
				default:
					throw new Exception(StringTable.GetString1340());
			}

			// The base address comes from app settings on every call, and value is appended
			// without encoding. Uri construction and WebRequest.Create run before the try block,
			// so their exceptions propagate instead of producing false.
			Uri requestUri = new Uri(ConfigurationManager.AppSettings[StringTable.GetString1341()] + path + StringTable.GetString1342() + value);

			WebRequest webRequest = WebRequest.Create(requestUri);

			// Sends the current process identity's credentials.
			webRequest.Credentials = CredentialCache.DefaultCredentials;

			try
			{
				// GetResponse throws WebException for HTTP error statuses as well as network
				// failures. Both end in the catch, which returns false with the exception's
				// message as the response.
				WebResponse responseResult = webRequest.GetResponse();

				using (Stream responseStream = responseResult.GetResponseStream())
				{
					StreamReader sReader = new StreamReader(responseStream);
					response = sReader.ReadToEnd();
				}

				return true;
			}
			catch (Exception ex)
			{
				response = ex.Message;

				return false;
			}
		}

		/// <summary>
		/// Same outer layout as BuildRecord, but the last child is a nested element holding the
		/// exception's source, messages and stack lines. Each of these is joined with table string
		/// 501 and URL-encoded. The record is not saved here.
		/// </summary>
		public static EventDetails BuildErrorReport(string name, string source, string target, Exception exception)
		{
			EventDetails record = new EventDetails();

			record.EventName = name;
			record.EventSource = StringTable.GetString1343();
			record.Category = StringTable.GetString1343();
			record.Severity = StringTable.GetString1310();
			record.OperatorName = StringTable.GetString67();
			record.Location = StringTable.GetString1344();
			record.Status = StringTable.GetString67();

			string header = StringTable.GetString1318();

			XElement xElement = new XElement(StringTable.GetString1345());

			string value = WebUtility.UrlEncode(exception.Source);
			string value2 = WebUtility.UrlEncode(string.Join(StringTable.GetString501(), ExceptionFormatter.Messages(exception)));
			string value3 = WebUtility.UrlEncode(string.Join(StringTable.GetString501(), ExceptionFormatter.StackLines(exception)));

			xElement.Add(new XElement(StringTable.GetString1346(), value));
			xElement.Add(new XElement(StringTable.GetString1347(), value2));
			xElement.Add(new XElement(StringTable.GetString1324(), value3));

			XDocument xDocument = new XDocument(new object[1]
			{
				new XElement(StringTable.GetString12(), new object[5]
				{
					new XElement(StringTable.GetString656(), header),
					new XElement(StringTable.GetString1319(), name),
					new XElement(StringTable.GetString1320(), source),
					new XElement(StringTable.GetString1321(), target),
					xElement
				})
			});

			record.Remarks = xDocument.ToString();

			return record;
		}

		/// <summary>
		/// Each item becomes a child element inside a wrapper element and is not encoded. XElement
		/// enumerates items while the document is built, so later changes to the sequence do not
		/// affect Remarks.
		/// </summary>
		public static EventDetails BuildListRecord(string name, IEnumerable<string> items, string source, string target)
		{
			EventDetails record = new EventDetails();

			record.EventName = name;
			record.EventSource = StringTable.GetString1348();
			record.Category = StringTable.GetString1348();
			record.Severity = StringTable.GetString1310();
			record.OperatorName = StringTable.GetString67();
			record.Location = StringTable.GetString1349();
			record.Status = StringTable.GetString67();

			string header = StringTable.GetString1318();

			XDocument xDocument = new XDocument(new object[1]
			{
				new XElement(StringTable.GetString12(), new object[5]
				{
					new XElement(StringTable.GetString656(), header),
					new XElement(StringTable.GetString1319(), name),
					new XElement(StringTable.GetString1320(), source),
					new XElement(StringTable.GetString1321(), target),
					new XElement(StringTable.GetString1350(), items.Select((string item) => new XElement(StringTable.CachedText1199(), item)))
				})
			});

			record.Remarks = xDocument.ToString();

			return record;
		}

		public static string WithPrefix(string name)
		{
			return StringTable.GetString1351() + name;
		}

		/// <summary>
		/// Uses the primary endpoint.
		/// </summary>
		public static bool TryQueryDefault(string value, out string response)
		{
			return TryQueryPrimary(value, out response);
		}

		/// <summary>
		/// Keys each serial by its short code. Every serial costs one GetShortCode lookup, which
		/// may throw partway through. Serials sharing a code are passed to SetValue with the same
		/// key, the later one last. An empty argument list yields an empty group.
		/// </summary>
		public static Settings.SettingsGroup CreateFromSerials(params string[] serialnumbers)
		{
			Settings.SettingsGroup group = new Settings.SettingsGroup();

			foreach (string item in serialnumbers)
			{
				string code = GetShortCode(item);
				group.SetValue(code, item);
			}

			return group;
		}

		public static Settings.SettingsGroup LoadProductLicense(string serial)
		{
			string code = GetShortCode(serial);

			// Uses the same suffix that SaveLicense appends to source, so a license saved with the
			// serial as name and its short code as source is found here.
			string location = code + StringTable.GetString1352();

			return LoadLicense(location, serial);
		}

		/// <summary>
		/// Matches on name and location, takes the first match, and parses its Remarks as a
		/// settings group.
		/// </summary>
		public static Settings.SettingsGroup LoadLicense(string location, string name)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			IReadOnlyList<EventDetails> readOnlyList = query.Find(name, null, null, null, null, null, location, null, null, false);

			if (readOnlyList.Count == 0)
			{
				string format = StringTable.GetString1353();
				string text3 = string.Format(format, name, location);
				throw new Exception(text3);
			}
			string remarks = readOnlyList[0].Remarks;
			return new Settings.SettingsGroup(remarks);
		}

		/// <summary>
		/// Adds category to the match. The error message is formatted with name, location and
		/// category in that order.
		/// </summary>
		public static Settings.SettingsGroup LoadLicenseFor(string category, string location, string name)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			IReadOnlyList<EventDetails> readOnlyList = query.Find(name, null, null, category, null, null, location, null, null, false);

			if (readOnlyList.Count == 0)
			{
				string format = StringTable.GetString1354();
				string text3 = string.Format(format, name, location, category);
				throw new Exception(text3);
			}
			string remarks = readOnlyList[0].Remarks;
			return new Settings.SettingsGroup(remarks);
		}

		/// <summary>
		/// Two distinct errors exist: no records by that name at all, or records that exist but
		/// none whose location ends with the license suffix.
		/// </summary>
		public static List<Settings.SettingsGroup> LoadAllLicenses(string name)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			IReadOnlyList<EventDetails> readOnlyList = query.Find(name, null, null, null, null, null, null, null, null, false);

			if (readOnlyList.Count == 0)
			{
				string format = StringTable.GetString1355();
				string text2 = string.Format(format, name);
				throw new Exception(text2);
			}

			List<Settings.SettingsGroup> list = new List<Settings.SettingsGroup>();
			foreach (EventDetails item in readOnlyList)
			{
				// Keeps only records whose location ends with the license suffix that SaveLicense
				// writes; others with the same name are skipped.
				if (!item.Location.EndsWith(StringTable.GetString1352()))
				{
					continue;
				}
				string remarks = item.Remarks;
				Settings.SettingsGroup group = new Settings.SettingsGroup(remarks);
				list.Add(group);
			}

			if (list.Count == 0)
			{
				string format = StringTable.GetString1356();
				string text2 = string.Format(format, name);
				throw new Exception(text2);
			}

			return list;
		}

		/// <summary>
		/// Location is derived from source with the license suffix, which is what
		/// LoadProductLicense and LoadAllLicenses look for. Operator and status are left unset.
		/// </summary>
		public static void SaveLicense(string name, string source, string category, Settings.SettingsGroup group)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			EventDetails record = new EventDetails();

			record.EventName = name;
			record.EventSource = source;
			record.Category = category;
			record.Severity = StringTable.GetString1310();
			record.Location = source + StringTable.GetString1352();
			record.Remarks = group.ToXml();

			query.Add(record);
		}

		/// <summary>
		/// For example, serial "ABC123" becomes key "ABC" plus table string 1359. Exactly one
		/// record must carry that name: zero or several throw. The match's EventSource is the code.
		/// </summary>
		public static string GetShortCode(string serial)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			string key = BuildKey(serial);

			IReadOnlyList<EventDetails> readOnlyList = query.Find(key, null, null, null, null, null, null, null, null, false);
			if (1 != readOnlyList.Count)
			{
				throw new Exception(StringTable.GetString1357() + serial);
			}

			EventDetails record = readOnlyList[0];
			return record.EventSource;
		}

		/// <summary>
		/// Only the first three characters matter, so "ABC123" and "ABC999" share a key. Fewer than
		/// three characters throws, and a null serial throws NullReferenceException at Length.
		/// </summary>
		public static string BuildKey(string serial)
		{
			if (3 > serial.Length)
			{
				throw new Exception(StringTable.GetString1358());
			}

			return serial.Substring(0, 3) + StringTable.GetString1359();
		}

		public static string GetRecordValue(EventDetails record)
		{
			RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

			// Matches on every field, creation date included, and returns the SerialNo of the
			// stored copy.
			IReadOnlyList<EventDetails> readOnlyList = query.Find(record.EventName, record.DateOfCreation, record.EventSource, record.Category, record.Severity, record.OperatorName, record.Location, record.Remarks, record.Status, false);

			if (1 != readOnlyList.Count)
			{
				throw new Exception(StringTable.GetString1360());
			}

			EventDetails found = readOnlyList[0];
			return found.SerialNo;
		}

		/// <summary>
		/// Builds an unsaved record. Severity is Domain when primary is true and Realm otherwise.
		/// </summary>
		public static EventDetails CreateStatusRecord(string serial, string category, bool primary)
		{
			EventDetails record = new EventDetails();

			string text = GetShortCode(serial);

			string domain = Domain;
			string realm = Realm;

			string severity = primary ? domain : realm;

			record.EventName = serial;
			record.EventSource = text;
			record.Category = category;
			record.Severity = severity;

			return record;
		}

		/// <summary>
		/// Every filter is optional and passed positionally, so callers giving one argument filter
		/// by status. Zero matches gives null, one gives that record, and more than one throws.
		/// </summary>
		public static DocumentRecord FindRecord(string status = null, string subject = null, string category = null, string owner = null, string remarks = null)
		{
			StatusStore store = ServiceLocator.Repository.GetStatusStore();

			IReadOnlyList<DocumentRecord> readOnlyList = store.Find(status, subject, category, owner, remarks);

			if (0 == readOnlyList.Count)
			{
				return null;
			}

			if (1 != readOnlyList.Count)
			{
				throw new Exception(StringTable.GetString1361());
			}

			DocumentRecord record = readOnlyList[0];
			return record;
		}

		public static string GetValue(string serial)
		{
			DocumentRecord record = FindRecord(serial);
			if (record == null)
			{
				throw new Exception(StringTable.GetString1330() + serial);
			}

			// Unlike TryGetValue, a missing record throws here. Both still throw through
			// FindRecord when several records match.
			return record.Category();
		}

		public static bool TryGetValue(string serial, ref string value)
		{
			DocumentRecord record = FindRecord(serial);
			if (record == null)
			{
				return false;
			}

			value = record.Category();
			return true;
		}

		/// <summary>
		/// Builds an unsaved entry with the serial as status, its short code as subject and state
		/// plus table string 1335 as category, the form ReplaceStatus expects.
		/// </summary>
		public static DocumentRecord CreateEntry(string serial, string state)
		{
			DocumentRecord record = new DocumentRecord();

			string text = GetShortCode(serial);

			record.Status(serial);
			record.Subject(text);
			record.Category(state + StringTable.GetString1335());

			return record;
		}

		/// <summary>
		/// Underlying values are 0, 1 and 2. Any other cast value makes TryQueryEndpoint throw.
		/// </summary>
		public enum ServerTarget : int
		{
			Primary,
			Secondary,
			Tertiary
		}
	}

}
