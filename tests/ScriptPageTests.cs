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

        internal static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "examples"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        internal static ScriptEditorForm OpenScripts(MainForm form)
        {
            ScriptEditorForm page = null;
            Ui.OnUi(form, () =>
            {
                Ui.Find<Button>(Ui.Find<ItemSelectorBar>(form), b => b.Tag is ScriptEditorForm).PerformClick();
                page = (ScriptEditorForm)form.ActivePage;
            });
            return page;
        }

        internal static void SetScript(ScriptEditorForm page, string path) => Ui.OnUi(page, () =>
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
                var box = Ui.Field<TextBox>(input, "inputTextBox");
                Ui.WaitFor(() => (bool)input.Invoke(new Func<bool>(() => input.ClientRectangle.Contains(input.RectangleToClient(box.RectangleToScreen(box.ClientRectangle))))) ? input : null);
                Ui.OnUi(input, () => { input.Input = "Ada"; input.DialogResult = DialogResult.OK; input.Close(); });

                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                var log = Text(Ui.Field<LogTextBox>(page, "txtEvents"));
                Assert.Contains("Step 5 of 5", log);
                Assert.Contains("Done, Ada.", log);
                Ui.OnUi(page, () =>
                {
                    Assert.Equal(100, Ui.Field<StyledProgressBar>(page, "prgProgress").Value);
                    Assert.Contains("21.5", Text(Ui.Field<Label>(page, "lblValue2")));
                    var values = Ui.Field<TableLayoutPanel>(page, "tlyValues");
                    foreach (var i in new[] { 1, 2 })
                    {
                        Label name = Ui.Field<Label>(page, "lblName" + i), value = Ui.Field<Label>(page, "lblValue" + i);
                        Assert.True(name.Height < 2 * name.Font.Height, name.Text + " is on one line");
                        Assert.Equal(values.GetPositionFromControl(name).Column, values.GetPositionFromControl(value).Column);
                    }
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
        public void ErrorsAreReportedAndStopAbortsARunningScript()
        {
            var throwing = Path.Combine(Path.GetTempPath(), "Throws" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(throwing, "public class Throws : Configuration.JobHost {\n protected override void OnSetup() { var log = Log(); log.WriteLine(log.LastName + \" in \" + log.LastPath); log.WriteMeasurement(new Allocation.Setting(\"depth\", 21.5, \"m\")); log.WriteLog(@\"" + throwing + ".txt\"); log.WriteTrace(@\"" + throwing + ".rtf\"); log.ShowMeasurement(null); throw new System.InvalidOperationException(\"bad state\"); }\n}\n");
            var broken = Path.Combine(Path.GetTempPath(), "Broken" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(broken, "public class Broken : Configuration.JobHost {\n protected override void OnSetup() { int x = \"text\"; }\n}\n");
            var endless = Path.Combine(Path.GetTempPath(), "Endless" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(endless, "public class Endless : Configuration.JobHost {\n protected override void OnSetup() { while (true) Pump(0.1); }\n}\n");
            var missing = Path.Combine(Path.GetTempPath(), "Missing.cs");

            Ui.RunProgram(form =>
            {
                var page = OpenScripts(form);
                SetScript(page, throwing);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Ui.WaitFor(() => form.StatusText == StringTable.FailedMessage() ? form : null);
                var lines = Text(Ui.Field<LogTextBox>(page, "txtEvents")).Split('\n');
                Assert.StartsWith("Hint: ---", lines[Array.IndexOf(lines, "Hint: Script started") + 1]);
                Assert.Contains("Hint: File:    \"" + Path.GetFileName(throwing) + "\"", lines);
                Assert.Contains("Error: The script stopped with an exception.", lines);
                Assert.Contains("depth = 21.500 m", lines);
                Assert.DoesNotContain(lines, line => line.Contains("0001-01-01"));
                var job = GetRunner(page).CurrentJob();
                Assert.Equal(job.EndTime() - job.StartTime(), job.Elapsed());
                Assert.Contains(ErrorReporter.Traces, t => t.StackItems.Count != 0 && t.StackItems[0].Method.StartsWith("App.Views.ScriptEditorForm.ShowValues"));
                var written = Path.GetFileName(throwing) + " in " + Path.GetDirectoryName(throwing);
                Assert.Contains(written, File.ReadAllText(throwing + ".txt"));
                Assert.Contains(written, File.ReadAllText(throwing + ".rtf"));

                SetScript(page, broken);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Assert.Equal(StringTable.CompileFailedText(), form.StatusText);
                Ui.OnUi(page, () => { page.RefreshLayout(); Assert.Equal("", Ui.Field<StyledLabel2>(page, "lblStartTime").Text); });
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

        private static T Dialog<T>() where T : Form => Ui.WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));

        private static void Answer(Form dialog, DialogResult result, Action<Form> before = null) =>
            Ui.OnUi(dialog, () => { before?.Invoke(dialog); dialog.DialogResult = result; dialog.Close(); });

        [Fact]
        public void TheScriptDialogsReturnTheAnswersAndAResultButtonCallsTheScriptBack()
        {
            var script = Path.Combine(Path.GetTempPath(), "Dialogs" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script, @"public class DialogsJob : Configuration.JobHost {
    protected override void OnSetup() {
        var log = Log();
        bool yes = log.Confirm(""Proceed?"", ""Start the run?"");
        int index = log.ChooseFromList(""Range"", ""Choose"", new object[] { ""low"", ""high"" });
        uint samples = log.ShowNumber(""Samples"", ""pcs"", 10);
        log.ShowInfo(""Note"", ""Starting now"");
        bool clicked = false;
        log.Channels[0].Set(""Again"", ch => clicked = true);
        for (int i = 0; i < 300 && !clicked; i++) Pump(0.1);
        log.WriteLine(""Answers: "" + yes + "" "" + index + "" "" + samples + "" "" + clicked);
    }
}");
            Ui.RunProgram(form =>
            {
                var page = OpenScripts(form);
                SetScript(page, script);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Answer(Dialog<ConfirmDialog>(), DialogResult.Yes);
                Answer(Dialog<ListDialog>(), DialogResult.OK, d => ((ListDialog)d).SelectedIndex = 1);
                var number = Dialog<NumberDialog>();
                Assert.Equal(10u, number.Value);
                Answer(number, DialogResult.OK, d => ((NumberDialog)d).Value = 25);
                var info = Dialog<ConfirmDialog2>();
                Assert.Equal("Starting now", info.Message);
                Answer(info, DialogResult.OK);
                var again = Ui.WaitFor(() => Ui.Field<ExtendedButton>(page, "btnResult01") is var b && (bool)b.Invoke(new Func<bool>(() => b.Visible && b.Text == "Again")) ? b : null);
                Ui.OnUi(page, again.PerformClick);
                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                Assert.Contains("Answers: True 1 25 True", Text(Ui.Field<LogTextBox>(page, "txtEvents")));
            });
        }

        [Fact]
        public void StartOptionsRunTheScriptAndCloseTheProgram()
        {
            var store = typeof(ConfigStore).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
            var shipped = store.GetValue(null);
            store.SetValue(null, new ConfigStore(new[] { "script=" + Example, "options=close" }));
            try
            {
                Ui.RunProgram(form =>
                {
                    Answer(Dialog<InputDialog>(), DialogResult.OK, d => ((InputDialog)d).Input = "Bo");
                    Ui.WaitFor(() => Application.OpenForms.Count == 0 ? form : null);
                });
            }
            finally
            {
                store.SetValue(null, shipped);
            }
        }

        [Fact]
        public void ClosingThePageWhileAScriptRunsAsksFirst()
        {
            var endless = Path.Combine(Path.GetTempPath(), "Endless" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(endless, "public class Endless : Configuration.JobHost {\n protected override void OnSetup() { while (true) Pump(0.1); }\n}\n");
            Ui.RunProgram(form =>
            {
                var page = OpenScripts(form);
                SetScript(page, endless);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Ui.WaitFor(() => GetRunner(page).IsRunning() ? page : null);
                form.BeginInvoke(new Action(form.Close));
                var ask = Dialog<ConfirmDialog2>();
                Assert.Equal(StringTable.RunningMessage(), ask.Message);
                Answer(ask, DialogResult.OK);
                Thread.Sleep(500);
                Assert.True((bool)form.Invoke(new Func<bool>(() => form.Visible)));
                form.BeginInvoke(new Action(form.Close));
                Answer(Dialog<ConfirmDialog2>(), DialogResult.Abort);
                Ui.WaitFor(() => Application.OpenForms.Count == 0 ? form : null);
            });
        }

        private static ScriptRunner GetRunner(ScriptEditorForm page) => Ui.Field<ScriptRunner>(page, "scriptRunner");
    }
}
