/*
 * Wraps a COM object created late-bound from a ProgID read from StringTable, and reaches every
 * member of it through C# dynamic call sites. Each call site is built on first use and cached in a
 * nested static class, so all instances share it afterwards. The private constructor creates the
 * instance and sets its mne member to true. The factories then derive ControlObject from it,
 * either by invoking mnf on its mng member or by invoking mni with a path, and optionally save or
 * copy a file first. Later calls (save, options, pages, availability) work on these two objects
 * until Dispose runs Deactivate and then ReleaseObjects, which nulls both.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using App.Strings;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace Configuration
{
	/// <summary>
	/// Keeps the component out of the designer toolbox, so instances come only from the static
	/// factories.
	/// </summary>
	[ToolboxItem(false)]
	public class ComControl : IComponent, IDisposable
	{
		public ISite Site { get; set; }

		public event EventHandler Disposed;

		/// <summary>
		/// Set on the first DisposeCore call so that Deactivate and ReleaseObjects run at most
		/// once, however often Dispose is called.
		/// </summary>
		private bool isDisposed;

		/// <summary>
		/// Top-level COM object made from the ProgID; it is set to null by ReleaseObjects, and
		/// IsAvailable and SetAvailable test for that null.
		/// </summary>
		internal object ControlInstance { get; private set; }

		/// <summary>
		/// Object derived from ControlInstance by a factory; the save, option, deactivate, close
		/// and page calls all go to it.
		/// </summary>
		internal dynamic ControlObject { get; private set; }

		/// <summary>
		/// Private, so only the factories construct. The optional container gets this component
		/// before the COM object is created, so a failed creation still leaves it in the container.
		/// </summary>
		private ComControl(IContainer container = null)
		{
			if (container != null)
			{
				container.Add(this);
			}
			// GetTypeFromProgID returns null when the ProgID is not registered, and CreateInstance
			// then throws ArgumentNullException.
			Type typeFromProgID = Type.GetTypeFromProgID(StringTable.mnd());
			ControlInstance = Activator.CreateInstance(typeFromProgID);
			if (CtorCallSites.SetSiteFlag == null)
			{
				// The member name comes from StringTable.mne, the same name IsAvailable reads and
				// SetAvailable writes. The value argument is flagged Constant because a literal
				// true is passed.
				CtorCallSites.SetSiteFlag = CallSite<Func<CallSite, object, bool, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, StringTable.mne(), typeof(ComControl), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
				}));
			}
			CtorCallSites.SetSiteFlag.Target(CtorCallSites.SetSiteFlag, ControlInstance, true);
		}

		/// <summary>
		/// When disposing is false, only the flag is set and no COM call is made.
		/// </summary>
		protected virtual void DisposeCore(bool disposing)
		{
			if (isDisposed)
			{
				return;
			}
			isDisposed = true;
			if (disposing)
			{
				// Deactivate must run first because it calls into ControlObject, which
				// ReleaseObjects sets to null.
				Deactivate();
				ReleaseObjects();
			}
		}

		public void Dispose()
		{
			DisposeCore(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Builds ControlObject by reading the mng member of the instance and invoking mnf on it
		/// with no arguments. If path is non-null, it then saves through mnh(path), the same member
		/// SaveAs invokes.
		/// </summary>
		public static ComControl CreateAndSave(IContainer container, string path)
		{
			ComControl control = new ComControl(container);
			if (CreateCallSites.CreateInstance == null)
			{
				CreateCallSites.CreateInstance = CallSite<Func<CallSite, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.mnf(), null, typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			Func<CallSite, object, object> target = CreateCallSites.CreateInstance.Target;
			CallSite<Func<CallSite, object, object>> closure = CreateCallSites.CreateInstance;
			if (CreateCallSites.GetResult == null)
			{
				CreateCallSites.GetResult = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.mng(), typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			control.ControlObject = target(closure, CreateCallSites.GetResult.Target(CreateCallSites.GetResult, control.ControlInstance));
			// With a null path, nothing is written and the object is returned unsaved.
			if (path != null)
			{
				string directoryName = Path.GetDirectoryName(path);
				// The path must have a directory part: GetDirectoryName gives an empty string or
				// null otherwise, and CreateDirectory then throws.
				Directory.CreateDirectory(directoryName);
				if (CreateCallSites.SaveFile == null)
				{
					CreateCallSites.SaveFile = CallSite<Action<CallSite, object, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnh(), null, typeof(ComControl), new CSharpArgumentInfo[2]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
					}));
				}
				CreateCallSites.SaveFile.Target(CreateCallSites.SaveFile, control.ControlObject, path);
			}
			return control;
		}

		/// <summary>
		/// Opens an existing file: reads the instance's mng member and invokes mni on it with path;
		/// the result becomes ControlObject. Unlike the save paths, it creates no directory.
		/// </summary>
		public static ComControl Create(IContainer container, string path)
		{
			ComControl control = new ComControl(container);
			if (LoadCallSites.LoadFile == null)
			{
				LoadCallSites.LoadFile = CallSite<Func<CallSite, object, string, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.mni(), null, typeof(ComControl), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
				}));
			}
			Func<CallSite, object, string, object> target = LoadCallSites.LoadFile.Target;
			CallSite<Func<CallSite, object, string, object>> closure = LoadCallSites.LoadFile;
			if (LoadCallSites.GetLoadTarget == null)
			{
				LoadCallSites.GetLoadTarget = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.mng(), typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			control.ControlObject = target(closure, LoadCallSites.GetLoadTarget.Target(LoadCallSites.GetLoadTarget, control.ControlInstance), path);
			return control;
		}

		/// <summary>
		/// Copies sourcePath over any file at path, then opens the copy through Create.
		/// </summary>
		public static ComControl CreateFromFile(IContainer container, string path, string sourcePath)
		{
			string directoryName = Path.GetDirectoryName(path);
			Directory.CreateDirectory(directoryName);
			File.Copy(sourcePath, path, overwrite: true);
			// Resets attributes such as read-only that File.Copy carries over from the source, so
			// the COM object can later save over the copy.
			File.SetAttributes(path, FileAttributes.Normal);
			return Create(container, path);
		}

		/// <summary>
		/// Writes an embedded resource to path and opens it through Create. A missing resource name
		/// makes GetManifestResourceStream return null, so the Length read throws
		/// NullReferenceException.
		/// </summary>
		public static ComControl CreateFromResource(IContainer container, string path, string resourceName, Assembly assembly)
		{
			Stream manifestResourceStream = assembly.GetManifestResourceStream(resourceName);
			// The buffer is sized from the stream's Length, so the whole resource is read in one
			// Read call.
			byte[] array = new byte[manifestResourceStream.Length];
			manifestResourceStream.Read(array, 0, array.Length);
			string directoryName = Path.GetDirectoryName(path);
			Directory.CreateDirectory(directoryName);
			File.WriteAllBytes(path, array);
			return Create(container, path);
		}

		/// <summary>
		/// Invokes mnj on ControlObject and then mnk on ControlInstance. Any failure is rethrown as
		/// a plain Exception with the mnl message and the original as inner exception.
		/// </summary>
		public void ReleaseObjects()
		{
			try
			{
				if (ReleaseCallSites.CloseControl == null)
				{
					ReleaseCallSites.CloseControl = CallSite<Action<CallSite, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnj(), null, typeof(ComControl), new CSharpArgumentInfo[1]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				ReleaseCallSites.CloseControl.Target(ReleaseCallSites.CloseControl, ControlObject);
				if (ReleaseCallSites.ReleaseInstance == null)
				{
					ReleaseCallSites.ReleaseInstance = CallSite<Action<CallSite, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnk(), null, typeof(ComControl), new CSharpArgumentInfo[1]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				ReleaseCallSites.ReleaseInstance.Target(ReleaseCallSites.ReleaseInstance, ControlInstance);
			}
			catch (Exception innerException)
			{
				throw new Exception(StringTable.mnl(), innerException);
			}
			finally
			{
				// Runs whether or not the calls succeeded, so both references are null afterwards;
				// IsAvailable then returns false and SetAvailable does nothing.
				ControlObject = null;
				ControlInstance = null;
				// Forces a collection so the now-unreferenced COM wrappers can be collected right
				// away rather than at some later GC.
				GC.Collect();
			}
		}

		/// <summary>
		/// Invokes mnm on ControlObject with no arguments. Dispose calls it before ReleaseObjects,
		/// while ControlObject is still set.
		/// </summary>
		public void Deactivate()
		{
			if (DeactivateCallSites.DeactivateControl == null)
			{
				DeactivateCallSites.DeactivateControl = CallSite<Action<CallSite, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnm(), null, typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			DeactivateCallSites.DeactivateControl.Target(DeactivateCallSites.DeactivateControl, ControlObject);
		}

		/// <summary>
		/// Saves ControlObject to path through mnh after making sure the folder exists. It uses its
		/// own call site, separate from CreateAndSave's, though both bind the same member name.
		/// </summary>
		public void SaveAs(string path)
		{
			string directoryName = Path.GetDirectoryName(path);
			Directory.CreateDirectory(directoryName);
			if (SaveCallSites.SaveControl == null)
			{
				SaveCallSites.SaveControl = CallSite<Action<CallSite, object, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnh(), null, typeof(ComControl), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
				}));
			}
			SaveCallSites.SaveControl.Target(SaveCallSites.SaveControl, ControlObject, path);
		}

		/// <summary>
		/// Invokes mnn(0, path) on ControlObject after creating the folder; SetSecondOption differs
		/// only in passing index 1.
		/// </summary>
		public void SetFirstOption(string path)
		{
			string directoryName = Path.GetDirectoryName(path);
			Directory.CreateDirectory(directoryName);
			if (FirstOptionCallSites.SetFirstOptionValue == null)
			{
				// The integer argument is flagged Constant because the literal 0 is passed.
				FirstOptionCallSites.SetFirstOptionValue = CallSite<Action<CallSite, object, int, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnn(), null, typeof(ComControl), new CSharpArgumentInfo[3]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
				}));
			}
			FirstOptionCallSites.SetFirstOptionValue.Target(FirstOptionCallSites.SetFirstOptionValue, ControlObject, 0, path);
		}

		public void SetSecondOption(string path)
		{
			string directoryName = Path.GetDirectoryName(path);
			Directory.CreateDirectory(directoryName);
			if (SecondOptionCallSites.SetSecondOptionValue == null)
			{
				// Binds the same mnn member as SetFirstOption, but through its own cached site.
				SecondOptionCallSites.SetSecondOptionValue = CallSite<Action<CallSite, object, int, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnn(), null, typeof(ComControl), new CSharpArgumentInfo[3]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
				}));
			}
			SecondOptionCallSites.SetSecondOptionValue.Target(SecondOptionCallSites.SetSecondOptionValue, ControlObject, 1, path);
		}

		/// <summary>
		/// Reads the mne member from ControlInstance and converts it dynamically to bool. A null
		/// instance or null value yields false; for example, after ReleaseObjects it returns false
		/// without touching COM. A non-null value that cannot convert to bool makes the Convert
		/// site throw RuntimeBinderException.
		/// </summary>
		public bool IsAvailable()
		{
			if (ReadCallSites.ConvertToBool == null)
			{
				ReadCallSites.ConvertToBool = CallSite<Func<CallSite, object, bool>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(bool), typeof(ComControl)));
			}
			Func<CallSite, object, bool> target = ReadCallSites.ConvertToBool.Target;
			CallSite<Func<CallSite, object, bool>> closure = ReadCallSites.ConvertToBool;
			object instance = ControlInstance;
			object value;
			if (instance == null)
			{
				value = null;
			}
			else
			{
				// This site is built only when an instance exists, so a released control never
				// creates it.
				if (ReadCallSites.GetValue == null)
				{
					ReadCallSites.GetValue = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.mne(), typeof(ComControl), new CSharpArgumentInfo[1]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				value = ReadCallSites.GetValue.Target(ReadCallSites.GetValue, instance);
			}
			if (value == null)
			{
				value = false;
			}
			return target(closure, value);
		}

		/// <summary>
		/// Writes value to the mne member only when ControlInstance is non-null, so a released
		/// control ignores the call.
		/// </summary>
		public void SetAvailable(bool value)
		{
			if (ResetCallSites.IsTrueCheck == null)
			{
				ResetCallSites.IsTrueCheck = CallSite<Func<CallSite, object, bool>>.Create(Binder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			Func<CallSite, object, bool> target = ResetCallSites.IsTrueCheck.Target;
			CallSite<Func<CallSite, object, bool>> closure = ResetCallSites.IsTrueCheck;
			if (ResetCallSites.NotEqualCheck == null)
			{
				ResetCallSites.NotEqualCheck = CallSite<Func<CallSite, object, object, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.NotEqual, typeof(ComControl), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.Constant, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			if (target(closure, ResetCallSites.NotEqualCheck.Target(ResetCallSites.NotEqualCheck, null, ControlInstance)))
			{
				if (ResetCallSites.SetAvailableSite == null)
				{
					ResetCallSites.SetAvailableSite = CallSite<Func<CallSite, object, bool, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, StringTable.mne(), typeof(ComControl), new CSharpArgumentInfo[2]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
					}));
				}
				ResetCallSites.SetAvailableSite.Target(ResetCallSites.SetAvailableSite, ControlInstance, value);
			}
		}

		/// <summary>
		/// Returns a new RecordCollection on each call, so each indexer access below builds a fresh
		/// collection.
		/// </summary>
		public RecordCollection GetPageCollection()
		{
			return new RecordCollection(this);
		}

		public WorksheetAccess this[int index]
		{
			get
			{
				return GetPageCollection()[index];
			}
		}

		public WorksheetAccess this[string name]
		{
			get
			{
				return GetPageCollection()[name];
			}
		}

		/// <summary>
		/// Reads the mno member of ControlObject, invokes mnf on it to get a new page object, and
		/// sets that page's GetString481 member to name. It then wraps the page in a
		/// WorksheetAccess through a dynamically bound constructor.
		/// </summary>
		public WorksheetAccess CreatePage(string name)
		{
			if (FetchCallSites.InvokeControl == null)
			{
				FetchCallSites.InvokeControl = CallSite<Func<CallSite, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.mnf(), null, typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			Func<CallSite, object, object> target = FetchCallSites.InvokeControl.Target;
			CallSite<Func<CallSite, object, object>> closure = FetchCallSites.InvokeControl;
			if (FetchCallSites.GetControlMember == null)
			{
				FetchCallSites.GetControlMember = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.mno(), typeof(ComControl), new CSharpArgumentInfo[1]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			object page = target(closure, FetchCallSites.GetControlMember.Target(FetchCallSites.GetControlMember, ControlObject));
			if (FetchCallSites.SetPathSite == null)
			{
				FetchCallSites.SetPathSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.SetMember(CSharpBinderFlags.None, StringTable.GetString481(), typeof(ComControl), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
				}));
			}
			FetchCallSites.SetPathSite.Target(FetchCallSites.SetPathSite, page, name);
			if (FetchCallSites.CreatePageSite == null)
			{
				// IsStaticType marks the first argument as the type to construct, here
				// typeof(WorksheetAccess), and the second is the page passed to its constructor.
				FetchCallSites.CreatePageSite = CallSite<Func<CallSite, Type, object, WorksheetAccess>>.Create(Binder.InvokeConstructor(CSharpBinderFlags.None, typeof(ComControl), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			return FetchCallSites.CreatePageSite.Target(FetchCallSites.CreatePageSite, typeof(WorksheetAccess), page);
		}

		/// <summary>
		/// Each nested class caches the call sites for one operation; a field stays null until its
		/// method first runs, and then all instances reuse it.
		/// </summary>
		private static class CtorCallSites
		{
			public static CallSite<Func<CallSite, object, bool, object>> SetSiteFlag;
		}

		private static class CreateCallSites
		{
			public static CallSite<Func<CallSite, object, object>> GetResult;

			public static CallSite<Func<CallSite, object, object>> CreateInstance;

			public static CallSite<Action<CallSite, object, string>> SaveFile;
		}

		private static class LoadCallSites
		{
			public static CallSite<Func<CallSite, object, object>> GetLoadTarget;

			public static CallSite<Func<CallSite, object, string, object>> LoadFile;
		}

		private static class ReleaseCallSites
		{
			public static CallSite<Action<CallSite, object>> CloseControl;

			public static CallSite<Action<CallSite, object>> ReleaseInstance;
		}

		private static class DeactivateCallSites
		{
			public static CallSite<Action<CallSite, object>> DeactivateControl;
		}

		private static class SaveCallSites
		{
			public static CallSite<Action<CallSite, object, string>> SaveControl;
		}

		private static class FirstOptionCallSites
		{
			public static CallSite<Action<CallSite, object, int, string>> SetFirstOptionValue;
		}

		private static class SecondOptionCallSites
		{
			public static CallSite<Action<CallSite, object, int, string>> SetSecondOptionValue;
		}

		private static class ReadCallSites
		{
			public static CallSite<Func<CallSite, object, object>> GetValue;

			public static CallSite<Func<CallSite, object, bool>> ConvertToBool;
		}

		private static class ResetCallSites
		{
			/// <summary>
			/// Compares a constant null with ControlInstance for SetAvailable; the result object is
			/// turned into bool by IsTrueCheck.
			/// </summary>
			public static CallSite<Func<CallSite, object, object, object>> NotEqualCheck;

			public static CallSite<Func<CallSite, object, bool>> IsTrueCheck;

			public static CallSite<Func<CallSite, object, bool, object>> SetAvailableSite;
		}

		private static class FetchCallSites
		{
			public static CallSite<Func<CallSite, object, object>> GetControlMember;

			public static CallSite<Func<CallSite, object, object>> InvokeControl;

			public static CallSite<Func<CallSite, object, string, object>> SetPathSite;

			/// <summary>
			/// Bound to a constructor whose result is typed WorksheetAccess, so CreatePage returns
			/// it without a cast.
			/// </summary>
			public static CallSite<Func<CallSite, Type, object, WorksheetAccess>> CreatePageSite;
		}
	}
}
