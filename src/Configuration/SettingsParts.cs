using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using App.Interop;

namespace Configuration
{
    /// <summary>Named settings that the licence records keep as XML (&lt;settings&gt; of &lt;setting name value/&gt;).</summary>
    public static class Settings
    {
        public class SettingItem
        {
            public SettingItem(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; }

            public string Value { get; }
        }

        public class SettingsGroup : IEnumerable<SettingItem>
        {
            private readonly List<SettingItem> items = new List<SettingItem>();

            public SettingsGroup() { }

            public SettingsGroup(string xml)
            {
                foreach (XElement setting in XElement.Parse(xml).Elements("setting"))
                    SetValue((string)setting.Attribute("name"), (string)setting.Attribute("value"));
            }

            public void SetValue(string name, string value)
            {
                items.RemoveAll(item => item.Name == name);
                items.Add(new SettingItem(name, value));
            }

            public string ToXml() => new XElement("settings", items.Select(item => new XElement("setting", new XAttribute("name", item.Name), new XAttribute("value", item.Value)))).ToString();

            /// <summary>The settings whose names begin with the text.</summary>
            public SettingsGroup Filter(string prefix, bool ignoreCase)
            {
                var group = new SettingsGroup();
                foreach (var item in items.Where(item => item.Name.StartsWith(prefix, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)))
                    group.SetValue(item.Name, item.Value);
                return group;
            }

            public IEnumerator<SettingItem> GetEnumerator() => items.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
        }
    }

    /// <summary>The elements of one part of a settings document, as it was read.</summary>
    public class ElementSet : Collection<XElement>
    {
        public void LoadXml(XElement part)
        {
            foreach (XElement element in part.Elements()) Add(element);
        }
    }

    /// <summary>A settings document's schedule.</summary>
    public class ConfigItemCollection : ElementSet
    {
        public void LoadItems(XElement schedule) => LoadXml(schedule);
    }

    /// <summary>A settings document's filter.</summary>
    public class FilterSet : ElementSet { }

    /// <summary>A settings document's tolerances.</summary>
    public class ToleranceSet : ElementSet { }

    /// <summary>A settings document's routing.</summary>
    public class RoutingTable : ElementSet { }

    /// <summary>A settings document's mappings.</summary>
    public class MappingSet : ElementSet { }

    /// <summary>Values of a settings document's version element.</summary>
    public static class VersionReader
    {
        public static string GetValue(XElement version, string key) => version.Element(key)?.Value;
    }

    /// <summary>Bundles files into one zip archive; a relative path is in the program's export folder.</summary>
    public static class FileBundler
    {
        public static void Bundle(string path, string[] files)
        {
            path = Path.Combine(AppHost.ExportFolder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                foreach (string file in files)
                    using (var entry = archive.CreateEntry(Path.GetFileName(file)).Open())
                    using (var source = File.OpenRead(file))
                        source.CopyTo(entry);
        }
    }
}
