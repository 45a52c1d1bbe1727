using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using App.Editor;
using App.Interop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs the program as its start does, on a UI thread of its own, while a test looks at its windows.</summary>
    internal static class Ui
    {
        public static T WaitFor<T>(Func<T> find, int seconds = 30) where T : class
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                var found = find();
                if (found != null) return found;
                Thread.Sleep(100);
            }
            throw new TimeoutException("nothing came up in " + seconds + " s");
        }

        /// <summary>Shows a page of the main window as a click on its button of the bar does.</summary>
        public static T OpenPage<T>(MainForm form) where T : PageControl
        {
            OnUi(form, () => Find<Button>(Find<ItemSelectorBar>(form), b => b.Tag is T).PerformClick());
            return (T)form.Invoke(new Func<PageControl>(() => form.ActivePage));
        }

        public static void RunProgram(Action<MainForm> whileOpen)
        {
            var earlier = Application.OpenForms.Cast<Form>().ToList();   // of runs that did not end
            var thread = new Thread(Program.Main) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            var form = WaitFor(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible && !earlier.Contains(f)));
            // Mono sends what WinForms' SynchronizationContext posts (a BackgroundWorker's completion, for one) to the thread
            // of the first program run of the process; as in a process of its own, this run's thread gets it
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, form);
            // the test looks at the program from a thread of its own, so that a program that stops answering fails the test, not the run
            ExceptionDispatchInfo failure = null;
            var test = new Thread(() => { try { whileOpen(form); } catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); } }) { IsBackground = true };
            test.Start();
            bool answered = test.Join(TimeSpan.FromMinutes(10));
            // closes the run's windows once each from the top one, as a user does, and a dialog with Abort (close anyway,
            // abort the script): Mono leaves the main loop running without windows when the main window closes in a loop of
            // a dialog over it (a second close while the first one asks, or a dialog still closing)
            var asked = new List<Form>();
            for (var deadline = DateTime.Now.AddSeconds(30); thread.IsAlive && DateTime.Now < deadline; thread.Join(500))
                foreach (var top in Application.OpenForms.Cast<Form>().Where(open => !earlier.Contains(open)).Reverse().Take(1).Except(asked).ToList())
                {
                    asked.Add(top);
                    top.BeginInvoke(new Action(() => { if (top.Modal) top.DialogResult = DialogResult.Abort; top.Close(); }));
                }
            bool ended = !thread.IsAlive;
            // a program left running takes X events of the next run from the display that all runs share, and the next
            // one then waits for them for good (XplatUIX11.ProcessGraphicsExpose): it is ended here
            if (!ended) thread.Abort();
            if (!answered) throw new TimeoutException("the program did not answer the test");
            failure?.Throw();
            if (!ended) throw new TimeoutException("the program did not end");
        }

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found && (match == null || match(found))) return found;
                var inner = Find(child, match);
                if (inner != null) return inner;
            }
            return null;
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void OnUi(Control control, Action action) => control.Invoke(action);

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }
    }

    public class ProgramTests
    {
        public ProgramTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void StartShowsTheMainWindowAndKeepsTheStateAcrossARestart()
        {
            Ui.RunProgram(form => form.Invoke(new Action(() =>
            {
                Assert.NotNull(Ui.Find<ItemSelectorBar>(form));
                Assert.Null(form.ActivePage);
                form.ToggleSidePanel();
                Assert.True(form.SidePanelVisible);
                ErrorReporter.Flags().IsEnabled(true);
            })));
            Assert.True(File.Exists(AppHost.StatePath));

            ErrorReporter.Flags().IsEnabled(false);
            Ui.RunProgram(form => Assert.True(ErrorReporter.Flags().IsEnabled()));
        }

        private static Form MessageBox() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

        [Fact]
        public void AnExceptionInAUiHandlerIsTracedAndLoggedAndTheProgramGoesOn()
        {
            Ui.RunProgram(form =>
            {
                bool thrown = false;
                var panel = new Panel { Dock = DockStyle.Fill };
                panel.Paint += (sender, e) =>
                {
                    if (thrown) return;
                    thrown = true;
                    throw new InvalidOperationException("handler failed");
                };
                form.Invoke(new Action(() => form.Controls.Add(panel)));
                // the message box; Mono reports an exception of a paint handler twice, so boxes are closed until
                // none has come for three seconds
                Form box = Ui.WaitFor(MessageBox);
                for (var quiet = DateTime.Now.AddSeconds(3); DateTime.Now < quiet; Thread.Sleep(100), box = MessageBox())
                {
                    if (box == null) continue;
                    box.Invoke(new Action(box.Close));
                    quiet = DateTime.Now.AddSeconds(3);
                }

                Assert.Contains(ErrorReporter.Traces, t => t.Message == "handler failed" && t.StackItems.Count > 0);
                Assert.Contains("handler failed", File.ReadAllText(ErrorReporter.LogPath()));
                Assert.True((bool)form.Invoke(new Func<bool>(() => form.Visible)));
            });
        }
    }
}
