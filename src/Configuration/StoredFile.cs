using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Interop;
using App.Strings;

namespace Configuration {
    /// <summary>
    /// Wrapper for a data collection that is stored in a file.
    /// </summary>
    [ToolboxItem(false)]
    public class StoredFile : IDisposable, IComponent {
        #region IComponent implementation

        public ISite Site { get; set; }        //site which holds the information about the component and manages the component inside the container
        public event EventHandler Disposed;         //event for the component disposal
        
        #endregion

        #region IDisposable implementation

        bool m_disposed = false;
        #endregion

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IPropertyStore _provider;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _target;

        public void Write(string name)
        {
            _provider.Merge(_target, name);
        }

        public void Append(string name)
        {
            _provider.Replace(_target, name);
        }

        public void Write(string name, string value)
        {
            _provider.SetAt(_target, name, value);
        }

        public void Append(string name, string value)
        {
            _provider.UpdateAt(_target, name, value);
        }

        private IPropertyStore CreateProvider()
        {
            try
            {
                var apmHelperDllFilepath = Path.Combine(AppHost.ExecutableDirectory(), StringTable.StoredFileHelperPath());
                var asm = Assembly.LoadFile(apmHelperDllFilepath);
                var type = asm.GetType(StringTable.StoredFileHelperType());
                var ctor = type.GetConstructor(new Type[] { });
                var instance = (IPropertyStore)ctor.Invoke(new object[] { });
                return instance;
            }
            catch (Exception exc)
            {
                ErrorReporter.Report(exc);
            }

            throw new NotSupportedException(StringTable.StoredFileHelperMissing());
        }

        StoredFile(IContainer container = null)
        {
            _provider = CreateProvider();

            if (container == null)
                return;

            container.Add(this);
        }

        protected virtual void ReleaseResources(bool disposing)
        {
            if (m_disposed)
                return;
            m_disposed = true;

            if (disposing)
            {
                Close();
            }
        }

        #region IDispoable implementation
        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        #region private methods
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal IPropertyStore Provider() => _provider;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal object Target() => _target;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetTarget(object value) => _target = value;
        #endregion

        #region public methods



        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string FilePath() => Provider().Format(Target());

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string FileName() => FilePath() is not null
            ? Path.GetFileName(FilePath())
            : String.Empty;


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Exists()
        {
            return Provider()?.Enabled() ?? false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetFlag(bool value)
        {
            if (Provider() is not null)
                Provider().Enabled(value);
        }

        /// <summary>
        /// Creates a data collection using a fileName such as 'settings.xml'.
        /// </summary>
        /// <param name="container">This Component will be added to the specified container and sited there.</param>
        /// <param name="fileName">The fileName with extension where the data collection is stored on disk</param>
        /// <returns>A new instance.</returns>
        public static StoredFile Create(IContainer container, string fileName)
        {
            StoredFile result = new StoredFile(container);

            result.SetTarget(result.Provider().Lookup(fileName));

            if (fileName is not null)
            {
                string apmDirectory = Path.GetDirectoryName(fileName);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                result.SaveAs(fileName);
            }

            return result;
        }

        public static StoredFile Open(IContainer container, string fileName)
        {
            StoredFile result = new StoredFile(container);
            result.SetTarget(result.Provider().Fetch(fileName));

            if (fileName is not null)
            {
                string apmDirectory = Path.GetDirectoryName(fileName);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                result.SaveAs(fileName);
            }

            return result;
        }


        /// <summary>
        /// Copies a default collection file to fileName and opens the data collection stored there.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="originFileName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static StoredFile CopyTo(IContainer container, string originFileName, string fileName)
        {
            File.Copy(originFileName, fileName, true);
            File.SetAttributes(fileName, FileAttributes.Normal);
            return StoredFile.Open(container, fileName);
        }
        /// <summary>
        /// Copies a file and opens the data collection stored in the copy.
        /// </summary>
        /// <param name="sourceFile">File that will be copied.</param>
        /// <param name="targetFile">File where the data will be loaded and saved.</param>
        /// <returns>The created and connected data collection</returns>
        public static StoredFile CopyFile(string sourceFile, string targetFile)
        {
            return StoredFile.CopyTo(null, sourceFile, targetFile);
        }

        /// <summary>
        /// Closes the data collection.
        /// </summary>
        public void Close()
        {
            Provider().Assign(Target());
            SetTarget(null);
        }

        /// <summary>
        /// Commits the data collection to its file.
        /// </summary>
        public void Commit()
        {
            var apmDirectory = Path.GetDirectoryName(FilePath()); if (!String.IsNullOrEmpty(apmDirectory)) Directory.CreateDirectory(apmDirectory);
            Provider().Clear(Target());
        }

        /// <summary>
        /// Save the data collection to a specific file.
        /// </summary>
        /// <param name="fileName">Filename where the data collection will be stored.</param>
        public void SaveAs(string fileName)
        {
            {
                string apmDirectory = Path.GetDirectoryName(fileName);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                Provider().Set(Target(), fileName);
            }
        }
        public void LoadFrom(string file)
        {
            {
                var apmDirectory = Path.GetDirectoryName(file);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                Provider().Update(Target(), file);
            }
        }
        public void ExportTo(string file)
        {
            {
                var apmDirectory = Path.GetDirectoryName(file);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                Provider().Insert(Target(), file);
            }
        }
        public void ImportFrom(string file)
        {
            {
                var apmDirectory = Path.GetDirectoryName(file);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                Provider().Append(Target(), file);
            }
        }
        #endregion
    }
}
