using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Allocation;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using Instruments;

namespace Configuration
{
    public class SettingsDocument
    {
        public static string ResolveCode(string code)
        {
            RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
            string location = StringTable.GetSettingsLocation();
            IReadOnlyList<EventDetails> records = query.Find(code, null, null,
                null, null, null, location, null, null, false);
            string message;
            if (records.Count == 0)
            {
                message = StringTable.GetCodeNotFoundText() + code + StringTable.GetString83();
                throw new System.Exception(message);
            }
            string text = records[0].Remarks;
            return text;
        }

        public void SelectCode(string code)
        {
            string text = ResolveCode(code);
            Code = code;
            LoadFromText(text);
        }

        public void CheckCode(string code, string expectedName)
        {
            DocumentRecord record = LicenseClient.FindRecord(code, DefaultOrigin, null, null, null);
            string category = record.Category();
            this.SelectCode(category);
            if (expectedName != Name) throw new System.Exception(StringTable.GetNameMismatchText() + Name + StringTable.GetNameMismatchJoinText() + expectedName + StringTable.GetString83());
        }

        public void RegisterCode(string code)
        {
            Code = code;
            if (string.IsNullOrEmpty(Code)) throw new System.Exception(StringTable.GetMissingCodeText());
            RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
            EventDetails details = new EventDetails();
            details.EventName = Code;
            details.EventSource = DefaultOrigin;
            details.Category = StringTable.GetSettingsCategory();
            details.Severity = LicenseClient.Domain;
            details.Location = StringTable.GetSettingsLocation();
            string text = Document.ToString();
            text = text.Replace(StringTable.GetString142(), StringTable.GetReplacementText());
            details.Remarks = text;
            query.Add(details);
        }

        public XElement FindEntry(string name)
        {
            foreach (XElement entry in Entries)
            {
                string entryName = entry.Attribute(StringTable.GetString130()).Value;
                if (name != entryName) continue;
                return entry;
            }

            return null;
        }

        public void ApplyPatch(ref DataTag tag)
        {
            if (tag.GetFieldName() != tag.GetKind()) throw new System.Exception(StringTable.GetKindMismatchText() + tag.GetKind());
            XElement entry = FindEntry(tag.GetTagName());
            if (entry == null) throw new System.Exception(StringTable.GetEntryMissingText() + tag.GetTagName() + StringTable.GetEntryMissingSuffix());
            string text = tag.GetTextValue();

            XmlMerge.MergeXmlFragment(ref text, entry);
            tag.SetTextValue(text);
        }

        public List<string> ProcessEntries(Controller controller, IReadOnlyList<string> names, bool throwIfMissing = true)
        {
            // when throwIfMissing is set, a missing entry or variable throws an exception
            controller.Variables().ClearErrors();
            List<string> changed = new List<string>();
            foreach (string name in names)
            {
                XElement entry = FindEntry(name);
                if (entry == null)
                {
                    if (throwIfMissing) throw new System.Exception(StringTable.CachedText924() + name + StringTable.GetNotInDocumentSuffix());
                    continue;
                }

                DataTag tag = controller.Variables()[name];
                if (tag == null)
                {
                    if (throwIfMissing) throw new System.Exception(StringTable.CachedText924() + name + StringTable.GetNotInVariablesSuffix());
                    continue;
                }

                if (!entry.HasElements)
                {
                    continue;
                }

                tag.Load();
                ApplyPatch(ref tag);
                if (!tag.HasDecodedChange())
                {
                    continue;
                }

                tag.Save();
                changed.Add(name);
            }

            return changed;
        }

        public List<string> ProcessAllEntries(Controller controller)
        {
            List<string> names = new List<string>();
            foreach (var entry in Entries)
            {
                string name = entry.Attribute(StringTable.GetString130()).Value;
                names.Add(name);
            }

            return ProcessEntries(controller, names, false);
        }

        public bool MatchesVariant(IReadOnlyCollection<string> variants, string elementName = "variant")
        {
            if (Summary == null) throw new System.Exception(StringTable.GetMissingSummaryText());

            XElement element = Summary.Element(elementName);
            if (element == null) throw new System.Exception(StringTable.GetMissingElementText() + elementName + StringTable.GetMissingElementSuffix());

            List<string> values = element.Value.Split(';').ToList();
            foreach (string value in values)
            {
                if (variants.Contains(value)) return true;
            }

            return false;
        }

