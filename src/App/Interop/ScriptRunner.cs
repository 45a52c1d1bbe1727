using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using App.Editor;
using App.Strings;
using Configuration;
using Microsoft.CSharp;

namespace App.Interop
{
    /// <summary>A message between a running script and its page: a command, its argument and the page's answer.</summary>
    public class StatusEventArgs : EventArgs
    {
        public string Command;
        public object Argument;
        public object Result;

        public StatusEventArgs(string command, object argument)
        {
            Command = command;
            Argument = argument;
        }
    }

    /// <summary>
    /// Compiles a C# script with the program's own assemblies as references, makes its JobHost subclass, and runs
    /// it (OnSetup) on a thread of its own. The script talks to its page through Post (queued) and Call (waits for
    /// the answer), which raise the status event on the page's thread; its JobHost asks the runner in Pump whether a
    /// stop (IsStopRequested) or an abort (IsAbortRequested) was requested.
    /// </summary>
    public class ScriptRunner
    {
        private readonly List<EventHandler<StatusEventArgs>> statusHandlers = new List<EventHandler<StatusEventArgs>>();
        private readonly List<EventHandler> finishedHandlers = new List<EventHandler>();
        private Thread thread;
        private JobHost job;
        private volatile bool abortRequested;
        private volatile bool stopRequested;

        public ScriptRunner(PageControl page) => Page = page;

        public PageControl Page { get; }

        public void AddStatusHandler(EventHandler<StatusEventArgs> handler) => statusHandlers.Add(handler);

        public void AddFinishedHandler(EventHandler handler) => finishedHandlers.Add(handler);

        public bool IsRunning() => thread != null && thread.IsAlive;

        public JobHost CurrentJob() => job;

        /// <summary>Whether an abort was requested (the job ends at its next Pump).</summary>
        public bool IsAbortRequested() => abortRequested;

        public void RequestAbort(bool value) => abortRequested = value;

        /// <summary>Whether a stop was requested (the job asks the user at its next Pump).</summary>
        public bool IsStopRequested() => stopRequested;

        public void RequestStop(bool value) => stopRequested = value;

        /// <summary>Requests an abort; with force, ends the job's thread if it doesn't end by itself within a second.</summary>
        public void Abort(bool force)
        {
            abortRequested = true;
            if (force && thread != null && !thread.Join(1000))
                thread.Abort();
        }

        /// <summary>The script's source files: the script itself.</summary>
        public List<string> CollectSources(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException(path);
            return new List<string> { path };
        }

        public CompilerResults Compile(List<string> files, bool inMemory, bool debug)
        {
            job = null;
            var options = new CompilerParameters
            {
                GenerateExecutable = false,
                GenerateInMemory = inMemory,
                IncludeDebugInformation = debug,
                OutputAssembly = inMemory ? null : Path.Combine(AppHost.TempFolder, Path.GetFileNameWithoutExtension(files[0]) + "-" + DateTime.Now.Ticks + ".dll"),
            };
            options.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Core.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll", "System.Xml.Linq.dll" });
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.Location.Length != 0 && Path.GetDirectoryName(a.Location) == AppHost.ExecutableDirectory()))
                options.ReferencedAssemblies.Add(assembly.Location);
            options.ReferencedAssemblies.Add(typeof(ScriptRunner).Assembly.Location);
            Directory.CreateDirectory(AppHost.TempFolder);
            using (var provider = new CSharpCodeProvider())
                return provider.CompileAssemblyFromFile(options, files.ToArray());
        }

        /// <summary>Makes the script's JobHost and binds it to this runner and its file.</summary>
        public JobHost CreateJob(string path, Assembly assembly)
        {
            var type = assembly.GetTypes().FirstOrDefault(t => typeof(JobHost).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new InvalidOperationException(path + " has no class derived from JobHost.");
            var created = (JobHost)Activator.CreateInstance(type);
            created.Begin(this, path);
            return created;
        }

        /// <summary>Runs the job on a thread of its own and tells the page how it ended.</summary>
        public void Start(JobHost job)
        {
            if (IsRunning()) throw new InvalidOperationException("A script is running already.");
            this.job = job;
            abortRequested = stopRequested = false;
            thread = new Thread(() => Run(job)) { IsBackground = true, Name = "script" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void Run(JobHost job)
        {
            string outcome = StringTable.CommandFinished();
            try
            {
                job.SetStartTime(DateTime.Now);
                Post(StringTable.CommandInfo(), null);
                job.WriteSummaryHeader();
                job.RunSetup();
                job.SetEndTime(DateTime.Now);
                job.WriteElapsedReport();
            }
            catch (ThreadAbortException)
            {
                outcome = StringTable.CommandAborted();
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                outcome = StringTable.CommandFailed();
                job.SetEndTime(DateTime.Now);
                job.LogException(ex);
            }
            finally
            {
                job.SetEndTime(DateTime.Now);
                try { job.WriteFinalReport(); job.FlushLog(); }
                catch (Exception ex) { ErrorReporter.Report(ex); }
                Post(outcome, null);
                Page.BeginInvoke(new Action(() => finishedHandlers.ForEach(h => h(this, EventArgs.Empty))));
            }
        }

        /// <summary>Queues a line for the page's status box.</summary>
        public void Post(string text) => Post(StringTable.CommandStatus(), text);

        /// <summary>Queues a command to the page.</summary>
        public void Post(string command, object argument)
        {
            Page.BeginInvoke(new Action(() => Raise(new StatusEventArgs(command, argument))));
        }

        /// <summary>Sends a command to the page and returns its answer.</summary>
        public object Call(string command, object argument)
        {
            var args = new StatusEventArgs(command, argument);
            Page.Invoke(new Action(() => Raise(args)));
            return args.Result;
        }

        private void Raise(StatusEventArgs args)
        {
            foreach (var handler in statusHandlers)
                handler(this, args);
        }
    }
}
