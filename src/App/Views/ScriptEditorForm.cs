using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Allocation;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using Configuration;
using Instruments;

namespace App.Views
{
	public class ScriptEditorForm : PageControl
	{
		#region Constructor

		public ScriptEditorForm()
		{
			InitializeComponent();

			scriptRunner = new ScriptRunner(this);
			Runner.AddFinishedHandler(Runner_Finished);
			Runner.AddStatusHandler(Runner_Status);

			txtFileName.Text = string.Empty;
			txtFileDir.Text = string.Empty;

			txtEvents.Clear();
			txtStatus.Clear();

			ClearMeasurements();
			ResetValues();
			ResetResultButtons(StringTable.DefaultMinusOne());
			ResetProgress();

			lblStartTime.Text = StringTable.GetString67();
			lblElapsed.Text = StringTable.GetString67();

			timerLabel.Tick += timerLabel_Tick;
			timerLabel.Start();

			btnCommand.Select();

			lstMeasurements.Items.Clear();
		}

		#endregion

		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool closeWhenFinished = false;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string currentGroupName = StringTable.GetString129();
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly MergingRowCollection measurementRows = new MergingRowCollection();
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly BoundedStringSet recentFiles = new BoundedStringSet(20);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ScriptRunner scriptRunner;
		private IContainer componentContainer = null;

		private static Image cmdStop = ImageResources.GetBitmap13();
		private static Image cmdStart = ImageResources.GetBitmap14();

		#endregion

		#region Collections & List

		private IList<ExtendedButton> lnkIdList
		{
			get
			{
				return new[]
				{
					btnResult01, btnResult02, btnResult03, btnResult04, btnResult05, btnResult06, btnResult07, btnResult08, btnResult09, btnResult10,
					btnResult11, btnResult12, btnResult13, btnResult14, btnResult15, btnResult16, btnResult17, btnResult18, btnResult19, btnResult20
				};
			}
		}

		private Label[] NameLabels
		{
			get { return new[] {lblName1, lblName2, lblName3, lblName4, lblName5, lblName6, lblName7, lblName8}; }
		}
		private Label[] ValueLabels
		{
			get { return new[] {lblValue1, lblValue2, lblValue3, lblValue4, lblValue5, lblValue6, lblValue7, lblValue8}; }
		}

