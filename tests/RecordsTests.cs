using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Allocation;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using Configuration;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>Settings documents, the licence client, the exports and the COM spreadsheet, as scripts call them.</summary>
    public class RecordsTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber());

        public RecordsTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        public void Dispose() => device.Dispose();

        /// <summary>Runs a script's body on the script page until it has finished, and gives back its log.</summary>
        internal static string RunScript(string body)
        {
            var script = Path.Combine(Path.GetTempPath(), "Records" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script, "using System; using Configuration;\npublic class RecordsJob : JobHost {\n protected override void OnSetup() {\n var log = Log();\n" + body + "\n }\n}\n");
            string text = null;
            Ui.RunProgram(form =>
            {
                var page = ScriptPageTests.OpenScripts(form);
                ScriptPageTests.SetScript(page, script);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                text = (string)page.Invoke(new Func<string>(() => Ui.Field<LogTextBox>(page, "txtEvents").Text));
            });
            return text;
        }

        [Fact]
        public void ASettingsDocumentIsParsedAndItsEntriesAreWrittenToTheDevice()
        {
            var spec = new SettingsDocument(@"<device><shortname>bench</shortname>
  <header><line>Bench settings</line><define name=""site"" instance=""Lab 7"" /></header>
  <tolerances><tolerance name=""voltage"">0.5</tolerance><tolerance name=""samples"">1</tolerance></tolerances>
  <mappings><mapping from=""site"" to=""config"" /></mappings>
  <config name=""main""><voltage>13.5</voltage><samples>16</samples></config>
  <config name=""config""><site>Lab 7</site></config>
  <config name=""gauge""><range>10</range></config>
</device>");
            Assert.Equal("bench", spec.Name);
            Assert.Equal("Lab 7", spec.Definitions["site"]);
            Assert.Equal(2, spec.Tolerances.Count);
            Assert.Single(spec.Mappings);
            Assert.Equal(3, spec.Entries.Count);

            var session = new Controller("127.0.0.1");
            session.Start();
            Assert.Equal(new[] { "main", "config" }, spec.ProcessEntries(session, new[] { "main", "config", "calibration" }, false));
            Assert.Contains("<voltage>13.5</voltage><samples>16</samples><sampling.interval.in.ms>250", device.DataTagValue("main"));
            Assert.StartsWith("<config><site>Lab 7</site><interval", device.DataTagValue("config"));
            var main = session.Variables().GetMainTag();
            main.Load();
            Assert.Contains("<samples>16</samples>", main.GetTextValue());

            var error = Assert.Throws<Exception>(() => spec.ProcessEntries(session, new[] { "gauge" }));
            Assert.Equal("Input 'gauge' is not among the device's tags.", error.Message);
            Assert.Empty(spec.ProcessEntries(session, new[] { "main" }));

            var tooLong = new SettingsDocument("<device><shortname>bench</shortname><config name=\"config\"><site>" + new string('x', 1100) + "</site></config></device>");
            error = Assert.Throws<InvalidOperationException>(() => tooLong.ProcessEntries(session, new[] { "config" }));
            Assert.Equal("The value of 'config' is longer than 1024 bytes.", error.Message);
            Assert.StartsWith("<config><site>Lab 7</site>", device.DataTagValue("config"));

            var text = "<s:config xmlns:s=\"urn:s\"><s:site>A</s:site><s:limit>3</s:limit></s:config>";
            XmlMerge.MergeXmlFragment(ref text, XElement.Parse("<s:config xmlns:s=\"urn:s\" name=\"config\"><s:site>B</s:site><s:limit name=\"high\">5</s:limit></s:config>"));
            Assert.Equal("<s:config xmlns:s=\"urn:s\"><s:site>B</s:site><s:limit>3</s:limit><s:limit name=\"high\">5</s:limit></s:config>",
                XElement.Parse(text).ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void TheLicenceCheckIsRefusedAndAnUnlistedSerialNumberIsRefused()
        {
            var list = new EventDetails("licensed", "lists", "lists", null, null, "lists", "<device><item>calibrated</item></device>", null);
            ServiceLocator.Repository.GetRecordQuery().Add(list);
            var folder = Path.GetTempPath();
            var log = RunScript(@"var registry = new NameRegistry();
registry.AddName(""dc100-0001"");
log.WriteLine(""passed: "" + registry.ValidateInContext(@""" + folder + @""", this));
try { LicenseClient.Require(""SN0009"", ""licensed""); } catch (Exception e) { log.WriteLine(""require: "" + e.Message); }
try { LicenseClient.IsListed(""SN0009"", ""licensed""); } catch (Exception e) { log.WriteLine(""listed: "" + e.Message); }");

            var record = ServiceLocator.Repository.GetRecordQuery().Find(folder, null, "names", null, null, null, "namelists", null, null, false).Single();
            Assert.Contains("<member>dc100-0001</member>", record.Remarks);
            Assert.Contains("<source>RecordsJob</source>", record.Remarks);
            Assert.Contains("LIC-" + record.SerialNo, log);
            Assert.Contains("Licence check refused: ", log);
            Assert.Contains("passed: False", log);
            Assert.Contains("require: The repository lists no state of the serial number SN0009", log);
            Assert.Contains("listed: There is no status record of the serial number SN0009", log);
        }

        [Fact]
        public void TheDevicesTagsAreBundledAndItsSettingsAreRead()
        {
            var instrument = new Instrument(null, "127.0.0.1", 1000);
            instrument.Start();
            var settings = instrument.ReadConfiguration();
            Assert.Equal("Settings DC-100 on 127.0.0.1", settings.Name);
            Assert.Equal(new[] { "Voltage 12.500 V", "Samples 8", "Time step 0.250 secs", "Sensors on 2", "Averaging 4" },
                settings.Take(5).Select(s => (s.Name() + " " + s.ValueAsString() + " " + s.Unit()).Trim()));

            var channel = instrument.GetChannel();
            channel.Identity().Load(1);
            var file = Path.Combine(AppHost.TempFolder, "SN0001.xml");
            Directory.CreateDirectory(AppHost.TempFolder);
            channel.ToXmlDocument().Save(file);
            FileExport.WriteFile("SN0001-tags.zip", file);

            using (var bundle = new ZipArchive(File.OpenRead(Path.Combine(AppHost.ExportFolder, StringTable.GetString543(), "SN0001-tags.zip"))))
            {
                var device = XDocument.Load(bundle.GetEntry("SN0001.xml").Open()).Root;
                Assert.Equal("dc100-0001", device.Element("shortname").Value);
                Assert.Equal(new[] { "config", "config", "trace", "trace", "status" }, device.Elements().Skip(1).Select(e => e.Name.LocalName));
                Assert.Equal("ready", device.Element("status").Element("state").Value);
            }
        }

        [Fact]
        public void TheComSpreadsheetReportsThatItIsNotAvailableAndTheScriptGoesOn()
        {
            var log = RunScript(@"try { ComControl.Create(null, ""book.xlsx""); } catch (Exception e) { log.WriteLine(""spreadsheet: "" + e.Message); }
log.WriteLine(""going on"");");
            Assert.Contains("spreadsheet: Unmanaged activation is not supported", log);
            Assert.Contains("going on", log);
        }
    }
}
