using System;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Views;
using Xunit;

namespace Tests
{
    public class SettingsDialogTests
    {
        private class StickyPage : SettingsPage
        {
            public bool MayClose;

            public StickyPage() => TabText = "Sticky";

            protected override bool CanCloseCore() => MayClose;
        }

        private static void OnUiThread(Action action)
        {
            Exception failure = null;
            var thread = new System.Threading.Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        [Fact]
        public void AboutShowsTheProgramAndOptionsSaveTheTraceFlags()
        {
            OnUiThread(() =>
            {
                ErrorReporter.Flags().IsEnabled(false);
                ErrorReporter.Flags().IsVerbose(false);
                var dialog = new MainForm2();
                dialog.Show();
                Application.DoEvents();

                var about = Ui.Find<AboutDialog>(dialog);
                Assert.NotNull(about);
                var texts = about.Controls.Cast<Control>().Select(c => c.Text).ToList();
                Assert.Contains(AppHost.AssemblyProduct, texts);
                Assert.Contains(AppHost.AssemblyVersion, texts);
                Assert.Contains(AppHost.ExecutableFileName(), texts);
                Assert.Contains(AppHost.ExecutableDirectory(), texts);

                Ui.Find<Button>(dialog, b => b.Text == "Options").PerformClick();
                var options = Ui.Find<OptionsDialog>(dialog);
                Assert.Null(Ui.Find<AboutDialog>(dialog));
                var boxes = options.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<StyledCheckBox>()).OrderBy(c => c.Top).ToList();
                boxes[0].Checked = true;
                boxes[1].Checked = true;
                Assert.False(ErrorReporter.Flags().IsEnabled());

                var save = Ui.Find<StyledLinkLabel>(dialog);
                Assert.True(save.Visible);
                using (var shot = new System.Drawing.Bitmap(save.Width, save.Height))
                {
                    save.DrawToBitmap(shot, save.ClientRectangle);
                    Assert.Contains(Enumerable.Range(0, shot.Width * shot.Height), i => shot.GetPixel(i % shot.Width, i / shot.Width).ToArgb() != save.BackColor.ToArgb());
                }
                Ui.Click(save);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.False(dialog.Visible);
                Assert.True(ErrorReporter.Flags().IsEnabled());
                Assert.True(ErrorReporter.Flags().IsVerbose());
            });
        }

        [Fact]
        public void ClosingAsksTheActivePage()
        {
            var page = new StickyPage();
            PageRegistry.Pages().Add(page);
            try
            {
                OnUiThread(() =>
                {
                    var dialog = new MainForm2();
                    dialog.Show();
                    Application.DoEvents();
                    Assert.Same(page, Ui.Find<StickyPage>(dialog));
                    Assert.True(Ui.Find<Button>(dialog, b => b.Text == "Sticky").Visible);

                    dialog.Close();
                    Assert.True(dialog.Visible);
                    page.MayClose = true;
                    dialog.Close();
                    Assert.False(dialog.Visible);
                });
            }
            finally
            {
                PageRegistry.Pages().Remove(page);
            }
        }
    }
}
