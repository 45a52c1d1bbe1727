using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Views;
using Xunit;

namespace Tests
{
    /// <summary>The script page in the program as its start runs it.</summary>
    public class ScriptPageTests
    {
        private static readonly string Example = Path.Combine(FindRoot(), "examples", "HelloJob.cs");

        public ScriptPageTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        private static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "examples"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static ScriptEditorForm OpenScripts(MainForm form)
        {
            ScriptEditorForm page = null;
            Ui.OnUi(form, () =>
            {
                Ui.Find<Button>(Ui.Find<ItemSelectorBar>(form), b => b.Tag is ScriptEditorForm).PerformClick();
                page = (ScriptEditorForm)form.ActivePage;
            });
            return page;
        }

        private static void SetScript(ScriptEditorForm page, string path) => Ui.OnUi(page, () =>
        {
            Ui.Field<TextBox>(page, "txtFileName").Text = path;
            typeof(ScriptEditorForm).GetMethod("lblFilePaths_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
            page.RefreshLayout();
        });

        private static string Text(Control control) => (string)control.Invoke(new Func<string>(() => control.Text));

        [Fact]
        public void AScriptRunsWithItsDialogsAndTheSettingsAreKept()
        {
            Ui.RunProgram(form =>
            {
                var page = OpenScripts(form);
                SetScript(page, Example);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());

                var input = Ui.WaitFor(() => Application.OpenForms.OfType<InputDialog>().FirstOrDefault(f => f.Visible));
                Ui.OnUi(input, () => { input.Input = "Ada"; input.DialogResult = DialogResult.OK; input.Close(); });

                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                var log = Text(Ui.Field<LogTextBox>(page, "txtEvents"));
                Assert.Contains("Step 5 of 5", log);
                Assert.Contains("Done, Ada.", log);
                Ui.OnUi(page, () =>
                {
                    Assert.Equal(100, Ui.Field<StyledProgressBar>(page, "prgProgress").Value);
                    Assert.Contains("21.5", Text(Ui.Field<Label>(page, "lblValue2")));
                });
            });

            Ui.RunProgram(form =>
            {
                var page = OpenScripts(form);
                Ui.OnUi(page, () =>
                {
                    Assert.Equal(Example, Path.Combine(Text(Ui.Field<TextBox>(page, "txtFileDir")), Text(Ui.Field<TextBox>(page, "txtFileName"))));
                    Assert.Equal(Example, Ui.Field<BoundedStringSet>(page, "recentFiles").First());
                });
            });
        }

        [Fact]
        public void CompileErrorsAreShownAndStopAbortsARunningScript()
        {
            var broken = Path.Combine(Path.GetTempPath(), "Broken" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(broken, "public class Broken : Configuration.JobHost {\n protected override void OnSetup() { int x = \"text\"; }\n}\n");
            var endless = Path.Combine(Path.GetTempPath(), "Endless" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(endless, "public class Endless : Configuration.JobHost {\n protected override void OnSetup() { while (true) Pump(0.1); }\n}\n");
            var missing = Path.Combine(Path.GetTempPath(), "Missing.cs");

            Ui.RunProgram(form =>
            {
                var page = OpenScripts(form);
                SetScript(page, broken);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                var log = Text(Ui.Field<LogTextBox>(page, "txtEvents"));
                Assert.Contains(Path.GetFileName(broken), log);
                Assert.Contains(string.Format(StringTable.LineColumnFormat(), 2, "").TrimEnd(), log);
                Ui.OnUi(page, () => Assert.False(GetRunner(page).IsRunning()));

                SetScript(page, missing);
                Ui.OnUi(page, () => Assert.False(Ui.Field<Button>(page, "btnCommand").Enabled));

                SetScript(page, endless);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Ui.WaitFor(() => form.StatusText == StringTable.RunningMessage() ? form : null);
                var stop = Ui.WaitFor(() => Ui.Field<Button>(page, "btnStop") is var button && button.Enabled ? button : null);
                Ui.OnUi(page, stop.PerformClick);
                Ui.WaitFor(() => form.StatusText == StringTable.AbortedMessage() ? form : null);
            });
        }

        private static ScriptRunner GetRunner(ScriptEditorForm page) => Ui.Field<ScriptRunner>(page, "scriptRunner");
    }
}
