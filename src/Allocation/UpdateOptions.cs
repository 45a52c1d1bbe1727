/*
 * Runs an external update tool that applies a firmware file to a target file. UpdateOptions
 * carries the tool path, both file paths and a force flag. RunUpdate checks its inputs in a fixed
 * order, copies the firmware into the temp folder, starts the tool with formatted arguments and
 * waits for it to finish. A nonzero exit code becomes an exception. The firmware-and-target
 * UpdateOptions constructors chain to the parameterless one, which places the tool in the solution
 * folder and throws when that folder is unknown.
 */
using App.Interop;
using App.Strings;
using System;
using System.Diagnostics;
using System.IO;
namespace Allocation
{
    public static class FirmwareUpdater
    {
        #region Methods

        public static void RunUpdate(UpdateOptions options)
        {
            // Check the executable
            if (!File.Exists(options.ToolPath()))
            {
                throw new FileNotFoundException(StringTable.CachedText1163(), options.ToolPath());
            }

            if (string.IsNullOrEmpty(options.FirmwarePath()))
            {
                throw new Exception(StringTable.CachedText1164());
            }

            if (!File.Exists(options.FirmwarePath()))
            {
                throw new FileNotFoundException(StringTable.CachedText1165(), options.FirmwarePath());
            }

            // The extension check is an exact, case-sensitive string comparison, and a mismatch is
            // reported as FileNotFoundException, the same as a missing file.
            if (StringTable.CachedText1166() != Path.GetExtension(options.FirmwarePath()))
            {
                throw new FileNotFoundException(StringTable.CachedText1167(), options.FirmwarePath());
            }

            if (string.IsNullOrEmpty(options.TargetPath()))
            {
                throw new Exception(StringTable.CachedText1168());
            }

            if (!File.Exists(options.TargetPath()))
            {
                throw new FileNotFoundException(StringTable.CachedText1169(), options.TargetPath());
            }

            if (StringTable.CachedText1170() != Path.GetExtension(options.TargetPath()))
            {
                throw new FileNotFoundException(StringTable.CachedText1171(), options.TargetPath());
            }

            // Force only changes which mode text goes into the tool arguments; the validation
            // above is the same either way.
            var mode = StringTable.CachedText1172();
            if (options.Force())
            {
                mode = StringTable.CachedText1173();
            }

            // Get the temporary file
            var tempFolder = Path.GetTempPath();
            var fileName = Path.GetFileName(options.FirmwarePath());
            var tempFile = Path.Combine(tempFolder, fileName);
            // The copy overwrites any earlier file of the same name in the temp folder. Setting
            // Normal clears attributes such as read-only carried over from the source, so a later
            // run can overwrite the copy again.
            File.Copy(options.FirmwarePath(), tempFile, true);
            File.SetAttributes(tempFile, FileAttributes.Normal);

            // Build
            var format = StringTable.CachedText1174();
            var arguments = string.Format(format, tempFile, options.TargetPath(), mode);
            // WaitForExit has no timeout, so this call blocks until the tool ends; the exit code
            // is read only after that.
            var process = Process.Start(options.ToolPath(), arguments);
            process.WaitForExit();

            // Success
            if (0 == process.ExitCode)
            {
                return;
            }

            // Fail
            throw new Exception(StringTable.CachedText1175() + process.ExitCode);
        }

        public static void RunUpdateWithOptions(string firmwarePath, string targetPath, bool force)
        {
            var options = new UpdateOptions(firmwarePath, targetPath, force);
            RunUpdate(options);
        }

        public static void RunUpdateWithDefaults(string firmwarePath, string targetPath)
        {
            var options = new UpdateOptions(firmwarePath, targetPath, false);
            RunUpdate(options);
        }

        #endregion Methods
    }

    public class UpdateOptions
    {
        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string toolPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firmwarePath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string targetPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool force;

        private static string ProgramFilesFolder()
        {
            // On 64-bit Windows this is the 32-bit Program Files folder; on 32-bit Windows it is
            // the ordinary Program Files folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        }

        public static string DefaultToolPath()
        {
            var folder = ProgramFilesFolder();
            var path = Path.Combine(folder, StringTable.CachedText1176());
            return path;
        }

        public static string DefaultFirmwarePath()
        {
            var folder = ProgramFilesFolder();
            var path = Path.Combine(folder, StringTable.CachedText1177());
            return path;
        }

        #endregion Properties

        #region Constructors

        public UpdateOptions()
        {
            // Get the solution folder
            var folder = SettingsStore.SolutionFolder();

            // Fail?
            if (folder == null)
            {
                throw new Exception(StringTable.CachedText1178());
            }

            // Save the tool path in the folder
            SetToolPath(Path.Combine(folder, Path.GetFileName(DefaultToolPath())));
            SetFirmwarePath(string.Empty);
            SetTargetPath(string.Empty);
            SetForce(false);
        }

        /// <summary>
        /// Takes the tool path as given and, unlike the other constructors, never reads the
        /// solution folder, so it works when no solution folder is set.
        /// </summary>
        public UpdateOptions(string tool)
        {
            SetToolPath(tool);
            SetFirmwarePath(string.Empty);
            SetTargetPath(string.Empty);
            SetForce(false);
        }

        public UpdateOptions(string firmware, string target) : this()
        {
            SetFirmwarePath(firmware);
            SetTargetPath(target);
        }

        /// <summary>
        /// Runs the parameterless constructor first, so it also throws when there is no solution
        /// folder and it uses the solution-folder tool path.
        /// </summary>
        public UpdateOptions(string firmware, string target, bool forced) : this()
        {
            SetFirmwarePath(firmware);
            SetTargetPath(target);
            SetForce(forced);
        }

        #endregion Constructors

        #region Methods

        public string ToolPath() { return toolPath; }
        public void SetToolPath(string value) { toolPath = value; }
        public string FirmwarePath() { return firmwarePath; }
        public void SetFirmwarePath(string value) { firmwarePath = value; }
        public string TargetPath() { return targetPath; }
        public void SetTargetPath(string value) { targetPath = value; }
        public bool Force() { return force; }
        public void SetForce(bool value) { force = value; }

        #endregion Methods

        #region Indexers

        #endregion Indexers

        #region Static

        #endregion Static

        #region Events

        #endregion Events

        #region Nested Types

        #endregion Nested Types
    }
}
