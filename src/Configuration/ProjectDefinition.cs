using System;
using System.Xml.Linq;
using App.Editor;

namespace Configuration
{
    /// <summary>
    /// A test project of the record repository, as the spec editor browses it. Its definition record (source
    /// DefaultFeed(), name PackageId()) holds the project's XML document, the Test Config: its &lt;spec&gt; names the
    /// code of the project's test spec (a SettingsDocument of the repository), and its &lt;device name="…"&gt; holds
    /// the Device Config, the XML that the project gives the device's tag of that name. Resolve reads the newest
    /// definition; the test spec is read from the repository each time it is asked for.
    /// </summary>
    public class ProjectDefinition
    {
        private readonly string packageId;
        private XDocument document;

        public ProjectDefinition(string packageId) => this.packageId = packageId;

        public static string DefaultFeed() => "project";

        public string PackageId() => packageId;

        public XDocument Document() => document;

        public void LoadXml(string text) => document = XDocument.Parse(text);

        /// <summary>Stores the document as the project's newest definition.</summary>
        public void Publish()
        {
            ServiceLocator.Repository.GetRecordQuery().Add(new EventDetails(packageId, DefaultFeed(), null, null, null, null, document.ToString(), null));
        }

        /// <summary>Reads the newest definition and the test spec that it names.</summary>
        public void Resolve()
        {
            var records = ServiceLocator.Repository.GetRecordQuery().Find(packageId, null, DefaultFeed(), null, null, null, null, null, null, false);
            if (records.Count == 0) throw new Exception("There is no definition of '" + packageId + "'.");
            LoadXml(records[0].Remarks);
            SourceConfig();
        }

        /// <summary>The test spec that the document names, as the repository holds it now (null before Resolve).</summary>
        public SettingsDocument SourceConfig()
        {
            string code = document?.Root.Element("spec")?.Value;
            if (code == null) return null;
            var spec = new SettingsDocument();
            spec.SelectCode(code);
            return spec;
        }

        /// <summary>The device configuration of the document (null before Resolve).</summary>
        public ParamSetting ProviderConfig()
        {
            XElement device = document?.Root.Element("device");
            return device == null ? null : new ParamSetting((string)device.Attribute("name"), device.FirstNode);
        }
    }

    /// <summary>A named value of a project definition.</summary>
    public class ParamSetting
    {
        private readonly string name;
        private readonly object value;

        public ParamSetting(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public string GetName() => name;

        public object GetValue() => value;
    }
}