        public string ReadHardware(Controller controller, string elementName = "hardware")
        {
            if (Summary == null) throw new System.Exception(StringTable.GetMissingSummaryText());

            XElement element = Summary.Element(elementName);
            if (element == null) throw new System.Exception(StringTable.GetMissingElementText() + elementName + StringTable.GetMissingElementSuffix());
            string value = element.Value;
            controller.Identity().SetHardware(value);
            return value;
        }

        public string ReadVariant(Controller controller, string elementName = "variant")
        {
            if (Summary == null) throw new System.Exception(StringTable.GetMissingSummaryText());

            XElement element = Summary.Element(elementName);
            if (element == null) throw new System.Exception(StringTable.GetMissingElementText() + elementName + StringTable.GetMissingElementSuffix());

            string value = element.Value;
            controller.Identity().SetVariant(value);

            return value;
        }

        public string ReadAccident(Controller controller, string elementName = "aciident")
        {
            if (Summary == null) throw new System.Exception(StringTable.GetMissingSummaryText());

            XElement element = Summary.Element(elementName);
            if (element == null) throw new System.Exception(StringTable.GetMissingElementText() + elementName + StringTable.GetMissingElementSuffix());

            string value = element.Value;
            controller.Identity().SetAccident(value);

            return value;
        }

        public bool HasAccident(string elementName = "aciident")
        {
            if (Summary == null) throw new System.Exception(StringTable.GetMissingSummaryText());
            XElement element = Summary.Element(elementName);

            return element != null;
        }

        public Setting AddIntegerEntry(string groupName, string settingName, long value)
        {
            MeasurementGroup group = Rows.FindByName(groupName);
            Setting current = group.FilterByPrefix(settingName).First();
            long low = long.Parse(current.LowAsString());
            long high = long.Parse(current.HighAsString());
            ReportFlags flags = MathUtil.IsInRange(value, low, high) ? ReportFlags.ReadWrite : ReportFlags.Read;
            Setting setting = new Setting(current.Name(), value, current.Unit(), low, high, flags);
            group.AddOrReplace(setting);
            return setting;
        }

        public Setting AddDoubleEntry(string groupName, string settingName, double value)
        {
            MeasurementGroup group = Rows.FindByName(groupName);
            Setting current = group.FilterByPrefix(settingName).First();
            double low = double.Parse(current.LowAsString(), System.Globalization.CultureInfo.InvariantCulture);
            double high = double.Parse(current.HighAsString(), System.Globalization.CultureInfo.InvariantCulture);
            ReportFlags flags = MathUtil.IsInRange(value, low, high) ? ReportFlags.ReadWrite : ReportFlags.Read;
            Setting setting = new Setting(current.Name(), value, current.Unit(), low, high, flags);
            group.AddOrReplace(setting);
            return setting;
        }

        public Setting AddBooleanEntry(string groupName, string settingName, bool value)
        {
            MeasurementGroup group = Rows.FindByName(groupName);
            Setting current = group.FilterByPrefix(settingName).First();
            bool low = BoolFormatter.Parse(current.LowAsString());
            bool high = BoolFormatter.Parse(current.HighAsString());
            bool inRange = true;
            inRange &= value == low;
            inRange &= value == high;
            ReportFlags flags = inRange ? ReportFlags.ReadWrite : ReportFlags.Read;
            Setting setting = new Setting(current.Name(), value, current.Unit(), low, high, flags);
            group.AddOrReplace(setting);
            return setting;
        }

        public Setting AddTextEntry(string groupName, string settingName, string value, bool writable)
        {
            MeasurementGroup group = Rows.FindByName(groupName);
            Setting current = group.FilterByPrefix(settingName).First();
            ReportFlags flags = writable ? ReportFlags.ReadWrite : ReportFlags.Read;
            Setting setting = new Setting(current.Name(), value, current.Unit(), flags);
            group.AddOrReplace(setting);
            return setting;
        }

        public void LoadFromText(string text)
        {
            XDocument document = XDocument.Parse(text);
            this.LoadDocument(document);
        }

