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
using Configuration;
using Xunit;

namespace Tests
{
    /// <summary>The spec editor page on the record repository, in the program as its start runs it.</summary>
    public class SpecEditorPageTests
    {
        private const string Spec = "<device><shortname>flow</shortname><config name=\"main\"><voltage>12.5</voltage></config></device>";

        public SpecEditorPageTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        /// <summary>A test spec and the projects that name it, as a script stores them.</summary>
        private static void Store(params string[] projects)
        {
            new SettingsDocument(Spec).RegisterCode("spec-flow");
            foreach (var project in projects)
            {
                var definition = new ProjectDefinition(project);
                definition.LoadXml("<project><spec>spec-flow</spec><device name=\"config\"><config><site>" + project + "</site></config></device></project>");
                definition.Publish();
            }
        }

        private static SpecEditorForm Open(MainForm form)
        {
            SpecEditorForm page = null;
            Ui.OnUi(form, () =>
            {
                Ui.Find<Button>(Ui.Find<ItemSelectorBar>(form), b => b.Tag is SpecEditorForm).PerformClick();
                page = (SpecEditorForm)form.ActivePage;
            });
            return page;
        }

        private static TreeView Tree(SpecEditorForm page) => Ui.Field<TreeView>(page, "deviceTree");

        private static CodeEditor Editor(SpecEditorForm page) => Ui.Field<CodeEditor>(page, "editor");

        private static string Text(SpecEditorForm page) => (string)page.Invoke(new Func<string>(() => Editor(page).EditorText));

        private static void Query(SpecEditorForm page, bool deep) => Ui.OnUi(page, () => Ui.Field<Button>(page, deep ? "queryDeepButton" : "queryButton").PerformClick());

        /// <summary>Chooses a document node of a project ("Test Spec" of "bench.flow.a").</summary>
        private static void Choose(SpecEditorForm page, string project, string item) => Ui.OnUi(page, () =>
            Tree(page).SelectedNode = Tree(page).Nodes.Cast<TreeNode>().SelectMany(type => type.Nodes.Cast<TreeNode>()).SelectMany(group => group.Nodes.Cast<TreeNode>())
                .Single(node => node.Text == project).Nodes.Cast<TreeNode>().Single(node => node.Text == item));

        /// <summary>Clicks a button of the page once the 1 s refresh has enabled it.</summary>
        private static void Press(SpecEditorForm page, string button)
        {
            var found = Ui.WaitFor(() => Ui.Field<Button>(page, button) is var b && (bool)page.Invoke(new Func<bool>(() => b.Enabled)) ? b : null);
            Ui.OnUi(page, found.PerformClick);
        }

        [Fact]
        public void DefinitionsAreListedResolvedShownSavedAcrossARestartReloadedAndExported()
        {
            Store("bench.flow.a", "bench.flow.b", "rig.press");
            Ui.RunProgram(form =>
            {
                var page = Open(form);
                Query(page, false);
                Ui.OnUi(page, () => Assert.Equal(new[] { "bench/flow/bench.flow.a", "bench/flow/bench.flow.b", "rig//rig.press" },
                    Tree(page).Nodes.Cast<TreeNode>().SelectMany(type => type.Nodes.Cast<TreeNode>()).SelectMany(group => group.Nodes.Cast<TreeNode>())
                        .Select(node => node.FullPath.Replace(Tree(page).PathSeparator, "/")).OrderBy(path => path)));
                Choose(page, "bench.flow.a", "Test Spec");
                Assert.Equal("", Text(page));

                Query(page, true);
                Choose(page, "bench.flow.a", "Test Config");
                Assert.Contains("<spec>spec-flow</spec>", Text(page));
                Choose(page, "bench.flow.b", "Device Config");
                Assert.Equal("<config>\n  <site>bench.flow.b</site>\n</config>", Text(page).Replace("\r", ""));
                Assert.Equal("config", (string)page.Invoke(new Func<string>(() => Ui.Field<LogTextBox>(page, "pathBox").Text)));
                Choose(page, "bench.flow.a", "Test Spec");
                Assert.Contains("<voltage>12.5</voltage>", Text(page));

                Ui.OnUi(page, () => Editor(page).EditorText = Spec.Replace("12.5", "13.0"));
                Press(page, "saveButton");
                Assert.Equal("Test Spec saved as 'spec-flow'.", form.StatusText);
            });

            Ui.RunProgram(form =>
            {
                var page = Open(form);
                Query(page, true);
                Choose(page, "rig.press", "Test Spec");
                Assert.Contains("<voltage>13.0</voltage>", Text(page));
                Ui.OnUi(page, () => Editor(page).EditorText = "<device><shortname>flow</shortname></device>");
                Press(page, "reloadButton");
                Assert.Contains("<voltage>13.0</voltage>", Text(page));

                var link = Ui.Field<LinkLabel>(page, "exportLink");
                page.BeginInvoke(new Action(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) })));
                var dialog = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible));
                Ui.OnUi(dialog, () => ((Button)dialog.AcceptButton).PerformClick());
                var exported = Path.Combine(AppHost.LogsFolder(), "Test Spec-spec-flow.xml");
                Ui.WaitFor(() => File.Exists(exported) ? exported : null);
                Assert.Contains("<voltage>13.0</voltage>", File.ReadAllText(exported));
            });
        }

        [Fact]
        public void AnEmptyRepositoryGivesThePagesMessageAndStopEndsADeepQuery()
        {
            Ui.RunProgram(form =>
            {
                var page = Open(form);
                Query(page, true);
                Assert.StartsWith("Query done in ", form.StatusText);
                Ui.OnUi(page, () => Assert.Equal(0, Tree(page).Nodes.Count));
            });

            var projects = Enumerable.Range(1, 20).Select(i => "bench.flow.p" + i).ToArray();
            Store(projects);
            Ui.RunProgram(form =>
            {
                var page = Open(form);
                string progress = null;
                Ui.OnUi(page, () =>
                {
                    // posted before the click, it runs while the deep query shows its progress after the first project
                    page.BeginInvoke(new Action(() =>
                    {
                        progress = form.StatusText;
                        Ui.Click(Ui.Field<Button>(page, "stopButton"));
                    }));
                    Ui.Field<Button>(page, "queryDeepButton").PerformClick();
                });
                Assert.Equal(string.Format(StringTable.TravelProgressFormat(), "bench.flow.p20", 1, 20), progress);
                Ui.WaitFor(() => form.StatusText.StartsWith("Query done in ") ? form : null);
                int resolved = 0;
                foreach (var project in projects)
                {
                    Choose(page, project, "Test Config");
                    if (Text(page) != "") resolved++;
                }
                Assert.Equal(1, resolved);
            });
        }
    }
}
