using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Controls;
using App.Interop;
using App.Strings;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void EveryNumberedGetterDecodesItsOwnSlot()
        {
            string[] strings;
            using (var stream = typeof(StringTable).Assembly.GetManifestResourceStream("App.Strings.StringTable.json"))
                strings = JsonConvert.DeserializeObject<string[]>(new StreamReader(stream).ReadToEnd());
            var getters = typeof(StringTable).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetParameters().Length == 0 && (m.Name.StartsWith("GetString") || m.Name.StartsWith("CachedText")))
                .ToList();
            Assert.True(getters.Count > 800);
            foreach (var getter in getters)
            {
                int index = int.Parse(new string(getter.Name.Where(char.IsDigit).ToArray()));
                Assert.Equal(strings[index], (string)getter.Invoke(null, null));
            }

            // No getter that the program calls (a call token in the IL of its other types) returns '#' filler.
            const BindingFlags all = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            var table = typeof(StringTable).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetParameters().Length == 0 && m.ReturnType == typeof(string)).ToDictionary(m => m.MetadataToken);
            var filler = typeof(StringTable).Module.GetTypes().Where(t => t != typeof(StringTable))
                .SelectMany(t => t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all)))
                .Select(m => m.GetMethodBody()?.GetILAsByteArray() ?? new byte[0])
                .SelectMany(il => Enumerable.Range(0, Math.Max(0, il.Length - 4)).Where(i => il[i] == 0x28).Select(i => BitConverter.ToInt32(il, i + 1)))
                .Distinct().Where(table.ContainsKey).Select(token => table[token])
                .Select(m => (m.Name, text: (string)m.Invoke(null, null))).Where(g => g.text.Length > 0 && g.text.Trim('#') == "").Select(g => g.Name);
            Assert.False(filler.Any(), "Filler: " + string.Join(" ", filler));
        }

        [Fact]
        public void SettingsStoreKeepsValuesAcrossSaveAndLoadAndRefusesBadPaths()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var store = new XmlSettingsStore();
            string text = "a <b> & 'c'";
            int number = -42;
            bool flag = true;
            var point = new Point(3, -4);
            Enum side = LayoutFlags.Bottom;
            var list = new List<string> { "one", "two" };
            store.TransferString(true, "Page", "Text", ref text);
            store.TransferInt(true, "Page", "Number", ref number);
            store.TransferBool(true, "Page", "Flag", ref flag);
            store.TransferPoint(true, "Page/Inner", "Point", ref point);
            store.TransferEnum(true, "Page", "Side", ref side);
            store.TransferStringList(true, "Page", "List", list);
            store.Save(path);

            var loaded = new XmlSettingsStore();
            loaded.Load2(path);
            string text2 = null; int number2 = 0; bool flag2 = false; var point2 = Point.Empty; Enum side2 = LayoutFlags.None;
            var list2 = new List<string>();
            Assert.True(loaded.TransferString(false, "Page", "Text", ref text2));
            loaded.TransferInt(false, "Page", "Number", ref number2);
            loaded.TransferBool(false, "Page", "Flag", ref flag2);
            loaded.TransferPoint(false, "Page/Inner", "Point", ref point2);
            loaded.TransferEnum(false, "Page", "Side", ref side2);
            loaded.TransferStringList(false, "Page", "List", list2);
            Assert.Equal((text, number, flag, point, side), (text2, number2, flag2, point2, side2));
            Assert.Equal(list, list2);

            string missing = "kept";
            Assert.False(loaded.TransferString(false, "Page", "Missing", ref missing));
            Assert.Equal("kept", missing);
            Assert.Throws<ArgumentException>(() => loaded.TransferString(true, "Page", "Two words", ref missing));
            Assert.Throws<ConfigurationException>(() => loaded.TransferString(true, "", "Text", ref missing));
            File.Delete(path);
        }

        [Fact]
        public void TraceFlagsDecideWhatTheLogGets()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
            var flags = ErrorReporter.Flags();
            flags.IsEnabled(false);
            flags.IsVerbose(false);
            ErrorReporter.Log("quiet message");
            Report(new InvalidOperationException("short failure"));
            flags.IsEnabled(true);
            flags.IsVerbose(true);
            ErrorReporter.Log("verbose message");
            Report(new InvalidOperationException("traced failure"));
            ErrorReporter.Report(new InvalidOperationException("failure never thrown"));

            var log = File.ReadAllText(ErrorReporter.LogPath());
            Assert.DoesNotContain("quiet message", log);
            Assert.Contains("verbose message", log);
            Assert.Contains("short failure", log);
            int split = log.IndexOf("traced failure", StringComparison.Ordinal);
            Assert.DoesNotContain(nameof(CoreTests), log.Substring(0, split));
            Assert.Contains(nameof(CoreTests), log.Substring(split));
            Assert.Contains("failure never thrown", log);
            flags.IsEnabled(false);
            flags.IsVerbose(false);
        }

        private static void Report(Exception ex)
        {
            try { throw ex; }
            catch (Exception thrown) { ErrorReporter.Report(thrown); }
        }
    }
}