        public void LoadDocument(XDocument source)
        {
            Document = new XDocument(source);

            XElement root = source.Root;
            Name = root.Element(StringTable.GetString544()).Value;
            Version = root.Element(StringTable.GetVersionElementName());
            Options = root.Element(StringTable.GetOptionsElementName());
            Footer = root.Element(StringTable.GetFooterElementName());
            Summary = root.Element(StringTable.GetSummaryElementName());

            XElement header = root.Element(StringTable.GetHeaderElementName());
            if (header != null)
            {
                IEnumerable<XElement> lines = header.Elements(StringTable.GetLineElementName());
                Description = string.Empty;
                foreach (XElement line in lines)
                {
                    if (!string.IsNullOrEmpty(Description)) Description = Description + System.Environment.NewLine;
                    Description = Description + line.Value;
                }

                IEnumerable<XElement> definitions = header.Elements(StringTable.CachedText1198());
                Definitions.Clear();
                foreach (XElement definition in definitions)
                {
                    string key = definition.Attribute(StringTable.GetString130()).Value;
                    string value = definition.Attribute(StringTable.GetString657()).Value;
                    Definitions.Add(key, value);
                }
            }

            XElement textProperties = root.Element(StringTable.GetTextPropertiesElementName());
            if (textProperties != null)
            {
                IEnumerable<XElement> textElements = textProperties.Elements(StringTable.GetTextPropertyElementName());
                foreach (XElement textElement in textElements)
                {
                    string propertyName = textElement.Attribute(StringTable.GetString130()).Value;
                    string propertyValue = textElement.Attribute(StringTable.GetString173()).Value;
                    TextProperties.Store(propertyName, propertyValue);
                }
            }

            XElement numberProperties = root.Element(StringTable.GetNumberPropertiesElementName());
            if (numberProperties != null)
            {
                IEnumerable<XElement> numberElements = numberProperties.Elements(StringTable.GetNumberPropertyElementName());
                foreach (XElement numberElement in numberElements)
                {
                    string propertyName = numberElement.Attribute(StringTable.GetString130()).Value;
                    string propertyText = numberElement.Attribute(StringTable.GetString173()).Value;
                    int propertyValue = int.Parse(propertyText);
                    NumberProperties.Store(propertyName, propertyValue);
                }
            }

            XElement groups = root.Element(StringTable.GetGroupsElementName());
            if (groups != null)
            {
                IEnumerable<XElement> groupElements = groups.Elements(StringTable.GetGroupElementName());
                Groups.Clear();
                foreach (XElement groupElement in groupElements)
                {
                    Groups.Add(groupElement);
                }
            }

            XElement schedule = root.Element(StringTable.GetScheduleElementName());
            if (schedule != null)
            {
                Schedule.Clear();
                Schedule.LoadItems(schedule);
            }

            XElement filter = root.Element(StringTable.GetFilterElementName());
            if (filter != null)
            {
                Filter.Clear();
                Filter.LoadXml(filter);
            }

            XElement tolerances = root.Element(StringTable.GetTolerancesElementName());
            if (tolerances != null)
            {
                Tolerances.Clear();
                Tolerances.LoadXml(tolerances);
            }

            XElement routing = root.Element(StringTable.GetRoutingElementName());
            if (routing != null)
            {
                Routing.Clear();
                Routing.LoadXml(routing);
            }

            XElement mappings = root.Element(StringTable.GetMappingsElementName());
            if (mappings != null)
            {
                Mappings.Clear();
                Mappings.LoadXml(mappings);
            }

            IEnumerable<XElement> entries = root.Elements(StringTable.GetEntryElementName());
            if (entries != null)
            {
                Entries.Clear();
                foreach (XElement entry in entries) Entries.Add(entry);
            }

            XElement rows = root.Element(StringTable.GetString659());
            if (rows != null)
            {
                IEnumerable<XElement> rowElements = rows.Elements(StringTable.GetString660());
                Rows.Clear2();
                foreach (XElement rowElement in rowElements)
                {
                    MeasurementGroup group = new MeasurementGroup(StringTable.GetString661());
                    group.LoadXml(rowElement);
                    Rows.Add2(group);
                }
            }

            XElement codes = root.Element(StringTable.GetCodesElementName());
            if (codes != null)
            {
                Codes.Clear();
                foreach (XElement codeElement in codes.Elements(StringTable.GetString4()))
                    Codes.Add(uint.Parse(codeElement.Value));
            }
        }

        public XDocument CreateDocument()
        {
            XDocument document = new XDocument(CreateRootElement(StringTable.GetString12()));
            return document;
        }
        public XElement CreateRootElement(string elementName)
        {
            XElement root = new XElement(elementName, new XElement(StringTable.GetString544(), Name));
            return root;
        }