		private void OpenLink(object sender, LinkClickedEventArgs e)
		{
			try
			{
				if ( Directory.Exists(e.LinkText) )
					ShellLauncher.OpenDirectory(e.LinkText);
				else if ( File.Exists(e.LinkText) )
					ShellLauncher.OpenFileOrThrow(e.LinkText);
				else
					ShellLauncher.StartProcessOrThrow(e.LinkText);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void ResultButtonClicked(object sender)
		{
			try
			{
				int idx = lnkIdList.IndexOf((ExtendedButton) sender);
				if ( -1 == idx ) return;
				Runner.CurrentJob().Log().QueuePending(idx);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void ShowGroupMenu()
		{
			try
			{
				StringCollection groupNames = Rows.GetDistinctNames();
				ContextMenuStrip menu = new ContextMenuStrip() {RenderMode = ToolStripRenderMode.System, ShowImageMargin = false, Font = Fonts.DefaultFonts.GetMenuFont()};
				ToolStripMenuItem item;
				foreach ( string groupName in groupNames )
				{
					item = new ToolStripMenuItem();
					item.Text = StringTable.GroupMenuPrefix() + groupName + StringTable.GetString83();
					item.Tag = groupName;
					item.Click += GroupMenuItem_Click;
					menu.Items.Add(item);
				}
				Point location = PointToClient(MousePosition);
				menu.Show(this, location);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void SelectPreviousGroup()
		{
			try
			{
				StringCollection groupNames = Rows.GetDistinctNames();
				if ( groupNames.Count == 0 ) return;
				int idx = groupNames.IndexOf(GroupName);
				idx--;
				int last = groupNames.Count - 1;
				if ( 0 > idx ) idx = last;
				if ( last < idx ) idx = 0;
				GroupName = groupNames[idx];
				lstMeasurements.Items.Clear();
				PopulateMeasurements();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void SelectNextGroup()
		{
			try
			{
				StringCollection groupNames = Rows.GetDistinctNames();
				if ( groupNames.Count == 0 ) return;
				int idx = groupNames.IndexOf(GroupName);
				idx++;
				int last = groupNames.Count - 1;
				if ( 0 > idx ) idx = last;
				if ( last < idx ) idx = 0;
				GroupName = groupNames[idx];
				lstMeasurements.Items.Clear();
				PopulateMeasurements();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void ResetResultButtons(string setValue = "-1")
		{
			try
			{
				IList<ExtendedButton> lnkLblIdList = lnkIdList;
				if ( StringTable.DefaultMinusOne() == setValue )
				{
					foreach ( ExtendedButton lnkLbl in lnkLblIdList )
					{
						lnkLbl.Text = string.Empty;
						lnkLbl.Visible = false;
					}
				}
				else
				{
					int lnkLblIdx = int.Parse(setValue);
					lnkLblIdList[lnkLblIdx].Text = string.Empty;
					lnkLblIdList[lnkLblIdx].Visible = false;
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void SetResultButton(string setValue)
		{
			try
			{
				string[] setArgs = setValue.Split(';');
				int setIdx = int.Parse(setArgs[0]);
				string setText = setArgs[1];

				IList<ExtendedButton> lnkLblIdList = lnkIdList;
				if ( string.IsNullOrWhiteSpace(setText) )
				{
					lnkLblIdList[setIdx].Text = string.Empty;
					lnkLblIdList[setIdx].Visible = false;
				}
				else
				{
					lnkLblIdList[setIdx].Text = setText;
					lnkLblIdList[setIdx].Visible = true;
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void ResetValues()
		{
			try
			{
				foreach ( Label cdeLbl in NameLabels )
				{
					cdeLbl.Text = StringTable.GetString67();
				}
				foreach ( Label lblCde in ValueLabels )
				{
					lblCde.Text = StringTable.GetString67();
				}

				int dynPnlRow = tlyMain.GetRow(grpValues);
				tlyMain.RowStyles[dynPnlRow].SizeType = SizeType.Absolute;
				tlyMain.RowStyles[dynPnlRow].Height = 0;
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void ShowValues(MeasurementGroup group)
		{
			try
			{
				int dynPnlRow = tlyMain.GetRow(grpValues);
				tlyMain.RowStyles[dynPnlRow].SizeType = SizeType.AutoSize;

				Label[] nameLabels = NameLabels;
				Label[] valueLabels = ValueLabels;

				for ( int i = 0; i < group.Count; i++ )
				{
					if ( !( i < nameLabels.Length ) ) return;
					if ( !( i < valueLabels.Length ) ) return;

					Setting setting = group[i];

					nameLabels[i].Text = setting.Name() + StringTable.UnitOpen() + setting.Unit() + StringTable.GetString66();
					valueLabels[i].Text = setting.PlainValue();
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void LoadStartOptions()
		{
			try
			{
				Collection<object> scriptPaths = ConfigStore.Default().Entry(StringTable.ScriptPathKey()).Values();
				Collection<object> options = ConfigStore.Default().Entry(StringTable.OptionsKey()).Values();
				if ( scriptPaths.Count != 0 )
				{
					sLnkResult = (string) scriptPaths[0];
					CloseWhenFinished = options.Contains(StringTable.CloseOption());
					CompileAndRun(sLnkResult);
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		#endregion

		#region Property Getters Setters

		private string sLnkResult
		{
			get => Path.Combine(txtFileDir.Text, txtFileName.Text);
			set
			{
				try
				{
					txtFileName.Text = Path.GetFileName(value);
					txtFileDir.Text = Path.GetDirectoryName(value);
				}
				catch ( Exception ex )
				{
					txtFileName.Text = string.Empty;
					txtFileDir.Text = string.Empty;
					ErrorReporter.Report(ex);
				}
			}
		}

		private bool fSrcsExists
		{
			get
			{
				if ( PathValidator.IsValid(sLnkResult) )
				{
					return File.Exists(sLnkResult);
				}
				return false;
			}
		}
		private string sSrcFilePath
		{
			get
			{
				if ( PathValidator.IsValid(sLnkResult) )
				{
					return Path.GetDirectoryName(sLnkResult);
				}
				return string.Empty;
			}
		}
		private string sSrcFileName
		{
			get
			{
				if ( PathValidator.IsValid(sLnkResult) )
				{
					return Path.GetFileName(sLnkResult);
				}
				return string.Empty;
			}
		}
		private bool fSrcsPathExists
		{
			get => Directory.Exists(sSrcFilePath);
		}

		private bool CloseWhenFinished
		{
			get => closeWhenFinished;
			set => closeWhenFinished = value;
		}
		private string GroupName
		{
			get => currentGroupName;
			set => currentGroupName = value;
		}

		private Image imgCmdImage_Stop
		{
			get => cmdStop;
		}
		private Image imgCmdImage_Start
		{
			get => cmdStart;
		}

		private MergingRowCollection Rows
		{
			get => measurementRows;
		}
		private BoundedStringSet RecentFiles
		{
			get => recentFiles;
		}
		private ScriptRunner Runner
		{
			get => scriptRunner;
		}

		#endregion

		#region Control

		public static int GetIconSize()
		{
			return 16;
		}

		protected internal override void OnItemsUpdated(Collection<ToolbarItem> items)
		{
			base.OnItemsUpdated(items);

			ToolbarItem openScriptFolder = new ToolbarItem();
			items.Add(openScriptFolder);
			openScriptFolder.SetText(StringTable.OpenScriptFolderText());
			openScriptFolder.SetClickHandler(OpenScriptFolder_Click);

			ToolbarItem openTempFolder = new ToolbarItem();
			items.Add(openTempFolder);
			openTempFolder.SetText(StringTable.OpenTempFolderText());
			openTempFolder.SetClickHandler((sender, e) => ShellLauncher.OpenDirectoryOrThrow(AppHost.TempFolder));
		}

		protected override void OnRefresh()
		{
			try
			{
				base.OnRefresh();

				bool blbRunning = Runner.IsRunning();
				bool blbSrcExists = fSrcsExists;

				btnAccessRunPath.Enabled = blbSrcExists;
				txtFileName.ForeColor = blbSrcExists ? PaletteDefaults.Text() : PaletteDefaults.InactiveCaption();
				txtFileDir.ForeColor = fSrcsPathExists ? PaletteDefaults.MenuHighlight() : PaletteDefaults.InactiveCaption();

				grpScript.Enabled = !blbRunning;
				btnCommand.Enabled = blbRunning | blbSrcExists;
				btnStop.Enabled = blbRunning;

				btnCommand.Image = blbRunning ? imgCmdImage_Stop : imgCmdImage_Start;
				lblElapsed.ForeColorScheme = blbRunning ? ItemKind.Highlight : ItemKind.Normal;

				prgBusy.Style = blbRunning ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
				prgBusy.Value = 0;

				if ( Runner.CurrentJob() != null )
				{
					lblStartTime.Text = Runner.CurrentJob().StartTime().ToString(StringTable.StartTimeFormat());
					TimeSpan rinSpan = Runner.CurrentJob().Elapsed();
					int intH = (int) rinSpan.TotalHours;
					int intM = rinSpan.Minutes;
					int intS = rinSpan.Seconds;
					lblElapsed.Text = string.Format(StringTable.ElapsedFormat(), intH, intM, intS);
				}
				tlyMeasurements.Visible = Rows.Count() != 0;

				string groupText = string.IsNullOrEmpty(GroupName) ? StringTable.GetString67() : GroupName;
				lnkGroup.Text = groupText + StringTable.GroupSuffix();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void dump_Run()
		{
			try
			{
				try
				{
					if ( Runner.IsRunning() )
					{
						Runner.RequestStop(true);
					}
					else
					{
						Cursor = Cursors.AppStarting;

						ClearStatus();
						ClearLog();
						ClearMeasurements();

						RecentFiles.InsertLimited(0, sLnkResult);
						CompileAndRun(sLnkResult);

						SaveSettings();
					}
				}
				catch ( Exception ex )
				{
					ErrorReporter.Report(ex);
				}
			}
			finally
			{
				btnCommand.Select();
				Cursor = Cursors.Default;
			}
		}
		private void dump_Stop()
		{
			try
			{
				try
				{
					if ( Runner.IsRunning() )
					{
						ShowWarning(StringTable.StoppingText());
						Runner.Abort(true);

						Application.DoEvents();
						Thread.Sleep(1000);
					}
				}
				catch ( Exception ex )
				{
					ErrorReporter.Report(ex);
				}
			}
			finally
			{
				btnCommand.Select();
			}
		}

		protected override void SyncSettings(XmlSettingsStore scSession, bool siSave, string ssPath)
		{
			base.SyncSettings(scSession, siSave, ssPath);

			string strFlname = sLnkResult;
			scSession.TransferString(siSave, ssPath, StringTable.ScriptPathSetting(), ref strFlname);
			sLnkResult = strFlname;

			scSession.TransferStringList(siSave, ssPath, StringTable.RecentFilesSetting(), RecentFiles);
			RecentFiles.InsertLimited(0, sLnkResult);

			bool autWordWrap = txtEvents.WordWrap;
			scSession.TransferBool(siSave, ssPath, StringTable.WordWrapSetting(), ref autWordWrap);
			txtEvents.WordWrap = autWordWrap;

			int intSplitter = splitMain.SplitterDistance;
			scSession.TransferInt(siSave, ssPath, StringTable.SplitterSetting(), ref intSplitter);
			splitMain.SplitterDistance = intSplitter;
		}

		private void ClearMeasurements()
		{
			try
			{
				Rows.Clear2();
				lstMeasurements.ClearItems();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void AddMeasurements(MeasurementGroup[] groups)
		{
			try
			{
				foreach ( MeasurementGroup group in groups )
				{
					Rows.Add2(group);
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void PopulateMeasurements()
		{
			try
			{
				RowCollection groupRows = Rows.FilterByCode(GroupName);
				foreach ( MeasurementGroup group in groupRows )
					lstMeasurements.Populate(group);
				lstMeasurements.FitColumns();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void UpdateFileBackColor()
		{
			try
			{
				txtFileName.BackColor = txtFileName.Parent.BackColor;
				txtFileDir.BackColor = txtFileName.Parent.BackColor;
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void lblFilePaths_Validating()
		{
			try
			{
				string fileDir = txtFileName.Text;
				fileDir = SizeFormatter.Strip(fileDir, StringTable.GetString68());
				fileDir = fileDir.TrimEnd(new char[]{ '\\', '/' });

				if ( Path.IsPathRooted(fileDir) )
					sLnkResult = fileDir;
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void txtFileName_KeyPress(KeyPressEventArgs e)
		{
			try
			{
				if ( e.KeyChar == Convert.ToChar(Keys.Return) )
				{
					e.Handled = true;
					btnCommand.Select();
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void txtFileName_onDragEnter(DragEventArgs e)
		{
			try
			{
				e.Effect = DragDropEffects.None;

				if ( Runner.IsRunning() ) return;

				if ( e.Data.GetDataPresent(DataFormats.FileDrop, false) )
				{
					e.Effect = DragDropEffects.All;
				}
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void txtFileName_onDragDrop(DragEventArgs e)
		{
			try
			{
				e.Effect = DragDropEffects.None;
				if ( Runner.IsRunning() ) return;

				object data = e.Data.GetData(DataFormats.FileDrop, true);
				if ( data == null ) return;

				string[] sarData = (string[]) data;
				if ( !( 1 == sarData.Length ) ) return;

				string linkFlName = sarData[0];
				linkFlName = SizeFormatter.Strip(linkFlName, StringTable.GetString68());

				if ( !linkFlName.EndsWith(StringTable.ScriptExtension()) ) return;
				if ( !File.Exists(linkFlName) ) return;

				sLnkResult = linkFlName;

				RecentFiles.InsertLimited(0, sLnkResult);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void btnAccessPaths_onClick()
		{
			try
			{
				ShellLauncher.OpenFile(sLnkResult);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void btnAccessFile_onClick()
		{
			try
			{
				RecentFilesForm sfdGoto = new RecentFilesForm();
				sfdGoto.Files(RecentFiles);
				DialogResult dlgResult = sfdGoto.ShowDialog();
				switch ( dlgResult )
				{
					case DialogResult.OK:
						sLnkResult = sfdGoto.SelectedFile();
						return;
					case DialogResult.Cancel:
						return;
					case DialogResult.Retry:
						break;
					default:
						return;
				}

				string currThemePath = AppHost.ExecutableDirectory();
				string currCompPath = sLnkResult;
				try
				{
					string themesPath = Path.GetDirectoryName(currCompPath);
					if ( Directory.Exists(themesPath) ) currThemePath = themesPath;
				}
				catch{ }

				OpenFileDialog dlgOpenFile = new OpenFileDialog();

				dlgOpenFile.AddExtension = false;
				dlgOpenFile.Filter = StringTable.ScriptFilter();
				dlgOpenFile.SupportMultiDottedExtensions = true;

				dlgOpenFile.Title = StringTable.OpenScriptTitle();
				dlgOpenFile.FileName = currCompPath;
				dlgOpenFile.InitialDirectory = currThemePath;

				DialogResult dlgDiaResult = dlgOpenFile.ShowDialog(AppHost.MainControl());
				if ( !( DialogResult.OK == dlgDiaResult ) ) return;

				sLnkResult = dlgOpenFile.FileName;

				RecentFiles.InsertLimited(0, sLnkResult);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		public void ClearStatus()
		{
			try
			{
				txtStatus.Clear();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		public void AppendStatus(string svString)
		{
			try
			{
				txtStatus.AppendLog(svString, true);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void ResetProgress()
		{
			try
			{
				prgProgress.Value = 0;
				prgProgress.Minimum = 0;
				prgProgress.Maximum = 100;
				prgProgress.Visible = false;
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		private void SetProgress(int[] progress)
		{
			try
			{
				if ( -1 == progress[0] )
				{
					prgProgress.Style = ProgressBarStyle.Marquee;
				}
				else
				{
					prgProgress.Style = ProgressBarStyle.Blocks;
					if ( !( -1 == progress[1] ) ) prgProgress.Minimum = progress[1];
					if ( !( -1 == progress[2] ) ) prgProgress.Maximum = progress[2];
					prgProgress.Value = progress[0];
				}
				prgProgress.Visible = true;
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		public void ClearLog()
		{
			try
			{
				txtEvents.ClearLog();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}
		public void AppendLog(string svString)
		{
			try
			{
				txtEvents.AppendLog(svString, false);
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		private void CompileAndRun(string svScriptPath)
		{
			try
			{
				string vocFmt = Environment.NewLine;
				string errorLabel = Workspace.DefaultLabels().ErrorLabel();
				string infoLabel = Workspace.DefaultLabels().InfoLabel();
				string fileLabel = Workspace.DefaultLabels().FileLabel();

				txtEvents.Clear();
				txtStatus.Clear();

				ClearMeasurements();
				ResetValues();
				ResetResultButtons(StringTable.DefaultMinusOne());
				ResetProgress();
				lblStartTime.Text = lblElapsed.Text = StringTable.GetString67();

				AppendStatus(infoLabel + StringTable.CompilingText());
				Application.DoEvents();

				List<string> sourceFiles = Runner.CollectSources(svScriptPath);
				CompilerResults objCompiled = Runner.Compile(sourceFiles, false, true);

				JobHost job;
				if ( 0 == objCompiled.Errors.Count )
				{
					job = Runner.CreateJob(svScriptPath, objCompiled.CompiledAssembly);
					Runner.Start(job);
					return;
				}

				AppendStatus(errorLabel + StringTable.CompileFailedText());
				ShowError(StringTable.CompileFailedText());
				AppendLog(Workspace.Separator + vocFmt);

				string strFlName = StringTable.FilePrefix() + fileLabel + Path.GetFileName(svScriptPath);
				AppendLog(strFlName + vocFmt);

				foreach ( CompilerError errOccure in objCompiled.Errors )
				{
					AppendLog(Environment.NewLine);

					AppendLog(errorLabel + errOccure.ErrorText + vocFmt);
					AppendLog(StringTable.LocationPrefix() + errOccure.FileName + StringTable.GetString83() + vocFmt);
					AppendLog(string.Format(StringTable.LineColumnFormat(), errOccure.Line, errOccure.Column) + vocFmt);
				}

				AppendLog(vocFmt);
				AppendLog(Workspace.Separator + vocFmt);
			}
			catch ( Exception ss )
			{
				ErrorReporter.Report(ss);

				string vMsgFm = Environment.NewLine;
				string hinHint = Workspace.DefaultLabels().ErrorLabel();
				AppendLog(vMsgFm);
				AppendLog(hinHint + StringTable.ExceptionText() + vMsgFm);

				foreach ( string sHtq in ExceptionFormatter.Messages(ss) )
					AppendLog(sHtq + vMsgFm);

				foreach ( string sPk in ExceptionFormatter.StackLines(ss) )
					AppendLog(sPk + vMsgFm);
			}
		}

		private void ResultWindowOpened()
		{
			try
			{
				ResetResultButtons(StringTable.DefaultMinusOne());
				if ( CloseWhenFinished )
					OwnerForm.Close();
			}
			catch ( Exception ex )
			{
				ErrorReporter.Report(ex);
			}
		}

		#endregion

		#region Foundation

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			grpRun.Height = grpScript.Height;
		}
		protected override void OnVisibilityChanged(bool selected)
		{
			base.OnVisibilityChanged(selected);
			btnCommand.Select();
			LoadStartOptions();
		}
		protected override bool CanCloseCore()
		{
			if ( !Runner.IsRunning() ) return true;

			ConfirmDialog2 dlgHint = new ConfirmDialog2(true);
			dlgHint.Message = StringTable.RunningMessage();
			dlgHint.Details = StringTable.CloseRunningDetails();
			dlgHint.Title = StringTable.CloseRunningTitle();
			dlgHint.SetHintBackColor(Color.Maroon);

			DialogResult dlgResult = dlgHint.ShowDialog();
			if ( DialogResult.Abort == dlgResult )
			{
				dump_Stop();
				return true;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && componentContainer != null )
			{
				componentContainer.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event Handler(s)

		private void Runner_Finished(object sender, EventArgs e)
		{
			ResultWindowOpened();
		}
		private void btnCommand_Click(object sender, EventArgs e)
		{
			dump_Run();
		}
		private void btnStop_Click(object sender, EventArgs e)
		{
			dump_Stop();
		}
		private void lnkWordWrap_Click(object sender, EventArgs e)
		{
			txtEvents.WordWrap = !txtEvents.WordWrap;
		}
		private void lnkClearLog_Click(object sender, EventArgs e)
		{
			txtEvents.Clear();
		}
		private void lnkGroup_Click(object sender, EventArgs e)
		{
			ShowGroupMenu();
		}
		private void lnkPreviousGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SelectPreviousGroup();
		}
		private void lnkNextGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SelectNextGroup();
		}
		private void txtFileName_EnabledChanged(object sender, EventArgs e)
		{
			UpdateFileBackColor();
		}
		private void txtFileName_Leave(object sender, EventArgs e)
		{
			lblFilePaths_Validating();
		}
		private void txtFileName_KeyPress(object sender, KeyPressEventArgs e)
		{
			txtFileName_KeyPress(e);
		}
		private void Script_DragEnter(object sender, DragEventArgs e)
		{
			txtFileName_onDragEnter(e);
		}
		private void Script_DragDrop(object sender, DragEventArgs e)
		{
			txtFileName_onDragDrop(e);
		}
		private void btnAccessRunPath_Click(object sender, EventArgs e)
		{
			btnAccessPaths_onClick();
		}
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			btnAccessFile_onClick();
		}
		private void ResultButton_Click(object sender, EventArgs e)
		{
			ResultButtonClicked(sender);
		}
		private void txtEvents_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			OpenLink(sender, e);
		}

		private void Runner_Status(object sender, StatusEventArgs args)
		{
			OnRunnerStatus(args.Command, args.Argument, ref args.Result);
		}
		private void OnRunnerStatus(string command, object argument, ref object result)
		{
			try
			{
				if ( command == StringTable.CommandInfo() )
				{
					ShowInfo(StringTable.RunningMessage());
				}
				else if ( command == StringTable.CommandFinished() )
				{
					ShowInfo(StringTable.FinishedMessage());
					OwnerForm.RequestAttention();
				}
				else if ( command == StringTable.CommandAborted() )
				{
					ShowInfo(StringTable.AbortedMessage());
					OwnerForm.RequestAttention();
				}
				else if ( command == StringTable.CommandFailed() )
				{
					ShowError(StringTable.FailedMessage());
					OwnerForm.RequestAttention();
				}
				else if ( command == StringTable.CommandClearLog() )
				{
					ClearLog();
				}
				else if ( command == StringTable.CommandLog() )
				{
					AppendLog((string) argument);
				}
				else if ( command == StringTable.CommandLogText() )
				{
					result = txtEvents.Text;
				}
				else if ( command == StringTable.CommandLogRtf() )
				{
					result = txtEvents.Rtf;
				}
				else if ( command == StringTable.GetLastPathCommand() )
				{
					result = sSrcFilePath;
				}
				else if ( command == StringTable.GetLastNameCommand() )
				{
					result = sSrcFileName;
				}
				else if ( command == StringTable.CommandStatus() )
				{
					AppendStatus((string) argument);
				}
				else if ( command == StringTable.CommandClearStatus() )
				{
					ClearStatus();
				}
				else if ( command == StringTable.CommandResetProgress() )
				{
					ResetProgress();
				}
				else if ( command == StringTable.CommandProgress() )
				{
					SetProgress((int[]) argument);
				}
				else if ( command == StringTable.CommandStatusPrefixed() )
				{
					string statusText = StringTable.StatusPrefix() + (string) argument;
					AppendStatus(statusText);
				}
				else if ( command == StringTable.CommandLogPrefixed() )
				{
					string logText = StringTable.LogPrefix() + (string) argument;
					AppendLog(logText + Environment.NewLine);
				}
				else if ( command == StringTable.CommandAddMeasurements() )
				{
					AddMeasurements((MeasurementGroup[]) argument);
					PopulateMeasurements();
				}
				else if ( command == StringTable.CommandClearMeasurements() )
				{
					ClearMeasurements();
				}
				else if ( command == StringTable.CommandResetValues() )
				{
					ResetValues();
				}
				else if ( command == StringTable.CommandShowValues() )
				{
					ShowValues((MeasurementGroup) argument);
					PopulateMeasurements();
				}
				else if ( command == StringTable.CommandResetButton() )
				{
					ResetResultButtons((string) argument);
				}
				else if ( command == StringTable.CommandSetButton() )
				{
					SetResultButton((string) argument);
				}
				else
				{
					throw new Exception(StringTable.UnknownCommandPrefix() + command + StringTable.GetString83());
				}
			}
			catch ( Exception ss )
			{
				ErrorReporter.Report(ss);
			}
		}

		private void GroupMenuItem_Click(object sender, EventArgs e)
		{
			GroupName = (string) ((ToolStripMenuItem) sender).Tag;
			lstMeasurements.Items.Clear();
			PopulateMeasurements();
		}
		private void OpenScriptFolder_Click(object sender, EventArgs e)
		{
			ShellLauncher.OpenDirectoryOrThrow(sSrcFilePath);
		}
		private void timerLabel_Tick(object sender, EventArgs e)
		{
			RefreshLayout();
		}

		#endregion

		#region Designer

		private System.Windows.Forms.Timer timerLabel;
		private TableLayoutPanel tlyMain;
		private TitledGroupBox grpLog;
		private TableLayoutPanel tlyLog;
		private LogTextBox txtEvents;
		private StyledLinkLabel lnkClearLog;
		private StyledLinkLabel lnkWordWrap;
		private TitledGroupBox grpScript;
		private TableLayoutPanel tlyScript;
		private Button btnAccessRunPath;
		private Button btnBrowse;
		private TextBox txtFileDir;
		private TextBox txtFileName;
		private TitledGroupBox grpStatus;
		private LogTextBox txtStatus;
		private TitledGroupBox grpMeasurements;
		private TableLayoutPanel tlyMeasurements;
		private GroupedListView lstMeasurements;
		private StyledLinkLabel lnkGroup;
		private StyledLabel2 lblGroup;
		private TitledGroupBox grpRun;
		private TableLayoutPanel tlyRun;
		private Button btnStop;
		private StyledLabel2 lblStartCaption;
		private StyledLabel2 lblStartTime;
		private StyledLabel2 lblElapsedCaption;
		private StyledLabel2 lblElapsed;
		private Button btnCommand;
		private TitledGroupBox grpValues;
		private TableLayoutPanel tlyValues;
		private Label lblValue4;
		private Label lblValue3;
		private Label lblValue2;
		private Label lblValue1;
		private Label lblName1;
		private Label lblName2;
		private Label lblName3;
		private Label lblName4;
		private Label lblValue5;
		private Label lblValue6;
		private Label lblValue7;
		private Label lblValue8;
		private Label lblName5;
		private Label lblName6;
		private Label lblName7;
		private Label lblName8;
		private SplitContainer splitMain;
		private TableLayoutPanel tlyRight;
		private StyledLinkLabel lnkPreviousGroup;
		private StyledLinkLabel lnkNextGroup;
		private StyledProgressBar prgProgress;
		private FlowLayoutPanel flpLogLinks;
		private FlowLayoutPanel flpResults1;
		private ExtendedButton btnResult01;
		private ExtendedButton btnResult02;
		private ExtendedButton btnResult03;
		private ExtendedButton btnResult04;
		private ExtendedButton btnResult05;
		private ExtendedButton btnResult06;
		private ExtendedButton btnResult07;
		private ExtendedButton btnResult08;
		private ProgressBar prgBusy;
		private ExtendedButton btnResult09;
		private ExtendedButton btnResult10;
		private ExtendedButton btnResult11;
		private ExtendedButton btnResult12;
		private ExtendedButton btnResult13;
		private ExtendedButton btnResult14;
		private ExtendedButton btnResult15;
		private ExtendedButton btnResult16;
		private FlowLayoutPanel flpResults2;
		private ExtendedButton btnResult17;
		private ExtendedButton btnResult18;
		private ExtendedButton btnResult19;
		private ExtendedButton btnResult20;

		private void InitializeComponent()
		{
			componentContainer = new Container();
			timerLabel = new System.Windows.Forms.Timer(componentContainer);
			tlyMain = new TableLayoutPanel();
			flpResults1 = new FlowLayoutPanel();
			btnResult01 = new ExtendedButton();
			btnResult02 = new ExtendedButton();
			btnResult03 = new ExtendedButton();
			btnResult04 = new ExtendedButton();
			btnResult05 = new ExtendedButton();
			btnResult06 = new ExtendedButton();
			btnResult07 = new ExtendedButton();
			btnResult08 = new ExtendedButton();
			btnResult09 = new ExtendedButton();
			btnResult10 = new ExtendedButton();
			grpLog = new TitledGroupBox();
			tlyLog = new TableLayoutPanel();
			txtEvents = new LogTextBox();
			flpLogLinks = new FlowLayoutPanel();
			lnkClearLog = new StyledLinkLabel();
			lnkWordWrap = new StyledLinkLabel();
			grpScript = new TitledGroupBox();
			tlyScript = new TableLayoutPanel();
			btnAccessRunPath = new Button();
			btnBrowse = new Button();
			txtFileDir = new TextBox();
			txtFileName = new TextBox();
			grpStatus = new TitledGroupBox();
			prgProgress = new StyledProgressBar();
			txtStatus = new LogTextBox();
			grpValues = new TitledGroupBox();
			tlyValues = new TableLayoutPanel();
			lblValue4 = new Label();
			lblValue3 = new Label();
			lblValue2 = new Label();
			lblValue1 = new Label();
			lblName1 = new Label();
			lblName2 = new Label();
			lblName3 = new Label();
			lblName4 = new Label();
			lblValue5 = new Label();
			lblValue6 = new Label();
			lblValue7 = new Label();
			lblValue8 = new Label();
			lblName5 = new Label();
			lblName6 = new Label();
			lblName7 = new Label();
			lblName8 = new Label();
			flpResults2 = new FlowLayoutPanel();
			btnResult11 = new ExtendedButton();
			btnResult12 = new ExtendedButton();
			btnResult13 = new ExtendedButton();
			btnResult14 = new ExtendedButton();
			btnResult15 = new ExtendedButton();
			btnResult16 = new ExtendedButton();
			btnResult17 = new ExtendedButton();
			btnResult18 = new ExtendedButton();
			btnResult19 = new ExtendedButton();
			btnResult20 = new ExtendedButton();
			grpMeasurements = new TitledGroupBox();
			tlyMeasurements = new TableLayoutPanel();
			lstMeasurements = new GroupedListView();
			lnkGroup = new StyledLinkLabel();
			lblGroup = new StyledLabel2();
			lnkPreviousGroup = new StyledLinkLabel();
			lnkNextGroup = new StyledLinkLabel();
			grpRun = new TitledGroupBox();
			tlyRun = new TableLayoutPanel();
			btnStop = new Button();
			lblStartCaption = new StyledLabel2();
			lblStartTime = new StyledLabel2();
			lblElapsedCaption = new StyledLabel2();
			lblElapsed = new StyledLabel2();
			btnCommand = new Button();
			prgBusy = new ProgressBar();
			splitMain = new SplitContainer();
			tlyRight = new TableLayoutPanel();
			tlyMain.SuspendLayout();
			flpResults1.SuspendLayout();
			grpLog.SuspendLayout();
			tlyLog.SuspendLayout();
			flpLogLinks.SuspendLayout();
			grpScript.SuspendLayout();
			tlyScript.SuspendLayout();
			grpStatus.SuspendLayout();
			grpValues.SuspendLayout();
			tlyValues.SuspendLayout();
			flpResults2.SuspendLayout();
			grpMeasurements.SuspendLayout();
			tlyMeasurements.SuspendLayout();
			grpRun.SuspendLayout();
			tlyRun.SuspendLayout();
			((ISupportInitialize) splitMain).BeginInit();
			splitMain.Panel1.SuspendLayout();
			splitMain.Panel2.SuspendLayout();
			splitMain.SuspendLayout();
			tlyRight.SuspendLayout();
			SuspendLayout();
			// 
			// timerLabel
			// 
			timerLabel.Interval = 1000;
			// 
			// tlyMain
			// 
			tlyMain.ColumnCount = 1;
			tlyMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlyMain.Controls.Add(flpResults1, 0, 3);
			tlyMain.Controls.Add(grpLog, 0, 5);
			tlyMain.Controls.Add(grpScript, 0, 0);
			tlyMain.Controls.Add(grpStatus, 0, 1);
			tlyMain.Controls.Add(grpValues, 0, 2);
			tlyMain.Controls.Add(flpResults2, 0, 4);
			tlyMain.Dock = DockStyle.Fill;
			tlyMain.Location = new Point(0, 0);
			tlyMain.Name = StringTable.TlyMainName();
			tlyMain.RowCount = 6;
			tlyMain.RowStyles.Add(new RowStyle());
			tlyMain.RowStyles.Add(new RowStyle());
			tlyMain.RowStyles.Add(new RowStyle());
			tlyMain.RowStyles.Add(new RowStyle());
			tlyMain.RowStyles.Add(new RowStyle());
			tlyMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlyMain.Size = new Size(704, 584);
			tlyMain.TabIndex = 2;
			// 
			// flpResults1
			// 
			flpResults1.AutoSize = true;
			flpResults1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			flpResults1.Controls.Add(btnResult01);
			flpResults1.Controls.Add(btnResult02);
			flpResults1.Controls.Add(btnResult03);
			flpResults1.Controls.Add(btnResult04);
			flpResults1.Controls.Add(btnResult05);
			flpResults1.Controls.Add(btnResult06);
			flpResults1.Controls.Add(btnResult07);
			flpResults1.Controls.Add(btnResult08);
			flpResults1.Controls.Add(btnResult09);
			flpResults1.Controls.Add(btnResult10);
			flpResults1.Dock = DockStyle.Top;
			flpResults1.Location = new Point(3, 238);
			flpResults1.Margin = new Padding(3, 3, 3, 0);
			flpResults1.Name = StringTable.FlpResults1Name();
			flpResults1.Size = new Size(698, 72);
			flpResults1.TabIndex = 5;
			// 
			// btnResult01
			// 
			btnResult01.AutoSize = true;
			btnResult01.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult01.Location = new Point(3, 3);
			btnResult01.Name = StringTable.BtnResult01Name();
			btnResult01.Size = new Size(75, 30);
			btnResult01.TabIndex = 0;
			btnResult01.Text = StringTable.BtnResult01Text();
			btnResult01.Click += ResultButton_Click;
			// 
			// btnResult02
			// 
			btnResult02.AutoSize = true;
			btnResult02.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult02.Location = new Point(84, 3);
			btnResult02.Name = StringTable.BtnResult02Name();
			btnResult02.Size = new Size(75, 30);
			btnResult02.TabIndex = 1;
			btnResult02.Text = StringTable.BtnResult02Text();
			btnResult02.Click += ResultButton_Click;
			// 
			// btnResult03
			// 
			btnResult03.AutoSize = true;
			btnResult03.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult03.Location = new Point(165, 3);
			btnResult03.Name = StringTable.BtnResult03Name();
			btnResult03.Size = new Size(75, 30);
			btnResult03.TabIndex = 2;
			btnResult03.Text = StringTable.BtnResult03Text();
			btnResult03.Click += ResultButton_Click;
			// 
			// btnResult04
			// 
			btnResult04.AutoSize = true;
			btnResult04.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult04.Location = new Point(246, 3);
			btnResult04.Name = StringTable.BtnResult04Name();
			btnResult04.Size = new Size(75, 30);
			btnResult04.TabIndex = 3;
			btnResult04.Text = StringTable.BtnResult04Text();
			btnResult04.Click += ResultButton_Click;
			// 
			// btnResult05
			// 
			btnResult05.AutoSize = true;
			btnResult05.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult05.Location = new Point(327, 3);
			btnResult05.Name = StringTable.BtnResult05Name();
			btnResult05.Size = new Size(75, 30);
			btnResult05.TabIndex = 4;
			btnResult05.Text = StringTable.BtnResult05Text();
			btnResult05.Click += ResultButton_Click;
			// 
			// btnResult06
			// 
			btnResult06.AutoSize = true;
			btnResult06.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult06.Location = new Point(408, 3);
			btnResult06.Name = StringTable.BtnResult06Name();
			btnResult06.Size = new Size(75, 30);
			btnResult06.TabIndex = 5;
			btnResult06.Text = StringTable.BtnResult06Text();
			btnResult06.Click += ResultButton_Click;
			// 
			// btnResult07
			// 
			btnResult07.AutoSize = true;
			btnResult07.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult07.Location = new Point(489, 3);
			btnResult07.Name = StringTable.BtnResult07Name();
			btnResult07.Size = new Size(75, 30);
			btnResult07.TabIndex = 6;
			btnResult07.Text = StringTable.BtnResult07Text();
			btnResult07.Click += ResultButton_Click;
			// 
			// btnResult08
			// 
			btnResult08.AutoSize = true;
			btnResult08.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult08.Location = new Point(570, 3);
			btnResult08.Name = StringTable.BtnResult08Name();
			btnResult08.Size = new Size(75, 30);
			btnResult08.TabIndex = 7;
			btnResult08.Text = StringTable.BtnResult08Text();
			btnResult08.Click += ResultButton_Click;
			// 
			// btnResult09
			// 
			btnResult09.AutoSize = true;
			btnResult09.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult09.Location = new Point(3, 39);
			btnResult09.Name = StringTable.BtnResult09Name();
			btnResult09.Size = new Size(75, 30);
			btnResult09.TabIndex = 8;
			btnResult09.Text = StringTable.BtnResult09Text();
			btnResult09.Click += ResultButton_Click;
			// 
			// btnResult10
			// 
			btnResult10.AutoSize = true;
			btnResult10.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult10.Location = new Point(84, 39);
			btnResult10.Name = StringTable.BtnResult10Name();
			btnResult10.Size = new Size(75, 30);
			btnResult10.TabIndex = 9;
			btnResult10.Text = StringTable.BtnResult10Text();
			btnResult10.Click += ResultButton_Click;
			// 
			// grpLog
			// 
			grpLog.AutoSize = true;
			grpLog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			grpLog.Controls.Add(tlyLog);
			grpLog.Dock = DockStyle.Fill;
			grpLog.Location = new Point(3, 388);
			grpLog.Name = StringTable.GrpLogName();
			grpLog.Size = new Size(698, 193);
			grpLog.TabIndex = 1;
			grpLog.TabStop = false;
			grpLog.Title = StringTable.GrpLogTitle();
			// 
			// tlyLog
			// 
			tlyLog.AutoSize = true;
			tlyLog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlyLog.ColumnCount = 1;
			tlyLog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tlyLog.Controls.Add(txtEvents, 0, 1);
			tlyLog.Controls.Add(flpLogLinks, 0, 0);
			tlyLog.Dock = DockStyle.Fill;
			tlyLog.Location = new Point(8, 26);
			tlyLog.Name = StringTable.TlyLogName();
			tlyLog.RowCount = 2;
			tlyLog.RowStyles.Add(new RowStyle());
			tlyLog.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlyLog.Size = new Size(682, 159);
			tlyLog.TabIndex = 1;
			// 
			// txtEvents
			// 
			txtEvents.BackColor = Color.WhiteSmoke;
			txtEvents.BorderStyle = BorderStyle.None;
			txtEvents.Dock = DockStyle.Fill;
			txtEvents.Font = new Font(StringTable.GetString295(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			txtEvents.Location = new Point(3, 28);
			txtEvents.Margin = new Padding(3, 3, 3, 8);
			txtEvents.SetLineLimit(10000);
			txtEvents.Name = StringTable.TxtEventsName();
			txtEvents.ReadOnly = true;
			txtEvents.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
			txtEvents.Size = new Size(676, 123);
			txtEvents.TabIndex = 0;
			txtEvents.TabStop = false;
			txtEvents.Text = StringTable.GetString67();
			txtEvents.WordWrap = false;
			txtEvents.LinkClicked += txtEvents_LinkClicked;
			// 
			// flpLogLinks
			// 
			flpLogLinks.AutoSize = true;
			flpLogLinks.Controls.Add(lnkClearLog);
			flpLogLinks.Controls.Add(lnkWordWrap);
			flpLogLinks.Dock = DockStyle.Top;
			flpLogLinks.FlowDirection = FlowDirection.RightToLeft;
			flpLogLinks.Location = new Point(3, 3);
			flpLogLinks.Name = StringTable.FlpLogLinksName();
			flpLogLinks.Size = new Size(676, 19);
			flpLogLinks.TabIndex = 8;
			// 
			// lnkClearLog
			// 
			lnkClearLog.AutoSize = true;
			lnkClearLog.Location = new Point(588, 1);
			lnkClearLog.Name = StringTable.LnkClearLogName();
			lnkClearLog.Size = new Size(85, 17);
			lnkClearLog.TabIndex = 6;
			lnkClearLog.TabStop = true;
			lnkClearLog.Text = StringTable.LnkClearLogText();
			lnkClearLog.Click += lnkClearLog_Click;
			// 
			// lnkWordWrap
			// 
			lnkWordWrap.AutoSize = true;
			lnkWordWrap.Location = new Point(471, 1);
			lnkWordWrap.Name = StringTable.LnkWordWrapName();
			lnkWordWrap.Size = new Size(111, 17);
			lnkWordWrap.TabIndex = 6;
			lnkWordWrap.TabStop = true;
			lnkWordWrap.Text = StringTable.LnkWordWrapText();
			lnkWordWrap.Click += lnkWordWrap_Click;
			// 
			// grpScript
			// 
			grpScript.AutoSize = true;
			grpScript.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			grpScript.Controls.Add(tlyScript);
			grpScript.Dock = DockStyle.Top;
			grpScript.Location = new Point(3, 3);
			grpScript.Name = StringTable.GrpScriptName();
			grpScript.Size = new Size(698, 90);
			grpScript.TabIndex = 0;
			grpScript.TabStop = false;
			grpScript.Title = StringTable.GrpScriptTitle();
			grpScript.DragDrop += Script_DragDrop;
			grpScript.DragEnter += Script_DragEnter;
			// 
			// tlyScript
			// 
			tlyScript.AllowDrop = true;
			tlyScript.AutoSize = true;
			tlyScript.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlyScript.ColumnCount = 3;
			tlyScript.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlyScript.ColumnStyles.Add(new ColumnStyle());
			tlyScript.ColumnStyles.Add(new ColumnStyle());
			tlyScript.Controls.Add(btnAccessRunPath, 1, 0);
			tlyScript.Controls.Add(btnBrowse, 2, 0);
			tlyScript.Controls.Add(txtFileDir, 0, 1);
			tlyScript.Controls.Add(txtFileName, 0, 0);
			tlyScript.Dock = DockStyle.Top;
			tlyScript.Location = new Point(8, 26);
			tlyScript.Margin = new Padding(0);
			tlyScript.Name = StringTable.TlyScriptName();
			tlyScript.RowCount = 2;
			tlyScript.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlyScript.RowStyles.Add(new RowStyle());
			tlyScript.Size = new Size(682, 56);
			tlyScript.TabIndex = 2;
			tlyScript.DragDrop += Script_DragDrop;
			tlyScript.DragEnter += Script_DragEnter;
			// 
			// btnAccessRunPath
			// 
			btnAccessRunPath.AllowDrop = true;
			btnAccessRunPath.ForeColor = Color.Black;
			btnAccessRunPath.Image = ImageResources.GetBitmap09();
			btnAccessRunPath.Location = new Point(553, 3);
			btnAccessRunPath.Name = StringTable.BtnAccessRunPathName();
			tlyScript.SetRowSpan(btnAccessRunPath, 2);
			btnAccessRunPath.Size = new Size(60, 44);
			btnAccessRunPath.TabIndex = 0;
			btnAccessRunPath.UseVisualStyleBackColor = true;
			btnAccessRunPath.Click += btnAccessRunPath_Click;
			btnAccessRunPath.DragDrop += Script_DragDrop;
			btnAccessRunPath.DragEnter += Script_DragEnter;
			// 
			// btnBrowse
			// 
			btnBrowse.AllowDrop = true;
			btnBrowse.ForeColor = Color.Black;
			btnBrowse.Image = ImageResources.GetBitmap10();
			btnBrowse.Location = new Point(619, 3);
			btnBrowse.Name = StringTable.BtnBrowseName();
			tlyScript.SetRowSpan(btnBrowse, 2);
			btnBrowse.Size = new Size(60, 44);
			btnBrowse.TabIndex = 1;
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += btnBrowse_Click;
			btnBrowse.DragDrop += Script_DragDrop;
			btnBrowse.DragEnter += Script_DragEnter;
			// 
			// txtFileDir
			// 
			txtFileDir.AllowDrop = true;
			txtFileDir.BackColor = Color.WhiteSmoke;
			txtFileDir.BorderStyle = BorderStyle.None;
			txtFileDir.Dock = DockStyle.Top;
			txtFileDir.Font = new Font(StringTable.GetString294(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			txtFileDir.ForeColor = Color.Gray;
			txtFileDir.Location = new Point(6, 32);
			txtFileDir.Margin = new Padding(6, 3, 6, 6);
			txtFileDir.Name = StringTable.TxtFileDirName();
			txtFileDir.ShortcutsEnabled = false;
			txtFileDir.Size = new Size(538, 18);
			txtFileDir.TabIndex = 3;
			txtFileDir.Text = StringTable.TxtFileDirText();
			txtFileDir.DragDrop += Script_DragDrop;
			txtFileDir.DragEnter += Script_DragEnter;
			// 
			// txtFileName
			// 
			txtFileName.BackColor = Color.WhiteSmoke;
			txtFileName.BorderStyle = BorderStyle.None;
			txtFileName.Dock = DockStyle.Top;
			txtFileName.Font = new Font(StringTable.GetString294(), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			txtFileName.Location = new Point(6, 6);
			txtFileName.Margin = new Padding(6, 6, 6, 3);
			txtFileName.Name = StringTable.TxtFileNameName();
			txtFileName.Size = new Size(538, 20);
			txtFileName.TabIndex = 4;
			txtFileName.Text = StringTable.TxtFileNameText();
			txtFileName.EnabledChanged += txtFileName_EnabledChanged;
			txtFileName.DragDrop += Script_DragDrop;
			txtFileName.DragEnter += Script_DragEnter;
			txtFileName.KeyPress += txtFileName_KeyPress;
			txtFileName.Leave += txtFileName_Leave;
			// 
			// grpStatus
			// 
			grpStatus.AutoSize = true;
			grpStatus.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			grpStatus.Controls.Add(prgProgress);
			grpStatus.Controls.Add(txtStatus);
			grpStatus.Dock = DockStyle.Top;
			grpStatus.Location = new Point(3, 99);
			grpStatus.Name = StringTable.GrpStatusName();
			grpStatus.Padding = new Padding(12, 0, 8, 8);
			grpStatus.Size = new Size(698, 58);
			grpStatus.TabIndex = 0;
			grpStatus.TabStop = false;
			grpStatus.Title = StringTable.GetString825();
			// 
			// prgProgress
			// 
			prgProgress.Dock = DockStyle.Top;
			prgProgress.Location = new Point(12, 42);
			prgProgress.MarqueeAnimationSpeed = 10;
			prgProgress.Name = StringTable.PrgProgressName();
			prgProgress.Size = new Size(678, 8);
			prgProgress.Step = 1;
			prgProgress.TabIndex = 0;
			prgProgress.Value = 30;
			// 
			// txtStatus
			// 
			txtStatus.BackColor = Color.WhiteSmoke;
			txtStatus.BorderStyle = BorderStyle.None;
			txtStatus.Dock = DockStyle.Top;
			txtStatus.Font = new Font(StringTable.GetString294(), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			txtStatus.Location = new Point(12, 18);
			txtStatus.Margin = new Padding(3, 3, 3, 16);
			txtStatus.SetLineLimit(1);
			txtStatus.Multiline = false;
			txtStatus.Name = StringTable.TxtStatusName();
			txtStatus.ReadOnly = true;
			txtStatus.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
			txtStatus.Size = new Size(678, 24);
			txtStatus.TabIndex = 0;
			txtStatus.TabStop = false;
			txtStatus.Text = StringTable.TxtStatusText();
			// 
			// grpValues
			// 
			grpValues.AutoSize = true;
			grpValues.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			grpValues.Controls.Add(tlyValues);
			grpValues.Dock = DockStyle.Top;
			grpValues.Location = new Point(3, 168);
			grpValues.Margin = new Padding(3, 8, 3, 3);
			grpValues.Name = StringTable.GrpValuesName();
			grpValues.Padding = new Padding(12, 0, 8, 8);
			grpValues.Size = new Size(698, 64);
			grpValues.TabIndex = 4;
			grpValues.TabStop = false;
			grpValues.Title = StringTable.GrpValuesTitle();
			// 
			// tlyValues
			// 
			tlyValues.AutoSize = true;
			tlyValues.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlyValues.ColumnCount = 9;
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle());
			tlyValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlyValues.Controls.Add(lblValue4, 3, 1);
			tlyValues.Controls.Add(lblValue3, 2, 1);
			tlyValues.Controls.Add(lblValue2, 1, 1);
			tlyValues.Controls.Add(lblValue1, 0, 1);
			tlyValues.Controls.Add(lblName1, 0, 0);
			tlyValues.Controls.Add(lblName2, 1, 0);
			tlyValues.Controls.Add(lblName3, 2, 0);
			tlyValues.Controls.Add(lblName4, 3, 0);
			tlyValues.Controls.Add(lblValue5, 4, 1);
			tlyValues.Controls.Add(lblValue6, 5, 1);
			tlyValues.Controls.Add(lblValue7, 6, 1);
			tlyValues.Controls.Add(lblValue8, 7, 1);
			tlyValues.Controls.Add(lblName5, 4, 0);
			tlyValues.Controls.Add(lblName6, 5, 0);
			tlyValues.Controls.Add(lblName7, 6, 0);
			tlyValues.Controls.Add(lblName8, 7, 0);
			tlyValues.Dock = DockStyle.Top;
			tlyValues.Location = new Point(12, 18);
			tlyValues.Name = StringTable.TlyValuesName();
			tlyValues.RowCount = 2;
			tlyValues.RowStyles.Add(new RowStyle());
			tlyValues.RowStyles.Add(new RowStyle());
			tlyValues.Size = new Size(678, 38);
			tlyValues.TabIndex = 0;
			// 
			// lblValue4
			// 
			lblValue4.AutoSize = true;
			lblValue4.Dock = DockStyle.Top;
			lblValue4.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue4.ForeColor = Color.Black;
			lblValue4.Location = new Point(188, 17);
			lblValue4.Margin = new Padding(2, 0, 12, 0);
			lblValue4.Name = StringTable.LblValue4Name();
			lblValue4.Size = new Size(48, 21);
			lblValue4.TabIndex = 4;
			lblValue4.Text = StringTable.GetString244();
			lblValue4.TextAlign = ContentAlignment.TopRight;
			// 
			// lblValue3
			// 
			lblValue3.AutoSize = true;
			lblValue3.Dock = DockStyle.Top;
			lblValue3.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue3.ForeColor = Color.Black;
			lblValue3.Location = new Point(126, 17);
			lblValue3.Margin = new Padding(2, 0, 12, 0);
			lblValue3.Name = StringTable.LblValue3Name();
			lblValue3.Size = new Size(48, 21);
			lblValue3.TabIndex = 3;
			lblValue3.Text = StringTable.GetString244();
			lblValue3.TextAlign = ContentAlignment.TopRight;
			// 
			// lblValue2
			// 
			lblValue2.AutoSize = true;
			lblValue2.Dock = DockStyle.Top;
			lblValue2.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue2.ForeColor = Color.Black;
			lblValue2.Location = new Point(64, 17);
			lblValue2.Margin = new Padding(2, 0, 12, 0);
			lblValue2.Name = StringTable.LblValue2Name();
			lblValue2.Size = new Size(48, 21);
			lblValue2.TabIndex = 2;
			lblValue2.Text = StringTable.GetString244();
			lblValue2.TextAlign = ContentAlignment.TopRight;
			// 
			// lblValue1
			// 
			lblValue1.AutoSize = true;
			lblValue1.Dock = DockStyle.Top;
			lblValue1.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue1.ForeColor = Color.Black;
			lblValue1.Location = new Point(2, 17);
			lblValue1.Margin = new Padding(2, 0, 12, 0);
			lblValue1.Name = StringTable.LblValue1Name();
			lblValue1.Size = new Size(48, 21);
			lblValue1.TabIndex = 1;
			lblValue1.Text = StringTable.GetString244();
			lblValue1.TextAlign = ContentAlignment.TopRight;
			// 
			// lblName1
			// 
			lblName1.AutoSize = true;
			lblName1.ForeColor = Color.Gray;
			lblName1.Location = new Point(2, 0);
			lblName1.Margin = new Padding(2, 0, 12, 0);
			lblName1.MinimumSize = new Size(0, 16);
			lblName1.Name = StringTable.LblName1Name();
			lblName1.Size = new Size(40, 17);
			lblName1.TabIndex = 0;
			lblName1.Text = StringTable.GetString130();
			// 
			// lblName2
			// 
			lblName2.AutoSize = true;
			lblName2.ForeColor = Color.Gray;
			lblName2.Location = new Point(64, 0);
			lblName2.Margin = new Padding(2, 0, 12, 0);
			lblName2.MinimumSize = new Size(0, 16);
			lblName2.Name = StringTable.LblName2Name();
			lblName2.Size = new Size(40, 17);
			lblName2.TabIndex = 0;
			lblName2.Text = StringTable.GetString130();
			// 
			// lblName3
			// 
			lblName3.AutoSize = true;
			lblName3.ForeColor = Color.Gray;
			lblName3.Location = new Point(126, 0);
			lblName3.Margin = new Padding(2, 0, 12, 0);
			lblName3.MinimumSize = new Size(0, 16);
			lblName3.Name = StringTable.LblName3Name();
			lblName3.Size = new Size(40, 17);
			lblName3.TabIndex = 0;
			lblName3.Text = StringTable.GetString130();
			// 
			// lblName4
			// 
			lblName4.AutoSize = true;
			lblName4.ForeColor = Color.Gray;
			lblName4.Location = new Point(188, 0);
			lblName4.Margin = new Padding(2, 0, 12, 0);
			lblName4.MinimumSize = new Size(0, 16);
			lblName4.Name = StringTable.LblName4Name();
			lblName4.Size = new Size(40, 17);
			lblName4.TabIndex = 0;
			lblName4.Text = StringTable.GetString130();
			// 
			// lblValue5
			// 
			lblValue5.AutoSize = true;
			lblValue5.Dock = DockStyle.Top;
			lblValue5.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue5.ForeColor = Color.Black;
			lblValue5.Location = new Point(250, 17);
			lblValue5.Margin = new Padding(2, 0, 12, 0);
			lblValue5.Name = StringTable.LblValue5Name();
			lblValue5.Size = new Size(48, 21);
			lblValue5.TabIndex = 0;
			lblValue5.Text = StringTable.GetString244();
			lblValue5.TextAlign = ContentAlignment.TopRight;
			// 
			// lblValue6
			// 
			lblValue6.AutoSize = true;
			lblValue6.Dock = DockStyle.Top;
			lblValue6.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue6.ForeColor = Color.Black;
			lblValue6.Location = new Point(312, 17);
			lblValue6.Margin = new Padding(2, 0, 12, 0);
			lblValue6.Name = StringTable.LblValue6Name();
			lblValue6.Size = new Size(48, 21);
			lblValue6.TabIndex = 0;
			lblValue6.Text = StringTable.GetString244();
			lblValue6.TextAlign = ContentAlignment.TopRight;
			// 
			// lblValue7
			// 
			lblValue7.AutoSize = true;
			lblValue7.Dock = DockStyle.Top;
			lblValue7.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue7.ForeColor = Color.Black;
			lblValue7.Location = new Point(374, 17);
			lblValue7.Margin = new Padding(2, 0, 12, 0);
			lblValue7.Name = StringTable.LblValue7Name();
			lblValue7.Size = new Size(48, 21);
			lblValue7.TabIndex = 0;
			lblValue7.Text = StringTable.GetString244();
			lblValue7.TextAlign = ContentAlignment.TopRight;
			// 
			// lblValue8
			// 
			lblValue8.AutoSize = true;
			lblValue8.Dock = DockStyle.Top;
			lblValue8.Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblValue8.ForeColor = Color.Black;
			lblValue8.Location = new Point(436, 17);
			lblValue8.Margin = new Padding(2, 0, 12, 0);
			lblValue8.Name = StringTable.LblValue8Name();
			lblValue8.Size = new Size(48, 21);
			lblValue8.TabIndex = 0;
			lblValue8.Text = StringTable.GetString244();
			lblValue8.TextAlign = ContentAlignment.TopRight;
			// 
			// lblName5
			// 
			lblName5.AutoSize = true;
			lblName5.ForeColor = Color.Gray;
			lblName5.Location = new Point(250, 0);
			lblName5.Margin = new Padding(2, 0, 12, 0);
			lblName5.MinimumSize = new Size(0, 16);
			lblName5.Name = StringTable.LblName5Name();
			lblName5.Size = new Size(40, 17);
			lblName5.TabIndex = 5;
			lblName5.Text = StringTable.GetString130();
			// 
			// lblName6
			// 
			lblName6.AutoSize = true;
			lblName6.ForeColor = Color.Gray;
			lblName6.Location = new Point(312, 0);
			lblName6.Margin = new Padding(2, 0, 12, 0);
			lblName6.MinimumSize = new Size(0, 16);
			lblName6.Name = StringTable.LblName6Name();
			lblName6.Size = new Size(40, 17);
			lblName6.TabIndex = 5;
			lblName6.Text = StringTable.GetString130();
			// 
			// lblName7
			// 
			lblName7.AutoSize = true;
			lblName7.ForeColor = Color.Gray;
			lblName7.Location = new Point(374, 0);
			lblName7.Margin = new Padding(2, 0, 12, 0);
			lblName7.MinimumSize = new Size(0, 16);
			lblName7.Name = StringTable.LblName7Name();
			lblName7.Size = new Size(40, 17);
			lblName7.TabIndex = 5;
			lblName7.Text = StringTable.GetString130();
			// 
			// lblName8
			// 
			lblName8.AutoSize = true;
			lblName8.ForeColor = Color.Gray;
			lblName8.Location = new Point(436, 0);
			lblName8.Margin = new Padding(2, 0, 12, 0);
			lblName8.MinimumSize = new Size(0, 16);
			lblName8.Name = StringTable.LblName8Name();
			lblName8.Size = new Size(40, 17);
			lblName8.TabIndex = 5;
			lblName8.Text = StringTable.GetString130();
			// 
			// flpResults2
			// 
			flpResults2.AutoSize = true;
			flpResults2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			flpResults2.Controls.Add(btnResult11);
			flpResults2.Controls.Add(btnResult12);
			flpResults2.Controls.Add(btnResult13);
			flpResults2.Controls.Add(btnResult14);
			flpResults2.Controls.Add(btnResult15);
			flpResults2.Controls.Add(btnResult16);
			flpResults2.Controls.Add(btnResult17);
			flpResults2.Controls.Add(btnResult18);
			flpResults2.Controls.Add(btnResult19);
			flpResults2.Controls.Add(btnResult20);
			flpResults2.Dock = DockStyle.Top;
			flpResults2.Location = new Point(3, 310);
			flpResults2.Margin = new Padding(3, 0, 3, 3);
			flpResults2.Name = StringTable.FlpResults2Name();
			flpResults2.Size = new Size(698, 72);
			flpResults2.TabIndex = 6;
			// 
			// btnResult11
			// 
			btnResult11.AutoSize = true;
			btnResult11.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult11.Location = new Point(3, 3);
			btnResult11.Name = StringTable.BtnResult11Name();
			btnResult11.Size = new Size(75, 30);
			btnResult11.TabIndex = 10;
			btnResult11.Text = StringTable.BtnResult11Text();
			btnResult11.Click += ResultButton_Click;
			// 
			// btnResult12
			// 
			btnResult12.AutoSize = true;
			btnResult12.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult12.Location = new Point(84, 3);
			btnResult12.Name = StringTable.BtnResult12Name();
			btnResult12.Size = new Size(75, 30);
			btnResult12.TabIndex = 11;
			btnResult12.Text = StringTable.BtnResult12Text();
			btnResult12.Click += ResultButton_Click;
			// 
			// btnResult13
			// 
			btnResult13.AutoSize = true;
			btnResult13.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult13.Location = new Point(165, 3);
			btnResult13.Name = StringTable.BtnResult13Name();
			btnResult13.Size = new Size(75, 30);
			btnResult13.TabIndex = 12;
			btnResult13.Text = StringTable.BtnResult13Text();
			btnResult13.Click += ResultButton_Click;
			// 
			// btnResult14
			// 
			btnResult14.AutoSize = true;
			btnResult14.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult14.Location = new Point(246, 3);
			btnResult14.Name = StringTable.BtnResult14Name();
			btnResult14.Size = new Size(75, 30);
			btnResult14.TabIndex = 13;
			btnResult14.Text = StringTable.BtnResult14Text();
			btnResult14.Click += ResultButton_Click;
			// 
			// btnResult15
			// 
			btnResult15.AutoSize = true;
			btnResult15.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult15.Location = new Point(327, 3);
			btnResult15.Name = StringTable.BtnResult15Name();
			btnResult15.Size = new Size(75, 30);
			btnResult15.TabIndex = 14;
			btnResult15.Text = StringTable.BtnResult15Text();
			btnResult15.Click += ResultButton_Click;
			// 
			// btnResult16
			// 
			btnResult16.AutoSize = true;
			btnResult16.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult16.Location = new Point(408, 3);
			btnResult16.Name = StringTable.BtnResult16Name();
			btnResult16.Size = new Size(75, 30);
			btnResult16.TabIndex = 15;
			btnResult16.Text = StringTable.BtnResult16Text();
			btnResult16.Click += ResultButton_Click;
			// 
			// btnResult17
			// 
			btnResult17.AutoSize = true;
			btnResult17.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult17.Location = new Point(489, 3);
			btnResult17.Name = StringTable.BtnResult17Name();
			btnResult17.Size = new Size(75, 30);
			btnResult17.TabIndex = 15;
			btnResult17.Text = StringTable.BtnResult17Text();
			btnResult17.Click += ResultButton_Click;
			// 
			// btnResult18
			// 
			btnResult18.AutoSize = true;
			btnResult18.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult18.Location = new Point(570, 3);
			btnResult18.Name = StringTable.BtnResult18Name();
			btnResult18.Size = new Size(75, 30);
			btnResult18.TabIndex = 15;
			btnResult18.Text = StringTable.BtnResult18Text();
			btnResult18.Click += ResultButton_Click;
			// 
			// btnResult19
			// 
			btnResult19.AutoSize = true;
			btnResult19.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult19.Location = new Point(3, 39);
			btnResult19.Name = StringTable.BtnResult19Name();
			btnResult19.Size = new Size(75, 30);
			btnResult19.TabIndex = 15;
			btnResult19.Text = StringTable.BtnResult19Text();
			btnResult19.Click += ResultButton_Click;
			// 
			// btnResult20
			// 
			btnResult20.AutoSize = true;
			btnResult20.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnResult20.Location = new Point(84, 39);
			btnResult20.Name = StringTable.BtnResult20Name();
			btnResult20.Size = new Size(75, 30);
			btnResult20.TabIndex = 15;
			btnResult20.Text = StringTable.BtnResult20Text();
			btnResult20.Click += ResultButton_Click;
			// 
			// grpMeasurements
			// 
			grpMeasurements.Controls.Add(tlyMeasurements);
			grpMeasurements.Dock = DockStyle.Fill;
			grpMeasurements.Location = new Point(3, 99);
			grpMeasurements.Name = StringTable.GrpMeasurementsName();
			grpMeasurements.Size = new Size(335, 482);
			grpMeasurements.TabIndex = 0;
			grpMeasurements.TabStop = false;
			grpMeasurements.Title = StringTable.GrpMeasurementsTitle();
			// 
			// tlyMeasurements
			// 
			tlyMeasurements.ColumnCount = 4;
			tlyMeasurements.ColumnStyles.Add(new ColumnStyle());
			tlyMeasurements.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlyMeasurements.ColumnStyles.Add(new ColumnStyle());
			tlyMeasurements.ColumnStyles.Add(new ColumnStyle());
			tlyMeasurements.Controls.Add(lstMeasurements, 0, 1);
			tlyMeasurements.Controls.Add(lnkGroup, 1, 0);
			tlyMeasurements.Controls.Add(lblGroup, 0, 0);
			tlyMeasurements.Controls.Add(lnkPreviousGroup, 2, 0);
			tlyMeasurements.Controls.Add(lnkNextGroup, 3, 0);
			tlyMeasurements.Dock = DockStyle.Fill;
			tlyMeasurements.Location = new Point(8, 26);
			tlyMeasurements.Name = StringTable.TlyMeasurementsName();
			tlyMeasurements.RowCount = 2;
			tlyMeasurements.RowStyles.Add(new RowStyle());
			tlyMeasurements.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlyMeasurements.Size = new Size(319, 448);
			tlyMeasurements.TabIndex = 1;
			// 
			// lstMeasurements
			// 
			lstMeasurements.BackColor = Color.WhiteSmoke;
			lstMeasurements.BorderStyle = BorderStyle.None;
			tlyMeasurements.SetColumnSpan(lstMeasurements, 4);
			lstMeasurements.Dock = DockStyle.Fill;
			lstMeasurements.Font = new Font(StringTable.CachedText972(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lstMeasurements.ForeColor = Color.Maroon;
			lstMeasurements.FullRowSelect = true;
			lstMeasurements.GridLines = true;
			lstMeasurements.HeaderStyle = ColumnHeaderStyle.None;
			lstMeasurements.HideSelection = false;
			lstMeasurements.Location = new Point(3, 30);
			lstMeasurements.Name = StringTable.LstMeasurementsName();
			lstMeasurements.Size = new Size(313, 415);
			lstMeasurements.TabIndex = 2;
			lstMeasurements.UseCompatibleStateImageBehavior = false;
			lstMeasurements.View = View.Details;
			// 
			// lnkGroup
			// 
			lnkGroup.AutoSize = true;
			lnkGroup.Dock = DockStyle.Top;
			lnkGroup.Location = new Point(88, 3);
			lnkGroup.Margin = new Padding(3, 3, 3, 0);
			lnkGroup.Name = StringTable.LnkGroupName();
			lnkGroup.Size = new Size(150, 17);
			lnkGroup.TabIndex = 4;
			lnkGroup.TabStop = true;
			lnkGroup.Text = StringTable.LnkGroupText();
			lnkGroup.Click += lnkGroup_Click;
			// 
			// lblGroup
			// 
			lblGroup.AutoSize = true;
			lblGroup.Dock = DockStyle.Top;
			lblGroup.Location = new Point(3, 3);
			lblGroup.Margin = new Padding(3, 3, 3, 0);
			lblGroup.Name = StringTable.LblGroupName();
			lblGroup.Size = new Size(79, 17);
			lblGroup.TabIndex = 1;
			lblGroup.Text = StringTable.LblGroupText();
			// 
			// lnkPreviousGroup
			// 
			lnkPreviousGroup.AutoSize = true;
			lnkPreviousGroup.Location = new Point(244, 1);
			lnkPreviousGroup.MinimumSize = new Size(30, 0);
			lnkPreviousGroup.Name = StringTable.LnkPreviousGroupName();
			lnkPreviousGroup.Size = new Size(33, 25);
			lnkPreviousGroup.TabIndex = 5;
			lnkPreviousGroup.TabStop = true;
			lnkPreviousGroup.Text = StringTable.LnkPreviousGroupText();
			lnkPreviousGroup.TextAlign = ContentAlignment.TopCenter;
			lnkPreviousGroup.FontSize = ProcessStep.Large;
			lnkPreviousGroup.LinkClicked += lnkPreviousGroup_LinkClicked;
			// 
			// lnkNextGroup
			// 
			lnkNextGroup.AutoSize = true;
			lnkNextGroup.Location = new Point(283, 1);
			lnkNextGroup.MinimumSize = new Size(30, 0);
			lnkNextGroup.Name = StringTable.LnkNextGroupName();
			lnkNextGroup.Size = new Size(33, 25);
			lnkNextGroup.TabIndex = 5;
			lnkNextGroup.TabStop = true;
			lnkNextGroup.Text = StringTable.LnkNextGroupText();
			lnkNextGroup.TextAlign = ContentAlignment.TopCenter;
			lnkNextGroup.FontSize = ProcessStep.Large;
			lnkNextGroup.LinkClicked += lnkNextGroup_LinkClicked;
			// 
			// grpRun
			// 
			grpRun.AutoSize = true;
			grpRun.Controls.Add(tlyRun);
			grpRun.Dock = DockStyle.Top;
			grpRun.Location = new Point(3, 3);
			grpRun.Name = StringTable.GrpRunName();
			grpRun.Padding = new Padding(8, 8, 8, 6);
			grpRun.Size = new Size(335, 90);
			grpRun.TabIndex = 3;
			grpRun.TabStop = false;
			grpRun.Title = StringTable.GrpRunTitle();
			// 
			// tlyRun
			// 
			tlyRun.AutoSize = true;
			tlyRun.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlyRun.ColumnCount = 4;
			tlyRun.ColumnStyles.Add(new ColumnStyle());
			tlyRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlyRun.ColumnStyles.Add(new ColumnStyle());
			tlyRun.ColumnStyles.Add(new ColumnStyle());
			tlyRun.Controls.Add(btnStop, 3, 0);
			tlyRun.Controls.Add(lblStartCaption, 0, 0);
			tlyRun.Controls.Add(lblStartTime, 1, 0);
			tlyRun.Controls.Add(lblElapsedCaption, 0, 1);
			tlyRun.Controls.Add(lblElapsed, 1, 1);
			tlyRun.Controls.Add(btnCommand, 2, 0);
			tlyRun.Controls.Add(prgBusy, 0, 2);
			tlyRun.Dock = DockStyle.Top;
			tlyRun.Font = new Font(StringTable.GetString294(), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			tlyRun.Location = new Point(8, 26);
			tlyRun.Name = StringTable.TlyRunName();
			tlyRun.RowCount = 3;
			tlyRun.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlyRun.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			tlyRun.RowStyles.Add(new RowStyle());
			tlyRun.Size = new Size(319, 58);
			tlyRun.TabIndex = 0;
			// 
			// btnStop
			// 
			btnStop.Image = ImageResources.GetBitmap15();
			btnStop.Location = new Point(256, 3);
			btnStop.Name = StringTable.BtnStopName();
			tlyRun.SetRowSpan(btnStop, 2);
			btnStop.Size = new Size(60, 44);
			btnStop.TabIndex = 3;
			btnStop.UseVisualStyleBackColor = true;
			btnStop.Click += btnStop_Click;
			// 
			// lblStartCaption
			// 
			lblStartCaption.AutoSize = true;
			lblStartCaption.Location = new Point(3, 3);
			lblStartCaption.Margin = new Padding(3, 3, 3, 0);
			lblStartCaption.Name = StringTable.LblStartCaptionName();
			lblStartCaption.Size = new Size(40, 20);
			lblStartCaption.TabIndex = 1;
			lblStartCaption.Text = StringTable.LblStartCaptionText();
			lblStartCaption.FontSize = ProcessStep.Medium;
			// 
			// lblStartTime
			// 
			lblStartTime.AutoSize = true;
			lblStartTime.Dock = DockStyle.Top;
			lblStartTime.Location = new Point(51, 3);
			lblStartTime.Margin = new Padding(3, 3, 3, 0);
			lblStartTime.Name = StringTable.LblStartTimeName();
			lblStartTime.Size = new Size(133, 20);
			lblStartTime.TabIndex = 2;
			lblStartTime.Text = StringTable.LblStartTimeText();
			lblStartTime.FontSize = ProcessStep.Medium;
			lblStartTime.ForeColorScheme = ItemKind.Emphasis;
			// 
			// lblElapsedCaption
			// 
			lblElapsedCaption.AutoSize = true;
			lblElapsedCaption.Location = new Point(3, 26);
			lblElapsedCaption.Margin = new Padding(3, 0, 3, 1);
			lblElapsedCaption.Name = StringTable.LblElapsedCaptionName();
			lblElapsedCaption.Size = new Size(42, 20);
			lblElapsedCaption.TabIndex = 1;
			lblElapsedCaption.Text = StringTable.CachedText973();
			lblElapsedCaption.FontSize = ProcessStep.Medium;
			// 
			// lblElapsed
			// 
			lblElapsed.AutoSize = true;
			lblElapsed.Dock = DockStyle.Top;
			lblElapsed.Location = new Point(51, 26);
			lblElapsed.Margin = new Padding(3, 0, 3, 1);
			lblElapsed.Name = StringTable.LblElapsedName();
			lblElapsed.Size = new Size(133, 20);
			lblElapsed.TabIndex = 2;
			lblElapsed.Text = StringTable.LblElapsedText();
			lblElapsed.FontSize = ProcessStep.Medium;
			lblElapsed.ForeColorScheme = ItemKind.Emphasis;
			// 
			// btnCommand
			// 
			btnCommand.Font = new Font(StringTable.GetString294(), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnCommand.ForeColor = Color.Black;
			btnCommand.Image = ImageResources.GetBitmap14();
			btnCommand.Location = new Point(190, 3);
			btnCommand.Name = StringTable.BtnCommandName();
			tlyRun.SetRowSpan(btnCommand, 2);
			btnCommand.Size = new Size(60, 44);
			btnCommand.TabIndex = 2;
			btnCommand.UseVisualStyleBackColor = true;
			btnCommand.Click += btnCommand_Click;
			// 
			// prgBusy
			// 
			tlyRun.SetColumnSpan(prgBusy, 4);
			prgBusy.Dock = DockStyle.Top;
			prgBusy.Location = new Point(3, 53);
			prgBusy.MarqueeAnimationSpeed = 30;
			prgBusy.Name = StringTable.PrgBusyName();
			prgBusy.Size = new Size(313, 2);
			prgBusy.Style = ProgressBarStyle.Marquee;
			prgBusy.TabIndex = 4;
			// 
			// splitMain
			// 
			splitMain.Dock = DockStyle.Fill;
			splitMain.FixedPanel = FixedPanel.Panel2;
			splitMain.Location = new Point(8, 8);
			splitMain.Name = StringTable.SplitMainName();
			splitMain.Panel1.Controls.Add(tlyMain);
			splitMain.Panel2.Controls.Add(tlyRight);
			splitMain.Panel2MinSize = 300;
			splitMain.Size = new Size(1053, 584);
			splitMain.SplitterDistance = 704;
			splitMain.SplitterIncrement = 10;
			splitMain.SplitterWidth = 8;
			splitMain.TabIndex = 3;
			// 
			// tlyRight
			// 
			tlyRight.ColumnCount = 1;
			tlyRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlyRight.Controls.Add(grpRun, 0, 0);
			tlyRight.Controls.Add(grpMeasurements, 0, 1);
			tlyRight.Dock = DockStyle.Fill;
			tlyRight.Location = new Point(0, 0);
			tlyRight.Name = StringTable.TlyRightName();
			tlyRight.RowCount = 2;
			tlyRight.RowStyles.Add(new RowStyle());
			tlyRight.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			tlyRight.Size = new Size(341, 584);
			tlyRight.TabIndex = 0;
			// 
			// ScriptEditorForm
			// 
			Controls.Add(splitMain);
			Name = StringTable.ScriptEditorFormName();
			TabText = StringTable.ScriptEditorFormTabText();
			Size = new Size(1069, 600);
			tlyMain.ResumeLayout(false);
			tlyMain.PerformLayout();
			flpResults1.ResumeLayout(false);
			flpResults1.PerformLayout();
			grpLog.ResumeLayout(false);
			grpLog.PerformLayout();
			tlyLog.ResumeLayout(false);
			tlyLog.PerformLayout();
			flpLogLinks.ResumeLayout(false);
			flpLogLinks.PerformLayout();
			grpScript.ResumeLayout(false);
			grpScript.PerformLayout();
			tlyScript.ResumeLayout(false);
			tlyScript.PerformLayout();
			grpStatus.ResumeLayout(false);
			grpValues.ResumeLayout(false);
			grpValues.PerformLayout();
			tlyValues.ResumeLayout(false);
			tlyValues.PerformLayout();
			flpResults2.ResumeLayout(false);
			flpResults2.PerformLayout();
			grpMeasurements.ResumeLayout(false);
			tlyMeasurements.ResumeLayout(false);
			tlyMeasurements.PerformLayout();
			grpRun.ResumeLayout(false);
			grpRun.PerformLayout();
			tlyRun.ResumeLayout(false);
			tlyRun.PerformLayout();
			splitMain.Panel1.ResumeLayout(false);
			splitMain.Panel2.ResumeLayout(false);
			((ISupportInitialize) splitMain).EndInit();
			splitMain.ResumeLayout(false);
			tlyRight.ResumeLayout(false);
			tlyRight.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
