/*
 * Keeps an ordered, name-keyed list of Setting values with a name, a group and a creation time,
 * and derives filtered subgroups, per-field string lists and XML from it. The constructors,
 * AddRange, AddValues and XML loading all add through AddOrReplace. So a setting whose Name()
 * matches an existing one replaces it in place rather than being appended. Derived groups are new
 * instances with their own creation time, while Items hands out the live list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using App.Interop;
using App.Strings;

namespace Allocation
{
    [ComVisible(false)]
    [DebuggerDisplay("{Group}, {Name}, {Count} values")]
    public class MeasurementGroup : IEnumerable<Setting>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DateTime _created_at;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _group;
        /// <summary>
        /// Guards the item list. AddRange holds it while AddOrReplace takes it again on the same
        /// thread, which C# lock allows. Names, Tags, Labels, RawValues, Texts and AllValid read
        /// without it.
        /// </summary>
        private readonly object _sync = new object();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<Setting> _items = new List<Setting>();

        /// <summary>
        /// Each Joined property rebuilds its list and joins it with the same separator, so the
        /// three strings line up item by item.
        /// </summary>
        public string JoinedNames => string.Join(StringTable.GetString62(), this.Names);

        public string JoinedTags => string.Join(StringTable.GetString62(), this.Tags);

        public string JoinedLabels => string.Join(StringTable.GetString62(), this.Labels);

        public XElement ToXml()
        {
            // Writes the name as an attribute and one child per setting in list order. Group and
            // CreatedAt are not written, so LoadXml cannot restore them.
            XElement element = new XElement(StringTable.GetString660(), new XAttribute(StringTable.GetString130(), this.Name), this.Values.Select(value => value.ToXml()));
            return element;
        }

        public void LoadXml(XElement element)
        {
            // A missing name attribute keeps the current name. Existing items are not cleared, so
            // each child is merged by name into what is already there.
            this.Name = element.Attribute(StringTable.GetString130())?.Value ?? this.Name;
            IEnumerable<XElement> children = element.Elements().Select(child => child);
            children.ToList().ForEach(this.AddFromXml);
        }

        public MeasurementGroup FilterByPrefix(string prefix)
        {
            lock (_sync)
            {
                if (string.IsNullOrEmpty(prefix)) throw new ConfigurationException(StringTable.EmptyPrefixMessage());
                // StartsWith here compares with the current culture. The result is a new group
                // whose name wraps the prefix between two string table entries.
                IEnumerable<Setting> matches = this.Where(value => value.Name().StartsWith(prefix));
                return new MeasurementGroup(this.Name + StringTable.GetString767() + prefix + StringTable.GetString750(), matches);
            }
        }

        public MeasurementGroup FilterByPrefixes(params string[] namestartswith_list)
        {
            lock (_sync)
            {
                MeasurementGroup result = new MeasurementGroup(this.Name + StringTable.CachedText912());
                // Matches are merged through AddOrReplace, so a setting matching several prefixes
                // appears once, at the position its first match gave it. With prefixes "A" and
                // "AB", "ABC" is added by "A" and then replaced in place by "AB". An empty prefix
                // list returns an empty group.
                foreach (string prefix in namestartswith_list)
                {
                    if (string.IsNullOrEmpty(prefix)) throw new ConfigurationException(StringTable.EmptyPrefixMessage());
                    IEnumerable<Setting> matches = this.Where(value => value.Name().StartsWith(prefix));
                    result.AddRange(matches);
                }
                return result;
            }
        }

        public void AddOrReplace(Setting value)
        {
            lock (_sync)
            {
                // Finds the first item with the same name. On -1 the value is appended, otherwise
                // it overwrites that slot. With [A, B], adding a new B puts it at index 1 and
                // adding C puts it at index 2.
                int index = this.Items.FindIndex(item => item.Name() == value.Name());
                if (-1 == index) this.Items.Add(value); else this.Items[index] = value;
            }
        }

        public void AddRange(IEnumerable<Setting> values)
        {
            lock (_sync)
            {
                foreach (Setting value in values) this.AddOrReplace(value);
            }
        }

        public void AddValues(params Setting[] values)
        {
            foreach (Setting value in values) this.AddOrReplace(value);
        }

        public IReadOnlyCollection<string> Names
        {
            get
            {
                // One string table entry is replaced by another in each name, so these can differ
                // from Codes, which returns the names unchanged.
                IEnumerable<string> names = this.Select(value => value.Name().Replace(StringTable.GetString73(), StringTable.GetString40()));
                return new ReadOnlyCollection<string>(names.ToList());
            }
        }

        public IReadOnlyCollection<string> Tags
        {
            get
            {
                IEnumerable<string> tags = this.Select(value => value.FormattedValue());
                return new ReadOnlyCollection<string>(tags.ToList());
            }
        }

        public IReadOnlyCollection<string> Labels
        {
            get
            {
                IEnumerable<string> labels = this.Select(value => StringTable.GetString64() + value.Unit() + StringTable.GetString66());
                return new ReadOnlyCollection<string>(labels.ToList());
            }
        }

        public DateTime CreatedAt => _created_at;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string Group
        {
            get => _group;
            set => _group = value;
        }

        /// <summary>
        /// Returns the live list, so changes made through it skip both the name check of
        /// AddOrReplace and the lock.
        /// </summary>
        public List<Setting> Items => _items;

        public IReadOnlyCollection<Setting> Values => this.Items;

        public int Count => this.Items.Count;

        public MeasurementGroup ValidValues
        {
            get
            {
                lock (_sync)
                {
                    // ValidValues and InvalidValues split the items by IsNumeric, so together they
                    // hold every item once, each in a new group with a fixed name.
                    IEnumerable<Setting> valid = this.Where(value => value.IsNumeric());
                    return new MeasurementGroup(StringTable.ValidValuesName(), valid);
                }
            }
        }

        public MeasurementGroup InvalidValues
        {
            get
            {
                lock (_sync)
                {
                    IEnumerable<Setting> invalid = this.Where(value => !value.IsNumeric());
                    return new MeasurementGroup(StringTable.InvalidValuesName(), invalid);
                }
            }
        }

        public IReadOnlyCollection<string> Codes
        {
            get
            {
                lock (_sync)
                {
                    IEnumerable<string> codes = this.Select(value => value.Name());
                    return new ReadOnlyCollection<string>(codes.ToList());
                }
            }
        }

        public IReadOnlyCollection<string> Descriptions
        {
            get
            {
                lock (_sync)
                {
                    IEnumerable<string> descriptions = this.Select(value => value.Unit());
                    return new ReadOnlyCollection<string>(descriptions.ToList());
                }
            }
        }

        public IReadOnlyCollection<object> RawValues
        {
            get
            {
                IEnumerable<object> rawValues = this.Select(value => value.Value());
                return new ReadOnlyCollection<object>(rawValues.ToList());
            }
        }

        public IReadOnlyCollection<string> Texts
        {
            get
            {
                IEnumerable<string> texts = this.Select(value => value.FormattedValue());
                return new ReadOnlyCollection<string>(texts.ToList());
            }
        }

        public IReadOnlyCollection<double> Numbers
        {
            get
            {
                // Goes through ValidValues first, so only settings whose IsNumeric is true are
                // converted and the count can be below Count.
                IEnumerable<double> numbers = this.ValidValues.Select(value => value.ValueAsDouble());
                return new ReadOnlyCollection<double>(numbers.ToList());
            }
        }

        public bool AllValid
        {
            get
            {
                // Tests HasNoMode rather than IsNumeric, so this is not the same check as
                // ValidValues. An empty group counts as all valid.
                foreach (Setting value in this)
                {
                    if (!value.HasNoMode()) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the first item with an equal name. On a miss it returns false and leaves value
        /// as passed in.
        /// </summary>
        public bool TryFind(string name, ref Setting value)
        {
            lock (_sync)
            {
                foreach (Setting item in this)
                {
                    if (name == item.Name())
                    {
                        value = item;
                        return true;
                    }
                }
                return false;
            }
        }

        public Setting this[int index] => this.Items[index];

        private MeasurementGroup()
        {
        }

        public MeasurementGroup(MeasurementGroup other)
        {
            // Takes creation time, name and group from the source instead of stamping a new time,
            // then merges its items in order. The name is not checked here as in the other
            // constructors.
            _created_at = other.CreatedAt;
            this.Name = other.Name;
            this.Group = other.Group;
            foreach (Setting value in other) this.AddOrReplace(value);
        }

        public MeasurementGroup(string name)
        {
            // A null or empty name throws before any field is set. The group starts as a string
            // table default.
            if (string.IsNullOrEmpty(name)) throw new ConfigurationException(StringTable.GetString130());
            _created_at = DateTime.Now;
            this.Name = name;
            this.Group = StringTable.GetString129();
        }

        public MeasurementGroup(string name, params Setting[] measvalues)
        {
            if (string.IsNullOrEmpty(name)) throw new ConfigurationException(StringTable.GetString130());
            _created_at = DateTime.Now;
            this.Name = name;
            this.Group = StringTable.GetString129();
            this.AddValues(measvalues);
        }

        public MeasurementGroup(string name, IEnumerable<Setting> values)
        {
            if (string.IsNullOrEmpty(name)) throw new ConfigurationException(StringTable.GetString130());
            _created_at = DateTime.Now;
            this.Name = name;
            this.Group = StringTable.GetString129();
            this.AddRange(values);
        }

        public IEnumerator<Setting> GetEnumerator() => ((IEnumerable<Setting>)this.Items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<Setting>)this.Items).GetEnumerator();

        public bool HasCode(string code) => this.Codes.Contains(code);

        private void AddFromXml(XElement element)
        {
            // Starts from default(Setting) and keeps what FromXml returns, then merges it by name
            // like any other addition.
            Setting value = default(Setting);
            value = value.FromXml(element);
            this.AddOrReplace(value);
        }
    }
}
