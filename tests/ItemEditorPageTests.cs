using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Views;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The item editor page against the device stand-in's data tags, in the program as its start runs it.</summary>
    public class ItemEditorPageTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber());

        public ItemEditorPageTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        public void Dispose() => device.Dispose();

        /// <summary>Opens the page and reads all tags through its side panel command.</summary>
        private static ItemEditorForm ReadAll(MainForm form)
        {
            ItemEditorForm page = null;
            Ui.OnUi(form, () =>
            {
                Ui.Find<Button>(Ui.Find<ItemSelectorBar>(form), b => b.Tag is ItemEditorForm).PerformClick();
                page = (ItemEditorForm)form.ActivePage;
                form.ToggleSidePanel();
                Ui.Click(Ui.Find<LinkLabel>(form, l => l.Text == StringTable.onl()));
            });
            Assert.StartsWith(StringTable.onm().Substring(0, 10), form.StatusText);
            return page;
        }

        private static PaddedListBox List(ItemEditorForm page) => Ui.Field<PaddedListBox>(page, "一覧");

        private static CodeEditor Editor(ItemEditorForm page) => Ui.Field<CodeEditor>(page, "内容エディタ");

        private static void Choose(ItemEditorForm page, string tag) => Ui.OnUi(page, () => List(page).SelectedItem = tag);

        private static void Edit(ItemEditorForm page, string text) => Ui.OnUi(page, () => Editor(page).EditorText = text);

        private static string Text(ItemEditorForm page) => (string)page.Invoke(new Func<string>(() => Editor(page).EditorText));

        /// <summary>Clicks a button of the page once the 1 s refresh has enabled it.</summary>
        private static void Press(ItemEditorForm page, string button)
        {
            var found = Ui.WaitFor(() => Ui.Field<Button>(page, button) is var b && (bool)page.Invoke(new Func<bool>(() => b.Enabled)) ? b : null);
            Ui.OnUi(page, found.PerformClick);
        }

        private static void Follow(ItemEditorForm page, string link) => Ui.OnUi(page, () =>
        {
            var label = Ui.Field<LinkLabel>(page, link);
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });
        });

        [Fact]
        public void TagsAreListedShownInTheirLanguageEditedSavedFormattedAndReloaded()
        {
            Ui.RunProgram(form =>
            {
                var page = ReadAll(form);
                Ui.OnUi(page, () => Assert.Equal(new[] { "calibration", "config", "limits", "main", "notes", "status", "trace.first.one", "trace.second.two" }, List(page).Items.Cast<string>()));
                Assert.Contains("<date>2024-03-01</date>", Text(page));

                Choose(page, "limits");
                Ui.OnUi(page, () => Assert.Equal(CodeEditor.EditorLanguage.Json, Editor(page).Language));
                Assert.StartsWith("{ \"pressure\"", Text(page));
                Choose(page, "notes");
                Ui.OnUi(page, () => Assert.Equal(CodeEditor.EditorLanguage.Text, Editor(page).Language));
                Choose(page, "config");
                Ui.OnUi(page, () => Assert.Equal(CodeEditor.EditorLanguage.Xml, Editor(page).Language));
                Assert.Contains("\n  <site>Lab 1</site>", Text(page));

                Edit(page, "<config><site>Lab 2</site><interval unit=\"s\">30</interval></config>");
                Press(page, "全変更");
                Assert.Equal("<config><site>Lab 2</site><interval unit=\"s\">30</interval></config>", device.DataTagValue("config"));
                Assert.Equal(string.Format(StringTable.onp(), "config", "").Substring(0, 12), form.StatusText.Substring(0, 12));

                Follow(page, "整形");
                Assert.Contains("\n  <interval unit=\"s\">30</interval>", Text(page));

                Edit(page, "<config><site>Lab 3</site></config>");
                Press(page, "変更無し");
                Assert.Contains("<site>Lab 2</site>", Text(page));
            });
        }

        private static bool Shown(ItemEditorForm page, string control) => (bool)page.Invoke(new Func<bool>(() => Ui.Field<Control>(page, control).Visible && Ui.Field<Control>(page, control).Enabled));

        [Fact]
        public void InvalidOrTooLongTextIsNotSavedAndOnlySecureTagsAreDeleted()
        {
            Ui.RunProgram(form =>
            {
                var page = ReadAll(form);
                Choose(page, "config");
                Ui.WaitFor(() => Shown(page, "全変更") ? page : null);
                Assert.False(Shown(page, "削除ボタン"));
                Edit(page, "<config><site>Lab 2</site>");
                Ui.WaitFor(() => Shown(page, "注記") ? page : null);
                Press(page, "全変更");
                Assert.StartsWith("<config><site>Lab 1</site>", device.DataTagValue("config"));
                Assert.NotEqual(StringTable.onp().Substring(0, 4), form.StatusText.Substring(0, 4));

                Choose(page, "limits");
                Edit(page, "{ \"pressure\": ");
                Ui.WaitFor(() => Shown(page, "注記") ? page : null);

                Choose(page, "notes");
                Edit(page, new string('x', 257));
                Press(page, "全変更");
                Assert.Equal(string.Format(StringTable.CachedText926(), "notes", 256), form.StatusText);
                Assert.Equal("Serviced on 2024-03-01.", device.DataTagValue("notes"));
                Ui.WaitFor(() => Shown(page, "削除ボタン") ? page : null);
                Follow(page, "削除ボタン");
                Assert.Equal("", device.DataTagValue("notes"));
                Assert.Equal("", Text(page));
            });
        }

        private static string Exported(string prefix) =>
            Directory.GetFiles(AppHost.LogsFolder()).Single(f => Path.GetFileName(f).StartsWith(prefix) && f.EndsWith(StringTable.moh()));

        [Fact]
        public void ATagAndTheWholeDeviceAreExportedToTheLogsFolder()
        {
            Ui.RunProgram(form =>
            {
                var page = ReadAll(form);
                Choose(page, "config");
                Ui.WaitFor(() => Shown(page, "設定ファイル差分") ? page : null);
                Follow(page, "設定ファイル差分");
                var tag = Exported("Norvane-SN0001_records_config-");
                Assert.Contains("<site>Lab 1</site>", File.ReadAllText(tag));
                Assert.DoesNotContain(':', Path.GetFileName(tag));   // a file name that Windows takes

                Follow(page, "全体出力");
                var digest = File.ReadAllText(Exported("DC-100-SN0001_input_record_"));
                Assert.Contains("<serialno>SN0001</serialno>", digest);
                Assert.Contains("<site>Lab 1</site>", digest);
                Assert.Contains("\"pressure\"", digest);
                Assert.Contains("Serviced on 2024-03-01.", digest);
            });
        }
    }
}
