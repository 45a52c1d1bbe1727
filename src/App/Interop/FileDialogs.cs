/*
 * Shows the Windows API Code Pack open, save and folder dialogs and returns the chosen path
 * through an out parameter. Before showing a dialog, each method checks the requested start
 * folder. If that folder does not exist, it switches to AppHost.LogsFolder and creates it. Open
 * and save dialogs take their title, start folder, default name, extension and filter label from a
 * FileDialogOptions instance. Any exception is passed to ErrorReporter.Report and turned into a
 * false return.
 */
namespace App.Interop {
    using App.Strings;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using System;
    using System.IO;

    /// <summary>
    /// Provides methods for file save, open, and folder selection dialogs.
    /// </summary>
    public static class FileDialogs {
        /// <summary>
        /// Returns true only when the user confirms with Ok. On cancel or error, filename stays
        /// string.Empty, so callers must test the result before using it.
        /// </summary>
        public static bool ShowOpenFileDialog(FileDialogOptions request, out string filename) {
            filename = string.Empty;

            try {
                string initialDirectory = request.InitialDirectory();
                // A missing requested folder is replaced, not created; only the fallback logs
                // folder is created, and CreateDirectory does nothing if it already exists.
                if (!Directory.Exists(initialDirectory)) {
                    initialDirectory = AppHost.LogsFolder();
                    Directory.CreateDirectory(initialDirectory);
                }

                // The first filter pairs the caller's label with a pattern built from a
                // string-table prefix and the default extension. The second filter comes wholly
                // from the string table and ignores the request.
                var filterAll = new CommonFileDialogFilter(request.FilterName(), StringTable.GetString137() + request.DefaultExtension());
                var filterAny = new CommonFileDialogFilter(StringTable.GetString138(), StringTable.GetString139());

                using (var dlg = new CommonOpenFileDialog(request.Title()) {
                    InitialDirectory = initialDirectory,
                    DefaultFileName = request.DefaultFileName(),
                    DefaultExtension = request.DefaultExtension()
                }) {
                    dlg.Filters.Add(filterAll);
                    dlg.Filters.Add(filterAny);

                    // FileName is read inside the using block, before the dialog is disposed.
                    var result = dlg.ShowDialog() == CommonFileDialogResult.Ok;
                    if (result) filename = dlg.FileName;
                    return result;
                }
            } catch (Exception e) {
                ErrorReporter.Report(e);
                return false;
            }
        }

        /// <summary>
        /// Same steps as ShowOpenFileDialog but with a save dialog, so the returned name may point
        /// to a file that does not exist yet.
        /// </summary>
        public static bool ShowSaveFileDialog(FileDialogOptions request, out string filename) {
            filename = string.Empty;

            try {
                string initialDirectory = request.InitialDirectory();
                if (!Directory.Exists(initialDirectory)) {
                    initialDirectory = AppHost.LogsFolder();
                    Directory.CreateDirectory(initialDirectory);
                }

                var filterAll = new CommonFileDialogFilter(request.FilterName(), StringTable.GetString137() + request.DefaultExtension());
                var filterAny = new CommonFileDialogFilter(StringTable.GetString138(), StringTable.GetString139());

                using (var dlg = new CommonSaveFileDialog(request.Title()) {
                    InitialDirectory = initialDirectory,
                    DefaultFileName = request.DefaultFileName(),
                    DefaultExtension = request.DefaultExtension()
                }) {
                    dlg.Filters.Add(filterAll);
                    dlg.Filters.Add(filterAny);

                    var result = dlg.ShowDialog() == CommonFileDialogResult.Ok;
                    if (result) filename = dlg.FileName;
                    return result;
                }
            } catch (Exception e) {
                ErrorReporter.Report(e);
                return false;
            }
        }

        public static bool PickFolder(string title, string initialDirectory, out string requested) {
            // requested is seeded with the caller's folder, so on cancel it still holds a folder:
            // the original, or the logs folder if the original was missing.
            requested = initialDirectory;
            try {
                if (!Directory.Exists(requested)) {
                    requested = AppHost.LogsFolder();
                    Directory.CreateDirectory(requested);
                }

                using (var dlg = new CommonOpenFileDialog(title) {
                    InitialDirectory = requested,
                    IsFolderPicker = true
                }) {
                    // With IsFolderPicker set, FileName holds the selected folder path.
                    var result = dlg.ShowDialog() == CommonFileDialogResult.Ok;
                    if (result) requested = dlg.FileName;
                    return result;
                }
            } catch (Exception e) {
                ErrorReporter.Report(e);
                return false;
            }
        }

        /// <summary>
        /// Immutable bundle of dialog settings; each value is fixed by the constructor and returned
        /// unchanged by its accessor.
        /// </summary>
        public class FileDialogOptions {
            private readonly string title;
            private readonly string initialDirectory;
            private readonly string defaultFileName;
            private readonly string filterName;
            private readonly string defaultExtension;

            /// <summary>
            /// Parameters map by position: filterDescription becomes FilterName and fileExtension
            /// becomes DefaultExtension.
            /// </summary>
            public FileDialogOptions(string title, string initialDirectory, string filename, string filterDescription, string fileExtension) {
                this.title = title;
                this.initialDirectory = initialDirectory;
                this.defaultFileName = filename;
                this.filterName = filterDescription;
                this.defaultExtension = fileExtension;
            }

            public string Title() {
                return title;
            }

            public string InitialDirectory() {
                return initialDirectory;
            }

            public string DefaultFileName() {
                return defaultFileName;
            }

            public string FilterName() {
                return filterName;
            }

            public string DefaultExtension() {
                return defaultExtension;
            }
        }
    }
}
