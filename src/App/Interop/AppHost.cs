/*
 * Static startup host for a Windows Forms process. It holds handlers whose signatures fit the
 * AppDomain assembly-resolve and unhandled-exception events and the Windows Forms thread-exception
 * event, plus a configuration check, two XML settings stores and the per-user folder layout they
 * live in. Every folder and file path is recomputed on each read from the Personal folder,
 * RootFolderName and the entry assembly's product attribute, so changing RootFolderName moves them
 * all. LoadState and SaveState read and write the primary store at StatePath under RootFolder, and
 * EnsureDirectories creates RootFolder, so calling it first means that folder exists when state is
 * written. The entry-assembly metadata getters turn lookup failures into fixed defaults.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Collections.ObjectModel;
using App.Strings;

namespace App.Interop
{
    #region Startup

    public static class AppHost
    {
        #region Assembly resolve event

        /// <summary>
        /// Returns an assembly already loaded in the current domain whose full display name equals
        /// the requested name exactly, so a request differing only in version, culture or key token
        /// finds nothing; returning null lets the runtime report the load failure as usual.
        /// </summary>
        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            // Debug.WriteLine calls are dropped from builds without the DEBUG symbol, so this
            // trace and the ones in the exception handler appear only in debug builds.
            Debug.WriteLine(StringTable.GetString84() + args.Name);

            var myAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            
            foreach (var assembly in myAssemblies)
            {
                if (assembly.FullName.Equals(args.Name))
                    return assembly;
            }

            return null;
        }

        #endregion

        public static bool IsDemoMode { get; set; } = false;
        
        /// <summary>
        /// Starts true, and only code in this assembly can change it.
        /// </summary>
        public static bool IsTracing { get; internal set; } = true;

        #region Startup timing

        public static DateTime ProcessStartTime => Process.GetCurrentProcess().StartTime;

        /// <summary>
        /// Both values are local time, and each read queries a fresh Process object, so repeated
        /// reads see the clock advance; Variable takes this as the default Age of every new
        /// instance and in SetValue.
        /// </summary>
        public static TimeSpan ProcessUptime
        {
            get
            {
                var startTime = ProcessStartTime;
                return DateTime.Now - startTime;
            }
        }

        #endregion

        /// <summary>
        /// Throws a plain Exception with no message when IsConfigValid is false, so callers see
        /// only the exception type and stack.
        /// </summary>
        public static void RequireValidInstall()
        {
            if(IsConfigValid)
                return;

            throw new Exception();
        }

        /// <summary>
        /// Compares the app setting stored under one fixed key with one fixed expected text using
        /// ordinal, case-sensitive string equality; a missing key reads as null from AppSettings.
        /// </summary>
        public static bool IsConfigValid
        {
            get
            {
                var setting = ConfigurationManager.AppSettings[StringTable.GetString85()];
                return StringTable.GetString86() == setting;
            }
        }

        #region Reproducibility

        /// <summary>
        /// Last write time, in local time, of the file holding the assembly that contains this
        /// code, which need not be the process's entry executable.
        /// </summary>
        public static DateTime ExecutableWriteTime() => File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);

        #endregion

        #region Exceptions

        /// <summary>
        /// The cast assumes ExceptionObject is an Exception; after tracing the exception and its
        /// inner chain, it breaks into an attached debugger and otherwise ends the process with
        /// exit code 1.
        /// </summary>
        internal static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            var excp = (Exception)args.ExceptionObject;

            var lines = ExceptionFormatter.GetExceptionText(excp);

            // print each line
            foreach (var line in lines)
                Debug.WriteLine(line);

            // print the inner exceptions
            lines = ExceptionFormatter.GetInnerExceptionText(excp);
            
            foreach (var line in lines)
                Debug.WriteLine(line);

            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            else
            {
                // Exit code 1 lets a launching process tell this ending apart from a normal exit;
                // SaveState is not called on this path.
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Logs a timestamped entry and shows the exception in a message box, then returns; when
        /// installed on Application.ThreadException, returning lets the UI message loop keep
        /// running instead of ending the process.
        /// </summary>
        internal static void OnThreadException(object sender, ThreadExceptionEventArgs args)
        {
            ErrorReporter.ToTimestampString(StringTable.GetString87());

            ErrorReporter.ToMessageBoxInformation(args.Exception);
        }

        #endregion

        /// <summary>
        /// The store that LoadState fills and SaveState writes to StatePath.
        /// </summary>
        public static XmlSettingsStore PrimaryStateStore { get; } = new XmlSettingsStore();

        /// <summary>
        /// Loaded from BackupPath by LoadState but never saved or cleared by this class.
        /// </summary>
        public static XmlSettingsStore SecondaryStateStore { get; } = new XmlSettingsStore();

        /// <summary>
        /// Clears the primary store before loading so nothing from an earlier load survives. A
        /// missing state file is created by saving the empty store, and any exception while loading
        /// clears the store again and saves it, so a state file that fails to load is overwritten
        /// with an empty document when the save succeeds.
        /// </summary>
        public static void LoadState()
        {
            try
            {
                PrimaryStateStore.ClearDocument();

                if (File.Exists(StatePath))
                    PrimaryStateStore.Load2(StatePath);
                else
                    SaveState();
            }
            catch (Exception)
            {
                PrimaryStateStore.ClearDocument();

                SaveState();
            }

            // The backup is optional: a missing file or a load failure is ignored, and since the
            // secondary store is not cleared first, content it already held stays.
            try
            {
                if (File.Exists(BackupPath))
                    SecondaryStateStore.Load2(BackupPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Failures are not rethrown: success writes an information entry and any exception becomes
        /// a warning message box naming StatePath, so callers cannot tell from the call whether the
        /// write happened.
        /// </summary>
        public static void SaveState()
        {
            try
            {
                PrimaryStateStore.Save(StatePath);

                ErrorReporter.ToInformationString(StringTable.GetString88() + StatePath + StringTable.GetString83());
            }
            catch (Exception)
            {
                ErrorReporter.ToMessageBoxWarning(StringTable.GetString89() + StatePath + StringTable.GetString83());
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does nothing for
        /// folders that already exist, so this can run on every start without error.
        /// </summary>
        public static void EnsureDirectories()
        {
            Directory.CreateDirectory(RootFolder);
            
            Directory.CreateDirectory(LogsFolder());
            Directory.CreateDirectory(CacheFolder);
            Directory.CreateDirectory(ExportFolder);
            Directory.CreateDirectory(TempFolder);
            Directory.CreateDirectory(WorkFolder);
        }

        public static void Placeholder()
        {
        }

        #region Metadata

        public static Assembly EntryAssembly => Assembly.GetEntryAssembly();

        /// <summary>
        /// Each read takes a new snapshot of the domain's assemblies; the Collection wraps that
        /// array, so Add or Remove on it throws NotSupportedException because an array has a fixed
        /// size.
        /// </summary>
        public static Collection<Assembly> LoadedAssemblies
        {
            get
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();

                return new Collection<Assembly>(assemblies);
            }
        }

        public static bool IsSupported() => true;

        public static bool IsLegacyMode => false;

        /// <summary>
        /// Environment.SpecialFolder.Personal, the user's documents folder on Windows, is the base
        /// of RootFolder.
        /// </summary>
        public static string UserDataFolder => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// EntryAssembly is null when the process was started from unmanaged code, and the
        /// resulting NullReferenceException lands in the catch.
        /// </summary>
        public static string ExecutablePath
        {
            get
            {
                try
                {
                    return EntryAssembly.Location;
                }
                catch
                {
                    // no entry assembly on disk, so build a file path in the work folder
                    return Path.Combine(WorkFolder, StringTable.GetString90());
                }
            }
        }

        public static string ExecutableDirectory() => Path.GetDirectoryName(ExecutablePath);

        public static string ExecutableFileName() => Path.GetFileName(ExecutablePath);

        public static string ExecutableBaseName => Path.GetFileNameWithoutExtension(ExecutablePath);

        /// <summary>
        /// Example: with an entry executable named Tool.exe, ExecutableBaseName is Tool and the
        /// path is RootFolder\Tool followed by a fixed suffix; BackupPath differs only in its
        /// suffix.
        /// </summary>
        public static string StatePath => Path.Combine(RootFolder, ExecutableBaseName) + StringTable.GetString91();

        public static string BackupPath => Path.Combine(RootFolder, ExecutableBaseName) + StringTable.GetString92();

        /// <summary>
        /// Defaults to the same string as DefaultCompany; because RootFolder and every path below
        /// it are computed on each read, setting this redirects all of them, so it needs to be set
        /// before EnsureDirectories and LoadState.
        /// </summary>
        public static string RootFolderName { get; set; } = StringTable.GetString99();

        /// <summary>
        /// Example: Documents\&lt;RootFolderName&gt;\&lt;product&gt;, where the product falls back
        /// to DefaultProduct when the entry assembly has no product attribute.
        /// </summary>
        public static string RootFolder => Path.Combine(UserDataFolder, RootFolderName, AssemblyProduct);

        public static string LogsFolder() => Path.Combine(RootFolder, StringTable.GetString93());

        public static string CacheFolder => Path.Combine(RootFolder, StringTable.GetString94());

        public static string ExportFolder => Path.Combine(RootFolder, StringTable.GetString95());

        public static string TempFolder => Path.Combine(RootFolder, StringTable.GetString96());

        public static string ConfigFolder => Path.Combine(RootFolder, StringTable.GetString97());

        public static string WorkFolder => Path.Combine(RootFolder, StringTable.GetString98());

        public static Icon ApplicationIcon() => IconResources.Icon1();

        /// <summary>
        /// Returns the top-level control of the earliest still-open form, or null when no form is
        /// open, such as before the first form is shown or after all are closed.
        /// </summary>
        public static Control MainControl()
        {
                if (Application.OpenForms.Count == 0)
                    return null;

                return Application.OpenForms[0].TopLevelControl;
        }

        public static string DefaultCompany => StringTable.GetString99();

        public static string DefaultProduct => StringTable.GetString100();

        public static string DefaultTitle => StringTable.GetString101();

        public static string DefaultVersion => StringTable.GetString102();

        /// <summary>
        /// Reads the file version attribute, not the assembly version. An absent attribute makes
        /// GetCustomAttribute return null, and a null entry assembly makes the lookup throw; both
        /// land in the catch and yield DefaultVersion. The getters below follow the same pattern
        /// with their own fallbacks.
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                try
                {
                    var fileVersion = EntryAssembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
                    return fileVersion.Version;
                }
                catch
                {
                    return DefaultVersion;
                }
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                try
                {
                    var fileVersion = EntryAssembly.GetCustomAttribute<AssemblyProductAttribute>();
                    return fileVersion.Product;
                }
                catch
                {
                    return DefaultProduct;
                }
            }
        }

        public static string AssemblyCompany
        {
            get
            {
                try
                {
                    var fileVersion = EntryAssembly.GetCustomAttribute<AssemblyCompanyAttribute>();
                    return fileVersion.Company;
                }
                catch
                {
                    return DefaultCompany;
                }
            }
        }

        public static string AssemblyTitle
        {
            get
            {
                try
                {
                    var fileVersion = EntryAssembly.GetCustomAttribute<AssemblyTitleAttribute>();
                    return fileVersion.Title;
                }
                catch
                {
                    return DefaultTitle;
                }
            }
        }

        /// <summary>
        /// Unlike the other getters, this one falls back to an empty string.
        /// </summary>
        public static string AssemblyDescription
        {
            get
            {
                try
                {
                    var fileVersion = EntryAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>();
                    return fileVersion.Description;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Falls back to DefaultTitle, the same fallback AssemblyTitle uses.
        /// </summary>
        public static string AssemblyCustomText
        {
            get
            {
                try
                {
                    var fileVersion = EntryAssembly.GetCustomAttribute<AssemblyCustomTextAttribute>();
                    return fileVersion.Text;
                }
                catch
                {
                    return DefaultTitle;
                }
            }
        }

        public static string ProcessIdentity => ErrorReporter.GetModuleFileName(Process.GetCurrentProcess());
        #endregion
    }

    #endregion
}
