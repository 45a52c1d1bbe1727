/*
 * Hosts one job run: keeps a container of components, a settings store that is loaded from and
 * saved to a path derived from the job's file path, and a log workspace that every report writes
 * to. Begin must run first, because it sets the control flags and the file path that Load, Export,
 * Pump and the reports depend on. Pump is the cooperative loop shared by RunExternal and any
 * caller: each pass checks the abort and stop requests, fires due scheduled items through
 * OnItemRun and flushes pending log work. WorkerComponent runs a handler on a background thread,
 * and ScheduledItem holds the timing state that Pump advances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using App.Strings;
using App.Interop;

namespace Configuration
{
	/// <summary>
	/// Implements IContainer over a private list; subclasses must supply OnSetup and may override
	/// the On* hooks, which each report calls at a fixed point.
	/// </summary>
	public abstract class JobHost  : System.ComponentModel.IContainer
	{
		#region Constructor

		/// <summary>
		/// OutputPath, DirectoryName, FileName and LastWriteStamp all derive from this path, so it
		/// must be set before Load, Export or any report.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string filePath;

		/// <summary>
		/// Stays DateTime.MinValue until SetStartTime is called; Elapsed treats that value as not
		/// started and returns zero.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.DateTime startTime;

		/// <summary>
		/// Elapsed uses this only when it is later than startTime; otherwise it measures up to the
		/// current time.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.DateTime endTime;

		/// <summary>
		/// Pump reads abort and stop requests from this on every pass, so it must be non-null
		/// before Pump runs.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ScriptRunner controlFlags;

		/// <summary>
		/// Created in the constructor with this host; all reports and the captured process output
		/// write through it.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private readonly Workspace log;

		// 수동 구현 region
		/// <summary>
		/// 강제 로딩유도
		/// </summary>
		protected abstract void OnSetup();

		#endregion //Constructor

		#region Static //변수, 이벤트 컨트롤 함수

		/// <summary>
		/// to 저장 file path.
		/// </summary>
		/// <returns></returns>
		public string OutputPath() => Path.ChangeExtension(FilePath(), StringTable.GetString91());

		/// <summary>
		/// to VCD.
		/// </summary>
		/// <returns></returns>
		public XmlSettingsStore Client() => settingsStore;

		/// <summary>
		/// VCD 데이터 로딩
		/// </summary>
		public void Load()
		{
			// Any exception, such as a missing file, is reported and swallowed, so the store keeps
			// whatever it held before.
			try
			{ Client().Load2(OutputPath()); }
			catch (Exception ex) { ErrorReporter.Report(ex); }
		}

		/// <summary>
		/// VCD 데이터 저장. 데이터를 정리해서 저장해야 한다. 예약된 내용 변수를 잘 정리하여 쓰길 바란다.
		/// </summary>
		public void Export()
		{
			try
			{
				// The description is set just before saving, so every saved file carries it;
				// errors in either call are reported and not rethrown, and the caller cannot tell
				// that the save failed.
				Client().SetDescription(StringTable.mvh());
				Client().Save(OutputPath());
			}
			catch (Exception ex) { ErrorReporter.Report(ex); }
		}

		#region Python

		/// <summary>
		/// Compile 된 python code를 실행 합니다.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="options"></param>
		public void RunExternal(string path, RunOptions options = null)
		{
			//인자 점검
			if (null == options) options = new RunOptions();
			// Binds this host and the options so the process output events, which the framework
			// raises away from the calling thread, can write prefixed lines to this host's log.
			OutputCapture capture = new OutputCapture { host = this, options = options };
			// These checks run after options are defaulted and are not caught here: a missing file
			// throws FileNotFoundException, and a wrong extension throws a plain Exception.
			if (!File.Exists(path)) throw new FileNotFoundException(path);
			if (StringTable.mvi() != Path.GetExtension(path)) throw new Exception(StringTable.mvj() + path);

			//run pys program.
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = StringTable.mvk(),
				Arguments = StringTable.mvl() + path + StringTable.GetString68(),
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				RedirectStandardInput = true,
				CreateNoWindow = true,
				WorkingDirectory = Path.GetDirectoryName(path),
			};
			// Handlers are attached after Start, but reading only begins with BeginOutputReadLine
			// and BeginErrorReadLine below, so no line arrives before a handler exists.
			Process process = new Process { StartInfo = startInfo };
			process.Start();
			process.OutputDataReceived += capture.OnOutputReceived;
			process.ErrorDataReceived += capture.OnErrorReceived;
			process.EnableRaisingEvents = true;
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			while (!process.HasExited) Pump(0.05);
			// The loop above keeps scheduled items and log flushing running in 0.05 second slices
			// while the child runs. After exit it pumps PumpSeconds longer (2 by default) so late
			// asynchronous output still reaches the log; a value of 0 is raised to 0.05 by Pump.
			Pump(capture.options.PumpSeconds());
		}

		#endregion //Python


		#endregion //Static

		#region Method

		/// <summary>
		/// COmponent.Dispose()에서 호출되는 Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void ReleaseResources(bool disposing)
		{
			// The flag is set before any component is disposed, so a second or reentrant call
			// returns at once.
			if (disposed) return;
			disposed = true;
			// Components returns a fresh snapshot, so the list may change during the loop; each
			// component's failure is reported and the rest are still disposed.
			if (disposing)
				foreach (IComponent component in Components)
				{
					try
					{ component.Dispose(); }
					catch (Exception ex) { ErrorReporter.Report(ex); }
				}
		}

		/// <summary>
		/// Always passes true; SuppressFinalize keeps finalization from running the cleanup a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			this.ReleaseResources(true);
			GC.SuppressFinalize(this);
		}

		#endregion //Method

		#region Class //Sub-Class

		/// <summary>
		/// Per-call settings for RunExternal; RunExternal creates one with the defaults when null
		/// is passed.
		/// </summary>
		public class RunOptions
		{
			#region Constructor

			/// <summary>
			/// Seconds to keep pumping after the process exits. Being unsigned it cannot be
			/// negative, and 0 becomes 0.05 inside Pump.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			private uint pumpSeconds = 2u;

			/// <summary>
			/// Prepended to every standard-output line written to the log.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			private string outputPrefix = Workspace.DefaultLabels().InfoLabel();

			/// <summary>
			/// Prepended to every standard-error line written to the log.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			private string errorPrefix = Workspace.DefaultLabels().ErrorLabel();

			#endregion //Constructor

			public uint PumpSeconds()
			{
				return pumpSeconds;
			}

			public void SetPumpSeconds(uint value)
			{
				pumpSeconds = value;
			}

			public string OutputPrefix()
			{
				return outputPrefix;
			}

			public void SetOutputPrefix(string value)
			{
				outputPrefix = value;
			}

			public string ErrorPrefix()
			{
				return errorPrefix;
			}

			public void SetErrorPrefix(string value)
			{
				errorPrefix = value;
			}
		}

		#endregion //Class

		private sealed class OutputCapture
		{
			public JobHost host;//this

			public RunOptions options;

			public OutputCapture() {}

			/// <summary>
			/// At end of stream e.Data is null, so a line holding only the prefix is written.
			/// </summary>
			internal void OnOutputReceived(object sender, DataReceivedEventArgs e) => host.Log().WriteLine(options.OutputPrefix() + e.Data);

			internal void OnErrorReceived(object sender, DataReceivedEventArgs e) => host.Log().WriteLine(options.ErrorPrefix() + e.Data);
		}

		/// <summary>
		/// Backing store for the IContainer members; the order of Add calls is the order of
		/// disposal.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private readonly System.Collections.Generic.List<System.ComponentModel.IComponent> components = new System.Collections.Generic.List<System.ComponentModel.IComponent>();

		/// <summary>
		/// Builds a new collection on every access, so callers get a copy that later Add or Remove
		/// calls do not change.
		/// </summary>
		public System.ComponentModel.ComponentCollection Components => new System.ComponentModel.ComponentCollection(ComponentList().ToArray());

		/// <summary>
		/// Set only around RunDueItems and FlushPending, so a handler that calls Pump from inside
		/// them hits the reentry guard.
		/// </summary>
		private bool pumping = false;

		/// <summary>
		/// One item per key; scheduling an existing key replaces its item and restarts its timer.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, ScheduledItem> scheduledItems;

		public JobHost()
		{
			scheduledItems = new System.Collections.Generic.Dictionary<string, ScheduledItem>();
			log = new Workspace(this);
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool disposed = false;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private readonly XmlSettingsStore settingsStore = new XmlSettingsStore();

		private List<IComponent> ComponentList() => components;

		public void Add(IComponent component) { Add(component, null); }

		/// <summary>
		/// The same instance added twice throws, with the component formatted into the message; the
		/// name argument plays no part in the check or the list.
		/// </summary>
		public void Add(IComponent component, string name)
		{
			if (ComponentList().Contains(component)) throw new Exception(string.Format(StringTable.mvm(), component));
			ComponentList().Add(component);
		}

		/// <summary>
		/// Removing a component that is not present does nothing.
		/// </summary>
		public void Remove(IComponent component) { ComponentList().Remove(component); }

		internal void RunSetup() => OnSetup();

		/// <summary>
		/// 일반적인 프로젝트명
		/// </summary>
		internal void WriteSummaryHeader()
		{
			// Writes a banner whose lines all start with the hint label. OnWriteSummaryHeader runs
			// last, so its lines follow the banner, and its exceptions are not caught here.
			string prefix = Workspace.DefaultLabels().HintLabel();
			string projectLabel = Workspace.DefaultLabels().FileLabel();
			Log().WriteInfo(prefix + StringTable.mvn());
			Log().WriteSeparator(prefix);
			Log().WriteLine(prefix + StringTable.mvo());
			Log().WriteLine(prefix + StringTable.mvp() + projectLabel + StringTable.GetString68() + TypeFullName() + StringTable.GetString68());
			Log().WriteLine(prefix + StringTable.mvq() + FileName() + StringTable.GetString68());
			Log().WriteLine(prefix + StringTable.mvr() + DirectoryName() + StringTable.GetString68());
			Log().WriteLine(prefix + StringTable.mvs() + StartTime().ToString(StringTable.GetString54()));
			Log().WriteSeparator(prefix);
			Log().WriteLine(StringTable.GetString67());
			OnWriteSummaryHeader();
		}

		protected virtual void OnWriteSummaryHeader() { }

		/// <summary>
		/// 실행 완료시
		/// </summary>
		internal void WriteElapsedReport() 
		{
			// Hours come from TotalHours truncated, so spans longer than a day keep counting: 1
			// day 2 h 3 m 4.9 s gives 26, 3 and 4.
			TimeSpan elapsed = Elapsed();
			int hours = (int)elapsed.TotalHours;
			elapsed = Elapsed();
			int minutes = elapsed.Minutes;
			elapsed = Elapsed();
			int seconds = elapsed.Seconds;
			string suffix = Workspace.DefaultLabels().ViewLabel();
			string prefix = Workspace.DefaultLabels().HintLabel();
			string endLabel = Workspace.DefaultLabels().InfoLabel();
			string projectLabel = Workspace.DefaultLabels().FileLabel();
			Log().WriteInfo(endLabel + StringTable.mvt());
			Log().WriteLine(StringTable.GetString67());
			Log().WriteSeparator(prefix);
			Log().WriteLine(prefix + StringTable.mvu());
			Log().WriteLine(prefix + StringTable.mvp() + projectLabel + StringTable.GetString68() + TypeFullName() + StringTable.GetString68());
			Log().WriteLine(prefix + StringTable.mvq() + FileName() + StringTable.GetString68());
			Log().WriteLine(prefix + StringTable.mvr() + DirectoryName() + StringTable.GetString68());
			Log().WriteLine(prefix + StringTable.mvs() + StartTime().ToString(StringTable.GetString54()));
			Log().WriteLine(prefix + StringTable.mvv() + EndTime().ToString(StringTable.GetString54()));
			// The format receives prefix, project label, hours, minutes, seconds and suffix as
			// arguments 0 to 5.
			Log().WriteLine(string.Format(StringTable.mvw(), prefix, projectLabel, hours, minutes, seconds, suffix));
			Log().WriteSeparator(prefix);
			Log().WriteLine(StringTable.GetString67());
			OnWriteElapsedReport();
		}

		protected virtual void OnWriteElapsedReport() { }

		/// <summary>
		/// 파일로딩 완료.
		/// </summary>
		internal void WriteFinalReport() 
		{
			#region 매 코드 수행 시작시 한번만 실행되는 함수 호출

			// The hook runs before the report, and its exceptions are reported and swallowed, so
			// the report is still written.
			try
			{ OnWriteFinalReport(); }
			catch (Exception ex) { ErrorReporter.Report(ex); }

			#endregion //매 코드 수행 시작시 한번만 실행되는 함수 호출

			TimeSpan elapsed = Elapsed();
			int hours = (int)elapsed.TotalHours;
			elapsed = Elapsed();
			int minutes = elapsed.Minutes;
			elapsed = Elapsed();
			int seconds = elapsed.Seconds;
			string suffix = Workspace.DefaultLabels().ViewLabel();
			string prefix = Workspace.DefaultLabels().HintLabel();
			string initLabel = Workspace.DefaultLabels().ToolLabel();
			string projectLabel = Workspace.DefaultLabels().FileLabel();
			Log().WriteInfo(initLabel + StringTable.mvx());
			Log().WriteLine(StringTable.GetString67());
			Log().WriteSeparator(prefix);
			Log().WriteLine(prefix + StringTable.mvy());
			Log().WriteLine(prefix + StringTable.mvp() + projectLabel + TypeFullName());
			Log().WriteLine(prefix + StringTable.mvz() + FileName());
			Log().WriteLine(prefix + StringTable.mwa() + DirectoryName());
			Log().WriteLine(prefix + StringTable.mvs() + StartTime().ToString(StringTable.GetString54()));
			Log().WriteLine(prefix + StringTable.mvv() + EndTime().ToString(StringTable.GetString54()));
			Log().WriteLine(string.Format(StringTable.mvw(), prefix, projectLabel, hours, minutes, seconds, suffix));
			Log().WriteSeparator(prefix);
			Log().WriteLine(StringTable.GetString67());
		}

		protected virtual void OnWriteFinalReport() { }

		/// <summary>
		/// 코드 수행중엥 오류 발생하면 호출 된다.
		/// </summary>
		/// <param name="exception"></param>
		internal void LogException(Exception exception) 
		{
			#region 코드 수행 중 오류 발생시 사용자에 의해 오류처리를 하기 위한 함수

			// The hook runs first and any exception it throws is swallowed, so the error report
			// below is always attempted.
			try
			{ OnLogException(exception); }
			catch (Exception ex) { ErrorReporter.Report(ex); }

			#endregion //코드 수행 중 오류 발생시 사용자에 의해 오류처리를 하기 위한 함수

			string suffix = Workspace.DefaultLabels().ViewLabel();
			string errorLabel = Workspace.DefaultLabels().ErrorLabel();
			string prefix = Workspace.DefaultLabels().HintLabel();
			string initLabel = Workspace.DefaultLabels().ToolLabel();
			string projectLabel = Workspace.DefaultLabels().FileLabel();
			Log().WriteInfo(errorLabel + StringTable.mwb());
			// Message lines carry the error label and stack lines carry the hint label, which
			// keeps the two sets apart in the log.
			foreach (string line in ExceptionFormatter.Messages(exception)) Log().WriteLine(errorLabel + line);
			foreach (string line in ExceptionFormatter.StackLines(exception)) Log().WriteLine(prefix + line);
			Log().WriteLine(StringTable.GetString67());
			// FusionLog holds the assembly binding log when one was captured; it may be null.
			if (exception is FileNotFoundException missing)
			{
				Log().WriteLine(initLabel + StringTable.mwc());
				Log().WriteLine(prefix + missing.FusionLog);
			}
			TimeSpan elapsed = Elapsed();
			int hours = (int)elapsed.TotalHours;
			elapsed = Elapsed();
			int minutes = elapsed.Minutes;
			elapsed = Elapsed();
			int seconds = elapsed.Seconds;
			Log().WriteSeparator(prefix);
			Log().WriteLine(errorLabel + StringTable.mwd());
			Log().WriteLine(prefix + StringTable.mvp() + projectLabel + TypeFullName());
			Log().WriteLine(prefix + StringTable.mvz() + FileName());
			Log().WriteLine(prefix + StringTable.mwa() + DirectoryName());
			Log().WriteLine(prefix + StringTable.mvs() + StartTime().ToString(StringTable.GetString54()));
			Log().WriteLine(prefix + StringTable.mvv() + EndTime().ToString(StringTable.GetString54()));
			Log().WriteLine(string.Format(StringTable.mvw(), prefix, projectLabel, hours, minutes, seconds, suffix));
			Log().WriteSeparator(prefix);
			Log().WriteLine(StringTable.GetString67());
		}

		protected virtual void OnLogException(Exception exception) { }

		/// <summary>
		/// 매 Tick 마다 호출된다
		/// </summary>
		internal void FlushLog() 
		{
            // Channels are reset before the hook runs, so an override sees them already cleared.
            Log().ResetChannels();
			OnFlushLog();
		}

		protected virtual void OnFlushLog() { }

		/// <summary>
		/// Called by RunDueItems once for each due item; an exception here is logged and the item
		/// is still advanced.
		/// </summary>
		protected virtual void OnItemRun(ScheduledItem item) { }

		/// <summary>
		/// Declared protected internal, so code in the same assembly can call it as well as
		/// subclasses.
		/// </summary>
		protected internal virtual void OnLogEntry(Workspace.Channel channel) { }

		/// <summary>
		/// The third parameter is the worker's stop flag, passed by reference; a handler has to
		/// poll it to end cooperatively.
		/// </summary>
		protected delegate void WorkerHandler(JobHost p0, object p1, ref bool p2);

		#region Performance Class

		#region Thread

		/// <summary>
		/// Wraps one background thread; the constructor registers the worker with its host, so
		/// disposing the host stops it.
		/// </summary>
		protected class WorkerComponent : Component
		{
			#region Constructor

			/// <summary>
			/// Null before Start and after Stop; Start refuses to run while it is set.
			/// </summary>
			private Thread thread;

			/// <summary>
			/// Stop sets this to true, and a handler polling its ref parameter sees the change.
			/// </summary>
			private bool stopRequested;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly JobHost owner;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly string name;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private WorkerHandler handler;

			private WorkerComponent() { }

			public WorkerComponent(JobHost host, string workerName = null)
			{
				// A null host throws before anything is registered; registration happens before
				// the fields are assigned.
				if (null == host) throw new ArgumentNullException(StringTable.nwk());
				host.Add(this);
				owner = host;
				// A null name falls back to a fixed default from the string table.
				name = null == workerName ? StringTable.mmf() : workerName;
			}

			#endregion //Constructor

			#region Method

			/// <summary>
			/// Lock-free add: if another thread swaps handler between the read and the
			/// CompareExchange, the returned value differs from previous and the combine is retried
			/// against the new value.
			/// </summary>
			public void AddHandler(WorkerHandler value)
			{
				WorkerHandler current = handler;
				WorkerHandler previous;
				do
				{
					previous = current;
					WorkerHandler combined = (WorkerHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange<WorkerHandler>(ref handler, combined, previous);
				}
				while (current != previous);
			}

			/// <summary>
			/// Same retry loop as AddHandler; removing the last delegate leaves handler null, and
			/// Run then only logs a line.
			/// </summary>
			public void RemoveHandler(WorkerHandler value)
			{
				WorkerHandler current = handler;
				WorkerHandler previous;
				do
				{
					previous = current;
					Delegate remaining = Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<WorkerHandler>(ref handler, (WorkerHandler)remaining, previous);
				}
				while (current != previous);
			}

			/// <summary>
			/// The thread is stopped before the base disposal runs.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				this.Stop();
				base.Dispose(disposing);
			}

			#region Related Thread Method

			/// <summary>
			/// Only one thread per instance: calling Start again without Stop throws. With a null
			/// state the parameterless Start is used, and Run receives null.
			/// </summary>
			public void Start(object state = null)
			{
				if (this.thread != null) throw new InvalidOperationException(StringTable.nwl());
				if (this.thread == Thread.CurrentThread) throw new InvalidOperationException(StringTable.nwm());
				this.thread = new Thread(this.Run);
				this.thread.Priority = ThreadPriority.Lowest;
				if (null == state) this.thread.Start();
				else this.thread.Start(state);
			}

			/// <summary>
			/// Does nothing when never started. Otherwise it asks the handler to stop, waits up to
			/// one second, then aborts and ignores any abort failure, and clears thread so Start
			/// can run again.
			/// </summary>
			public void Stop()
			{
				if (null == this.thread) return;
				try
				{
					this.stopRequested = true;
					this.thread.Join(1000);
				}
				catch (Exception ex) 
				{ 
					ErrorReporter.Report(ex);
					Owner().Log().LogException(ex);
				}
				finally
				{
					try { this.thread.Abort(); }
					catch { }
					this.thread = null;
				}
			}

			/// <summary>
			/// With no handler attached it logs the worker name and returns.
			/// </summary>
			private void Run(object state)
			{
				if (null == this.handler)
				{
					Owner().Log().WriteLine(StringTable.nwn() + WorkerName() + StringTable.nwo());
				}
				else
				{
					try//모든 제어는 err vcd tag에서
					{
						// Cleared before the call, so a flag left set by an earlier Stop does not
						// end the new run at once.
						this.stopRequested = false;
						this.handler(Owner(), state, ref this.stopRequested);
					}
					catch (ThreadAbortException ex)
					{
						ErrorReporter.Report(ex);
					}
					catch (Exception ex)
					{
						ErrorReporter.Report(ex);
						Owner().Log().LogException(ex);
					}
				}
			}

			#endregion //Thread Method

			#endregion //Method

			#region Interface

			private JobHost Owner() => owner;

			public string WorkerName() => name;

			/// <summary>
			/// False when no thread exists.
			/// </summary>
			public bool IsAlive() => this.thread?.IsAlive ?? false;

			#endregion //Interface
		}

		#endregion //Thread

		/// <summary>
		/// Timer state for Pump: NextRun equal to DateTime.MinValue means the item is not
		/// scheduled.
		/// </summary>
		protected class ScheduledItem
		{
			#region Constructor

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private double interval;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly string key;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private System.DateTime startedAt;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private System.DateTime nextRun;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int runCount;

			/// <summary>
			/// Reset leaves a new item unscheduled until Activate is called.
			/// </summary>
			internal ScheduledItem(string itemKey, double seconds)
			{
				key = itemKey;
				SetInterval(seconds);
				Reset();
			}

			#endregion //Constructor

			#region Method

			public double Interval()
			{
				return interval;
			}

			internal void SetInterval(double value)
			{
				interval = value;
			}

			public string Key()
			{
				return key;
			}

			public System.DateTime StartedAt()
			{
				return startedAt;
			}

			private void SetStartedAt(System.DateTime value)
			{
				startedAt = value;

			}

			/// <summary>
			/// For a reset item StartedAt is DateTime.MinValue, so the result is very large.
			/// </summary>
			public System.TimeSpan Age()
			{
				return System.DateTime.Now - StartedAt();
			}

			public System.DateTime NextRun()
			{
				return nextRun;
			}

			private void SetNextRun(System.DateTime value)
			{
				nextRun = value;
			}

			public int RunCount()
			{
				return runCount;
			}

			private void SetRunCount(int value)
			{
				runCount = value;
			}

			public bool IsScheduled()
			{
				return NextRun() != System.DateTime.MinValue;
			}

			/// <summary>
			/// timer start
			/// </summary>
			internal void Activate()
			{
				// For example, with an interval of 5 and activation at 12:00:00, NextRun becomes
				// 12:00:05.
				SetStartedAt(System.DateTime.Now);
				SetNextRun(StartedAt().AddSeconds(Interval()));
			}

			/// <summary>
			/// timer stop
			/// </summary>
			internal void Reset()
			{
				SetStartedAt(System.DateTime.MinValue);
				SetNextRun(System.DateTime.MinValue);
				SetRunCount(0);
			}

			/// <summary>
			/// Adds the interval to the previous NextRun, not to now. After a 12 second stall at
			/// interval 5, NextRun stays in the past and the item fires on consecutive passes until
			/// it catches up.
			/// </summary>
			internal void Advance()
			{
				if (!IsScheduled()) return;
				SetNextRun(NextRun().AddSeconds(Interval()));
				int count = RunCount();
				SetRunCount(count + 1);
			}

			#endregion //Method
		}

		#endregion //Performance Class

		#region External Object Property //본 프로그램에 속해 있지는 않지만 속성 값으로서 연결되 있는 객체

		/// <summary>
		/// to Project File Location
		/// </summary>
		public string FilePath() => filePath;

		/// <summary>
		/// to Project File Location
		/// </summary>
		/// <param name="path"></param>
		internal void SetFilePath(string path) => filePath = path;

		/// <summary>
		/// to Project Dir
		/// </summary>
		public string DirectoryName() => Path.GetDirectoryName(FilePath());

		/// <summary>
		/// to Project Filename
		/// </summary>
		public string FileName() => Path.GetFileName(FilePath());

		/// <summary>
		/// to Project File LastWriteTime
		/// </summary>
		public string LastWriteStamp() => DateFormatter.Format(new FileInfo(FilePath()).LastWriteTime);

		/// <summary>
		/// ~s47.Project.Loader.Assembler_0000000000000000000000001
		/// </summary>
		public string TypeFullName() => GetType().FullName;

		/// <summary>
		/// to Type Name
		/// </summary>
		public string TypeName() => GetType().Name;

		/// <summary>
		/// to Source Code Start Time.
		/// </summary>
		public System.DateTime StartTime() => startTime;

		/// <summary>
		/// to Source Code Start Time.
		/// </summary>
		internal void SetStartTime(System.DateTime value) => startTime = value;

		/// <summary>
		/// to Source Code End Time
		/// </summary>
		public System.DateTime EndTime() => endTime;

		/// <summary>
		/// to Source Code End Time
		/// </summary>
		/// <param name="value"></param>
		internal void SetEndTime(System.DateTime value) => endTime = value;

		/// <summary>
		/// 총 실행 시간 반환
		/// </summary>
		/// <returns>수행시간. 수행시작일자가 널이면 0을 반환.</returns>
		public System.TimeSpan Elapsed()
		{
			// For example, a start of 10:00 and an end of 10:30 give 30 minutes; if the end is
			// unset or earlier than the start, the current time is used instead.
			if (System.DateTime.MinValue == StartTime())
				return new System.TimeSpan(0);
			else
				return (EndTime() > StartTime() ? EndTime() : System.DateTime.Now) - StartTime();
		}

		/// <summary>
		/// for performance debugging
		/// </summary>
		internal ScriptRunner ControlFlags()
		{
			return controlFlags;
		}

		/// <summary>
		/// for performance debugging
		/// </summary>
		internal void SetControlFlags(ScriptRunner flags)
		{
			controlFlags = flags;
		}

		public Workspace Log() => log;

		/// <summary>
		/// err vcd tag, status vcd tag
		/// </summary>
		internal void Begin(ScriptRunner flags, string path)
		{
			// The path must be set before Load, because Load reads from OutputPath, which is built
			// from it.
			SetControlFlags(flags);
			SetFilePath(path);
			Load();
		}

		#endregion //External Object Property

		#region FSM // delay timer 함수

		/// <summary>
		/// Durations under 0.05 seconds are raised to 0.05. A nested call logs a message and
		/// returns at once without waiting.
		/// </summary>
		public void Pump(double seconds = 0.05)
		{
			if (0.05 > seconds) seconds = 0.05;
			if (this.pumping)
			{
				string message = StringTable.mwe();
				ErrorReporter.Log(message);
				return;
			}
			DateTime now = DateTime.Now;
			// Runs at least one pass and exits on the first check after endAt; each pass sleeps 10
			// ms, so 0.05 seconds is about five passes plus their work.
			for (DateTime endAt = now.AddSeconds(seconds); true; )
			{
				if (this.ControlFlags().IsAbortRequested())
				{
					// The flag is cleared before the current thread is aborted, so the request is
					// consumed once.
					this.ControlFlags().RequestAbort(false);
					Thread.CurrentThread.Abort();
				}
				if (this.ControlFlags().IsStopRequested())
				{
					// Clearing first means each stop request shows the dialog only once.
					this.ControlFlags().RequestStop(false);//only use once
					this.Log().ShowAbortDialog();
				}
				this.pumping = true;
				this.RunDueItems();//timer만 호출
				this.Log().FlushPending();//VCD 처리
				this.pumping = false;
				Thread.Sleep(10);
				if (DateTime.Now > endAt) break;//end time
			}
		}

		public void Schedule(string key, double seconds)
		{
			// The interval is checked before the key: intervals under 0.1 seconds, a null key and
			// an empty key each throw.
			if (0.1 > seconds)
			{
				string message = StringTable.mwf();
				throw new ArgumentOutOfRangeException(StringTable.mwg(), seconds, message);
			}
			if (null == key)
			{
				string message = StringTable.mwh();
				throw new ArgumentNullException(StringTable.GetString130(), message);
			}
			if (0 == key.Length)
			{
				string message = StringTable.mwi();
				throw new ArgumentException(message,StringTable.GetString130());
			}
			ScheduledItem item = new ScheduledItem(key, seconds);
			item.Activate();
			scheduledItems[key] = item;
		}

		/// <summary>
		/// A key that is not present, or maps to null, is ignored.
		/// </summary>
		public void Unschedule(string key)
		{
			if (!scheduledItems.ContainsKey(key)) return;
			object item = scheduledItems[key];
			if (null == item) return;
			scheduledItems.Remove(key);
		}

		internal void RunDueItems()
		{
			DateTime now = DateTime.Now;
			// Due items are collected first and run afterwards, so OnItemRun can call Schedule or
			// Unschedule without changing the dictionary during enumeration. An item unscheduled
			// earlier in the same pass still runs.
			List<ScheduledItem> dueItems = new List<ScheduledItem>();
			foreach (ScheduledItem item in scheduledItems.Values)
			{
				if (now < item.NextRun()) continue;//timeup
				dueItems.Add(item);
			}
			foreach (ScheduledItem item in dueItems)
			{
				try { OnItemRun(item); }
				catch (Exception ex) { Log().LogException(ex); }
				// Advance runs even when the handler threw, so a failing item does not fire again
				// on every pass.
				item.Advance();
			}
		}

		#endregion //FSM
	}
}
