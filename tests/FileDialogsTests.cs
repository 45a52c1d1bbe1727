using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Interop;
using App.Strings;
using Xunit;

namespace Tests
{
    /// <summary>FileDialogs as a script calls them, in the program as its start runs it.</summary>
    public class FileDialogsTests
    {
        public FileDialogsTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        private readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>Waits for the next file or folder dialog and acts on it on its own thread, as its user would.</summary>
        private void Answer(Action<Form> act, Func<Form, bool> ready = null)
        {
            var dialog = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible && !answered.Contains(f)));
            answered.Add(dialog);
            if (ready != null) Ui.WaitFor(() => (bool)dialog.Invoke(new Func<bool>(() => ready(dialog))) ? dialog : null);
            Ui.OnUi(dialog, () => act(dialog));
        }

        private static void Choose(Form dialog, string name)
        {
            Assert.Equal("Logs", Ui.Find<ComboBox>(dialog, c => c.GetType().Name == "DirComboBox").Text);
            if (name != null) Ui.Find<ComboBox>(dialog, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        [Fact]
        public void TheOpenSaveAndFolderDialogsReturnTheChoiceAndStartInTheLogsFolder()
        {
            var missing = Path.Combine(Path.GetTempPath(), "missing" + Guid.NewGuid().ToString("N"));
            var script = Path.Combine(Path.GetTempPath(), "FileDialogs" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script, @"using App.Interop;
public class FileDialogsJob : Configuration.JobHost {
    protected override void OnSetup() {
        var log = Log();
        string chosen;
        bool ok = FileDialogs.ShowOpenFileDialog(new FileDialogs.FileDialogOptions(""Open tags"", @""" + missing + @""", """", ""Tag files"", ""xml""), out chosen);
        log.WriteLine(""open "" + ok + "" "" + chosen);
        ok = FileDialogs.ShowSaveFileDialog(new FileDialogs.FileDialogOptions(""Save tags"", @""" + missing + @""", ""digest"", ""Tag files"", ""xml""), out chosen);
        log.WriteLine(""save "" + ok + "" "" + chosen);
        ok = FileDialogs.PickFolder(""Export folder"", @""" + missing + @""", out chosen);
        log.WriteLine(""folder "" + ok + "" "" + chosen);
        ok = FileDialogs.PickFolder(""Export folder"", @""" + missing + @""", out chosen);
        log.WriteLine(""cancel "" + ok + "" "" + chosen);
    }
}");
            Ui.RunProgram(form =>
            {
                var logs = AppHost.LogsFolder();
                Directory.CreateDirectory(Path.Combine(logs, "exports"));
                File.WriteAllText(Path.Combine(logs, "tags.xml"), "<tags />");
                var page = ScriptPageTests.OpenScripts(form);
                ScriptPageTests.SetScript(page, script);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());

                Answer(dialog => Choose(dialog, "tags.xml"));
                Answer(dialog => Choose(dialog, null));
                // the folder tree selects the start folder a moment after the dialog shows
                Func<Form, bool> selected = dialog => Ui.Find<TreeView>(dialog).SelectedNode != null;
                Answer(dialog =>
                {
                    var tree = Ui.Find<TreeView>(dialog);
                    Assert.Equal("Logs", tree.SelectedNode.Text);
                    tree.SelectedNode.Expand();
                    tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "exports");
                    ((Button)dialog.AcceptButton).PerformClick();
                }, selected);
                Answer(dialog => ((Button)dialog.CancelButton).PerformClick(), selected);

                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                var log = (string)page.Invoke(new Func<string>(() => Ui.Field<LogTextBox>(page, "txtEvents").Text));
                Assert.Contains("open True " + Path.Combine(logs, "tags.xml"), log);
                Assert.Contains("save True " + Path.Combine(logs, "digest.xml"), log);
                Assert.Contains("folder True " + Path.Combine(logs, "exports"), log);
                Assert.Contains("cancel False " + logs, log);
            });
        }
    }
}