        public static string DefaultOrigin => StringTable.GetDefaultOrigin();
        public string Name { get; private set; }
        public string Identifier { get; private set; }
        public string Code { get; private set; }
        public XDocument Document { get; private set; }
        public string Description { get; private set; }
        public Dictionary<string, string> Definitions { get; private set; } = new Dictionary<string, string>();
        public MergingRowCollection Rows { get; private set; } = new MergingRowCollection();
        public PropertyBag TextProperties { get; private set; } = new PropertyBag();
        public PropertyBag NumberProperties { get; private set; } = new PropertyBag();
        public XElement Version { get; private set; }
        public XElement Options { get; private set; }
        public XElement Footer { get; private set; }
        public XElement Summary { get; private set; }
        public Collection<XElement> Entries { get; private set; } = new Collection<XElement>();
        public Collection<XElement> Groups { get; private set; } = new Collection<XElement>();
        public ConfigItemCollection Schedule { get; private set; } = new ConfigItemCollection();
        public Collection<uint> Codes { get; private set; } = new Collection<uint>();
        public FilterSet Filter { get; private set; } = new FilterSet();
        public ToleranceSet Tolerances { get; private set; } = new ToleranceSet();
        public RoutingTable Routing { get; private set; } = new RoutingTable();
        public MappingSet Mappings { get; private set; } = new MappingSet();

        public SettingsDocument()
        {

        }

        public SettingsDocument(string text)
        {
            LoadFromText(text);
        }
        public SettingsDocument(SettingsDocument other)
        {
            LoadFromText(other.Document.ToString());
        }

        public string GetVersionValue(string key)
        {
            if (Version == null) return null;
            return VersionReader.GetValue(Version, key);
        }

        public void EnsureName(string expectedName)
        {
            if (string.IsNullOrEmpty(Name)) throw new System.Exception(StringTable.GetMissingNameText());
            if (Name == expectedName) return;
            string message = StringTable.GetNameRequiredText() + expectedName + StringTable.GetNameRequiredJoinText() + Name + StringTable.GetString83();
            throw new System.Exception(message);
        }
    }

    public class NameRegistry
    {
        public bool ValidateWithMessage(string projectDirectory, string subsystemId, string version, out string key, out string message)
        {
            if (string.IsNullOrEmpty(projectDirectory)) throw new System.Exception(StringTable.GetMissingPathText());
            if (!names.Any()) throw new System.Exception(StringTable.GetNoNamesText());
            EventDetails record = LicenseClient.BuildListRecord(projectDirectory, names, subsystemId, version);
            RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
            query.Add(record);
            string value = LicenseClient.GetRecordValue(record);

            key = LicenseClient.WithPrefix(value);

            string details;
            bool passed = LicenseClient.TryQueryDefault(value, out details);
            string format = (passed) ? StringTable.GetCheckPassedText() : StringTable.GetCheckFailedText();
            message = string.Format(format, details);
            return passed;
        }

        public bool ValidateInContext(string projectDirectory, JobHost host)
        {
            if (string.IsNullOrEmpty(projectDirectory)) throw new System.Exception(StringTable.GetMissingPathText());

            if (!names.Any()) return false;
            string[] parts = this.GetType().Namespace.Split('.');
            string subsystem = parts[parts.Length - 1];

            host.Log().WriteLine(StringTable.GetValidationStartText());
            EventDetails record = LicenseClient.BuildListRecord(projectDirectory, names, host.TypeName(), subsystem);
            RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
            query.Add(record);
            string value = LicenseClient.GetRecordValue(record);
            string key = LicenseClient.WithPrefix(value);
            host.Log().WriteLine(StringTable.GetString67());

            host.Log().WriteLine(StringTable.GetString55() + key);

            string details;
            bool passed = LicenseClient.TryQueryDefault(value, out details);

            string format = (passed) ? StringTable.GetCheckPassedText() : StringTable.GetCheckFailedText();
            host.Log().WriteFormatted(format, details);
            return passed;
        }

        public string FirstEntry
        {
            get
            {
                if (!names.Any()) return null;

                return names[0];
            }
        }
        private List<string> names = null;

        public NameRegistry()
        {
            names = new List<string>();
        }

        public bool AddName(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new System.Exception(StringTable.GetEmptyNameText());
            if (names.Contains(name)) return false;
            names.Add(name);
            return true;
        }

        public void AddNames(IEnumerable<string> values)
        {
            foreach (string value in values) AddName(value);
        }

        public bool AddSourceNames(Controller controller)
        {
            return AddName(controller.Identity().GetSourceName());
        }

        public void AddNames(IEnumerable<Controller> controllers)
        {
            foreach (Controller controller in controllers) AddSourceNames(controller);
        }

        public void ClearItems()
        {
            names.Clear();
        }
    }
}
