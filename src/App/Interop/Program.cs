using System;
using System.Windows.Forms;
using App.Editor;

namespace App.Interop
{
    /// <summary>The program's start.</summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            AppDomain.CurrentDomain.AssemblyResolve += AppHost.ResolveAssembly;
            AppDomain.CurrentDomain.UnhandledException += AppHost.OnUnhandledException;
            Application.ThreadException += AppHost.OnThreadException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.EnableVisualStyles();

            AppHost.EnsureDirectories();
            AppHost.LoadState();
            ErrorReporter.SyncFlags(AppHost.PrimaryStateStore, false);

            MainForm form;
            using (var splash = new SplashForm())
            {
                splash.Show();
                splash.Refresh();
                form = new MainForm();
            }
            Application.Run(form);

            ErrorReporter.SyncFlags(AppHost.PrimaryStateStore, true);
            AppHost.SaveState();
        }
    }
}
