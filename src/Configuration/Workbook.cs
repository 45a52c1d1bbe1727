using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Interop;
using App.Strings;

namespace Configuration
{
    /// <summary>
    /// Workbook whose storage is provided by a helper library loaded at runtime.
    /// </summary>
    [ToolboxItem(false)]
    [DefaultMember("Item")]
    public class Workbook : IDisposable, IComponent
    {

        #region private members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDataBuffer _buffer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISite _site;

        const bool _displayDebuggerData = false;
        #endregion
        public void SaveAs(string file)
        {
            {
                var apmDirectory = Path.GetDirectoryName(file);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                Storage().Assign(Handle(), file);
            }
        }
        public void Export(string file)
        {
            {
                var apmDirectory = Path.GetDirectoryName(file);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);
                Storage().Bind(Handle(), file);
            }
        }

        public void Save() => Storage().Flush();
        public void Reload() => Storage().Reset();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetRowCollection GetRows() => new SheetRowCollection(Storage(), Handle());

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetRow GetRow(int index) => GetRows().Row(index);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetRow GetRow(string name) => GetRows().Row(name);

        public T OpenSheet<T>(string name) where T : SheetRow
        {
            if (!GetRows().HasRow(name))
            {
                throw new Exception(StringTable.SheetMissingPrefix() + name + StringTable.SheetMissingInfix() + FileName() + StringTable.GetString83());
            }
            else
            {
                var apmValue = Storage().FindChild(Handle(), name);
                return (T)Activator.CreateInstance(typeof(T), Handle(), apmValue);
            }
        }
        public T DefaultSheet<T>() where T : SheetRow
        {
            return default(T);
        }





