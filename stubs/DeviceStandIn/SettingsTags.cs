// Part of the device STAND-IN (see Device.cs): the data tags that the settings helpers read (InstrumentHelpers.cs:
// ReadConfiguration, ToXmlDocument). "main" holds the device's settings as XML under the element names the program
// reads, "status" its state, and the two trace tags its last trace; main is written as DataTags.cs writes any tag.
using System.Xml.Linq;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private void AddSettingsTags()
        {
            var settings = new XElement("config",
                new XElement(StringTable.GetString554(), "12.5"),
                new XElement(StringTable.GetString555(), "8"),
                new XElement(StringTable.GetString556(), "250"),
                new XElement(StringTable.GetString557(), "4"),
                new XElement(StringTable.GetString558(), "2"),
                new XElement(StringTable.GetString559(), "50"),
                new XElement(StringTable.GetString560(), "5"),
                new XElement(StringTable.GetString561(), "80"),
                new XElement(StringTable.GetString562(), "15"));
            dataTags.Add(new[] { StringTable.MainTagName(), "rw.xml", "1024", settings.ToString(SaveOptions.DisableFormatting) });
            dataTags.Add(new[] { StringTable.StatusTagName(), "r.xml", "256", "<status><state>ready</state><errors>0</errors></status>" });
            dataTags.Add(new[] { StringTable.GetString528(), "r.xml", "256", "<trace><point>0.10</point><point>0.12</point></trace>" });
            dataTags.Add(new[] { StringTable.GetString529(), "r.xml", "256", "<trace><point>0.20</point><point>0.18</point></trace>" });
        }
    }
}