        public void SetValueAt(string name, SheetRow value)
        {
            var apmValue = value.Import(this);
            apmValue.SetText(name);
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected IDataBuffer Storage() => _buffer;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetStorage(IDataBuffer value) => _buffer = value;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal object Handle() => _handle;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal void SetHandle(object value) => _handle = value;


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string FilePath() => Storage().GetName(Handle());

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string FileName() => FilePath() is not null
            ? Path.GetFileName(FilePath())
            : String.Empty;


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsOpen()
        {
            return Storage()?.IsEnabled() ?? false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetVisible(bool value)
        {
            if (Storage() is not null)
                Storage().IsEnabled(value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsReadOnly()
        {
            return Storage()?.IsVerbose() ?? false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetReadOnly(bool value)
        {
            if (Storage() is not null)
                Storage().IsVerbose(value);
        }


        public void ReadFrom(string file)
        {
			SetHandle(Storage().LookUp(file));
		}


        public void Remove()
        {
            Storage().Register(Handle());
            SetHandle(null);
        }


        public void Commit()
        {
                if (FilePath() is null)
                    return;
                var apmDirectory = Path.GetDirectoryName(FilePath()); Directory.CreateDirectory(apmDirectory);

                Storage().Unregister(Handle());
        }


        public void WriteTo(string file)
        {
			{
				var apmDirectory = Path.GetDirectoryName(file); Directory.CreateDirectory(apmDirectory);
				Storage().SetName(Handle(), file);
			}
		}
        protected IDataBuffer CreateStorage()
        {
            try
            {
                var apmHelperDllFilepath = Path.Combine(AppHost.ExecutableDirectory(), StringTable.WorkbookHelperPath());
                var asm = Assembly.LoadFile(apmHelperDllFilepath);
                var type = asm.GetType(StringTable.WorkbookHelperType());
                var ctor = type.GetConstructor(new Type[] { });
                var instance = (IDataBuffer)ctor.Invoke(new object[] { });
                return instance;
            }
            catch (Exception exc)
            {
                ErrorReporter.Report(exc);
            }

            throw new NotSupportedException(StringTable.WorkbookHelperMissing());
        }
        protected IDataBuffer CreateFallbackStorage()
        {
            try
            {
                var apmHelperDllFilepath = Path.Combine(AppHost.ExecutableDirectory(), StringTable.FallbackHelperPath());
                var asm = Assembly.LoadFile(apmHelperDllFilepath);
                var type = asm.GetType(StringTable.FallbackHelperType());
                var ctor = type.GetConstructor(new Type[] { });
                var instance = (IDataBuffer)ctor.Invoke(new object[] { });
                return instance;
            }
            catch (Exception exc)
            {
                ErrorReporter.Report(exc);
            }

            throw new NotSupportedException(StringTable.FallbackHelperMissing());
        }
        protected IDataBuffer CreateMemoryStorage()
        {
            try
            {
                var apmHelperDllFilepath = Path.Combine(AppHost.ExecutableDirectory(), StringTable.MemoryHelperPath());
                var asm = Assembly.LoadFile(apmHelperDllFilepath);
                var type = asm.GetType(StringTable.MemoryHelperType());
                var ctor = type.GetConstructor(new Type[] { });
                var instance = (IDataBuffer)ctor.Invoke(new object[] { });
                return instance;
            }
            catch (Exception exc)
            {
                ErrorReporter.Report(exc);
            }

            throw new NotSupportedException(StringTable.MemoryHelperMissing());
        }



        #region IComponent implementation

        public ISite Site { get { return _site; } set { _site = value; } }        //site which holds the information about the component and manages the component inside the container

        #region Disposed Event

        public event EventHandler Disposed;                      //event for the component disposal

        #endregion

        #endregion

        #region IDisposable implementation


        bool m_disposed = false;
        protected virtual void ReleaseResources(bool disposing)
        {
            if (m_disposed)
                return;
            m_disposed = true;

            if (disposing)
            {
                Commit();
                Remove();
            }
        }
        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        internal void Initialize(IContainer container = null, bool nativeOnly = false)
        {
            SetStorage(nativeOnly ? CreateMemoryStorage() : CreateStorage());

            if (container is not null)
            {
                container.Add(this);
            }

            {
                SetVisible(true);
            }
        }

        public Workbook(IContainer container = null, bool nativeOnly = false)
        {
            Initialize(container, nativeOnly);

            var apmFile = Path.GetTempFileName();
            SetHandle(Storage().GetValue(apmFile));
        }

        public Workbook(IContainer container, string file, bool nativeOnly = false)
        {
            Initialize(container, nativeOnly);

            if (File.Exists(file))
            {
                SetHandle(Storage().LookUp(file));
            }
            else
            {
                SetHandle(Storage().GetValue(file));
            }

        }

        public Workbook(IContainer container, string file, string originFilePath, bool nativeOnly = false)
        {
            Initialize(container, nativeOnly);

            var apmDirectory = Path.GetDirectoryName(file);
            if (!String.IsNullOrEmpty(apmDirectory))
                Directory.CreateDirectory(apmDirectory);

            File.Copy(originFilePath, file, true);
            File.SetAttributes(file, FileAttributes.Normal);
            SetHandle(Storage().LookUp(file));
        }


        public Workbook(IContainer container, string file, Assembly asm, string resourcePath, bool nativeOnly = false)
        {
            Initialize(container, nativeOnly);

            var iStream = asm.GetManifestResourceStream(resourcePath);
            var data = new byte[iStream.Length];
            iStream.Read(data, 0, data.Length);

            var apmDirectory = Path.GetDirectoryName(file);
            if (!String.IsNullOrEmpty(apmDirectory))
                Directory.CreateDirectory(apmDirectory);
            File.WriteAllBytes(file, data);

            SetHandle(Storage().LookUp(file));
        }

        public Workbook(IContainer container, string file, byte[] content, bool nativeOnly = false)
        {
            Initialize(container, nativeOnly);

            SetReadOnly(true);

            {
                var apmDirectory = Path.GetDirectoryName(file);
                if (!String.IsNullOrEmpty(apmDirectory))
                    Directory.CreateDirectory(apmDirectory);

                File.WriteAllBytes(file, content);
                SetHandle(Storage().LookUp(file));
            }
        }
    }
}
