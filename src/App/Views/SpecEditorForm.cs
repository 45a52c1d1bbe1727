/*
 * Lets the user query records for a file, turn each distinct event name into a ProjectDefinition,
 * and browse them in a tree whose leaves open one of three XML documents in the editor for
 * viewing, saving, reloading or exporting. The query buttons run ShowDevices, which fills
 * Definitions, and OnUpdateViewer then rebuilds the tree from their package ids. The deep variant
 * also resolves each definition, pumping messages so the stop button can set stopRequested between
 * items. selectedDefinition, isBusy and editor validity decide which controls OnRefresh enables.
 * The recent-file list and export folder are read and written through SyncSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Editor;
using App.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using App.Interop;
using App.Strings;
using App.Shell;
using Configuration;

namespace App.Views
{
    public class SpecEditorForm : PageControl
    {
        #region Fields (24)

        private TitledGroupBox devicesGroupBox;
        private TreeView deviceTree;
        private TitledGroupBox configGroupBox;
        private TableLayoutPanel mainLayout;
        private TableLayoutPanel configLayout;
        private TableLayoutPanel devicesLayout;
        private ExtendedButton queryButton;
        private ExtendedButton queryDeepButton;
        private ExtendedButton saveButton;
        private ExtendedButton reloadButton;
        private StyledLabel2 fileLabel;
        private CommandComboBox fileComboBox;
        private LogTextBox pathBox;
        private CodeEditor editor;
        private ExtendedButton stopButton;
        private StyledLinkLabel exportLink;
        private const string TestConfigText = "Test Config";
        private const string TestSpecText = "Test Spec";
        private const string DeviceConfigText = "Device Config";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by ShowSelectedConfig and ReloadSelectedConfig from the selected leaf's label; while
        /// null, OnRefresh disables the whole config group.
        /// </summary>
        private ProjectDefinition selectedDefinition = null;
        /// <summary>
        /// True only for the span of ShowDevices; OnRefresh uses it to enable the stop button.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// Raised by the stop button and read only between definitions in travelDevicesAndConfigs,
        /// which clears it when it stops; ShowDevices also clears it so an earlier click cannot
        /// cancel a new query.
        /// </summary>
        private bool stopRequested = false;
        /// <summary>
        /// Starting folder of the export dialog, persisted through SyncSettings.
        /// </summary>
        private string exportFolder = AppHost.LogsFolder();

        #endregion Fields

        #region Constructors (1)

        public SpecEditorForm()
        {
            // InitializeComponent must run first because CreateTreeContextMenu attaches its menu
            // to deviceTree, which it creates.
            InitializeComponent();
            CreateTreeContextMenu();
            // The timer is added to components, so Dispose stops and releases it along with the
            // page.
            var refreshTimer = new Timer(components) { Interval = 1000 };
            refreshTimer.Tick += (sender, e) => RefreshLayout();
            refreshTimer.Start();
        }

        #endregion Constructors

        #region Methods (23)

        // Protected Methods (4) 

        protected override void OnVisibilityChanged(bool visible)
        {
            base.OnVisibilityChanged(visible);

            // Refills the combo from RecentFiles each time the page is shown or hidden, so files
            // added elsewhere appear.
            fileComboBox.Items = RecentFiles.ToArray();
        }

        protected override void SyncSettings(XmlSettingsStore store, bool saving, string section)
        {
            base.SyncSettings(store, saving, section);

            // The same calls load or store depending on saving: the recent list is transferred
            // into the existing collection and the export folder through the ref field.
            store.TransferStringList(saving, section, StringTable.SettingsKeyRecentFiles(), RecentFiles);
            store.TransferString(saving, section, StringTable.SettingsKeyExportFolder(), ref exportFolder);
        }

        // Private Methods (19) 

        private void OnQueryClick(object sender, EventArgs e)
        {
            ShowDevices(false);
            // The tree is cleared after the query rather than before, and is then rebuilt from
            // whatever Definitions holds, which is empty or partial if the query failed, since
            // ShowDevices catches its own errors.
            deviceTree.Nodes.Clear();
            OnUpdateViewer(GetAllDeviceLabels());
        }

        private void OnQueryDeepClick(object sender, EventArgs e)
        {
            // Same as the plain query, plus resolving every definition before the tree is rebuilt.
            ShowDevices(true);
            deviceTree.Nodes.Clear();
            OnUpdateViewer(GetAllDeviceLabels());
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            SaveSelectedConfig();
        }

        private void OnReloadClick(object sender, EventArgs e)
        {
            ReloadSelectedConfig();
        }

        private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelectedConfig();
        }

        private void OnStopClick(object sender, EventArgs e)
        {
            RequestStop();
        }

        private void OnExportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ExportSelectedConfig();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the refresh timer, so disposing it here stops the ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two columns: on the left, the file row, the button row and the tree filling the
        /// rest; on the right, the path box, the XML editor and a row with save, export and reload.
        /// Layout stays suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.devicesGroupBox = new TitledGroupBox();
            this.devicesLayout = new TableLayoutPanel();
            this.deviceTree = new TreeView();
            this.queryButton = new ExtendedButton();
            this.queryDeepButton = new ExtendedButton();
            this.fileLabel = new StyledLabel2();
            this.fileComboBox = new CommandComboBox();
            this.stopButton = new ExtendedButton();
            this.configGroupBox = new TitledGroupBox();
            this.configLayout = new TableLayoutPanel();
            this.saveButton = new ExtendedButton();
            this.reloadButton = new ExtendedButton();
            this.pathBox = new LogTextBox();
            this.editor = new CodeEditor();
            this.exportLink = new StyledLinkLabel();
            this.mainLayout = new TableLayoutPanel();
            this.devicesGroupBox.SuspendLayout();
            this.devicesLayout.SuspendLayout();
            this.configGroupBox.SuspendLayout();
            this.configLayout.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // devicesGroupBox
            //
            this.devicesGroupBox.Controls.Add(this.devicesLayout);
            this.devicesGroupBox.Dock = DockStyle.Fill;
            this.devicesGroupBox.Location = new System.Drawing.Point(3, 23);
            this.devicesGroupBox.Name = StringTable.DevicesGroupName();
            this.devicesGroupBox.Size = new System.Drawing.Size(342, 408);
            this.devicesGroupBox.TabIndex = 0;
            this.devicesGroupBox.TabStop = false;
            this.devicesGroupBox.Title = StringTable.DevicesGroupTitle();
            //
            // devicesLayout
            //
            this.devicesLayout.ColumnCount = 3;
            this.devicesLayout.ColumnStyles.Add(new ColumnStyle());
            this.devicesLayout.ColumnStyles.Add(new ColumnStyle());
            this.devicesLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.devicesLayout.Controls.Add(this.deviceTree, 0, 4);
            this.devicesLayout.Controls.Add(this.queryButton, 0, 2);
            this.devicesLayout.Controls.Add(this.queryDeepButton, 1, 2);
            this.devicesLayout.Controls.Add(this.fileLabel, 0, 0);
            this.devicesLayout.Controls.Add(this.fileComboBox, 1, 0);
            this.devicesLayout.Controls.Add(this.stopButton, 2, 2);
            this.devicesLayout.Dock = DockStyle.Fill;
            this.devicesLayout.Location = new System.Drawing.Point(8, 26);
            this.devicesLayout.Name = StringTable.DevicesLayoutName();
            this.devicesLayout.RowCount = 5;
            this.devicesLayout.RowStyles.Add(new RowStyle());
            this.devicesLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.devicesLayout.RowStyles.Add(new RowStyle());
            this.devicesLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.devicesLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.devicesLayout.Size = new System.Drawing.Size(326, 374);
            this.devicesLayout.TabIndex = 0;
            //
            // deviceTree
            //
            this.devicesLayout.SetColumnSpan(this.deviceTree, 3);
            this.deviceTree.Dock = DockStyle.Fill;
            this.deviceTree.Font = new System.Drawing.Font(StringTable.GetString295(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceTree.Location = new System.Drawing.Point(3, 101);
            this.deviceTree.Name = StringTable.DeviceTreeName();
            this.deviceTree.Size = new System.Drawing.Size(320, 270);
            this.deviceTree.TabIndex = 0;
            this.deviceTree.AfterSelect += new TreeViewEventHandler(OnTreeAfterSelect);
            //
            // queryButton
            //
            this.queryButton.AutoSize = true;
            this.queryButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.queryButton.Dock = DockStyle.Left;
            this.queryButton.Location = new System.Drawing.Point(3, 55);
            this.queryButton.Name = StringTable.QueryButtonName();
            this.queryButton.Size = new System.Drawing.Size(114, 30);
            this.queryButton.TabIndex = 0;
            this.queryButton.Text = StringTable.QueryButtonText();
            this.queryButton.Click += new System.EventHandler(OnQueryClick);
            //
            // queryDeepButton
            //
            this.queryDeepButton.AutoSize = true;
            this.queryDeepButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.queryDeepButton.Dock = DockStyle.Left;
            this.queryDeepButton.Location = new System.Drawing.Point(123, 55);
            this.queryDeepButton.Name = StringTable.QueryDeepButtonName();
            this.queryDeepButton.Size = new System.Drawing.Size(119, 30);
            this.queryDeepButton.TabIndex = 1;
            this.queryDeepButton.Text = StringTable.QueryDeepButtonText();
            this.queryDeepButton.Click += new System.EventHandler(OnQueryDeepClick);
            //
            // fileLabel
            //
            this.fileLabel.AutoSize = true;
            this.fileLabel.Dock = DockStyle.Left;
            this.fileLabel.Location = new System.Drawing.Point(3, 3);
            this.fileLabel.Name = StringTable.FileLabelName();
            this.fileLabel.Size = new System.Drawing.Size(87, 38);
            this.fileLabel.TabIndex = 2;
            this.fileLabel.Text = StringTable.FileLabelText();
            this.fileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // fileComboBox
            //
            this.fileComboBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.devicesLayout.SetColumnSpan(this.fileComboBox, 2);
            this.fileComboBox.Text = StringTable.GetString67();
            this.fileComboBox.Dock = DockStyle.Fill;
            this.fileComboBox.ItemDrawMode = DrawMode.OwnerDrawVariable;
            this.fileComboBox.DropDownWidth = 300;
            this.fileComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            this.fileComboBox.Location = new System.Drawing.Point(123, 3);
            this.fileComboBox.Name = StringTable.FileComboName();
            this.fileComboBox.Padding = new Padding(8, 4, 4, 4);
            this.fileComboBox.Size = new System.Drawing.Size(200, 36);
            this.fileComboBox.TabIndex = 3;
            this.fileComboBox.ValueMember = StringTable.GetString67();
            this.fileComboBox.BaseColor = ItemKind.Highlight;
            //
            // stopButton
            //
            this.stopButton.AutoSize = true;
            this.stopButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.stopButton.Dock = DockStyle.Right;
            this.stopButton.Location = new System.Drawing.Point(248, 55);
            this.stopButton.Name = StringTable.StopButtonName();
            this.stopButton.Size = new System.Drawing.Size(75, 30);
            this.stopButton.TabIndex = 4;
            this.stopButton.Text = StringTable.StopButtonText();
            this.stopButton.Click += new System.EventHandler(OnStopClick);
            //
            // configGroupBox
            //
            this.configGroupBox.Controls.Add(this.configLayout);
            this.configGroupBox.Dock = DockStyle.Fill;
            this.configGroupBox.Location = new System.Drawing.Point(351, 23);
            this.configGroupBox.Name = StringTable.ConfigGroupName();
            this.configGroupBox.Size = new System.Drawing.Size(430, 408);
            this.configGroupBox.TabIndex = 0;
            this.configGroupBox.TabStop = false;
            this.configGroupBox.Title = StringTable.ConfigGroupTitle();
            //
            // configLayout
            //
            this.configLayout.ColumnCount = 3;
            this.configLayout.ColumnStyles.Add(new ColumnStyle());
            this.configLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.configLayout.ColumnStyles.Add(new ColumnStyle());
            this.configLayout.Controls.Add(this.saveButton, 0, 4);
            this.configLayout.Controls.Add(this.reloadButton, 2, 4);
            this.configLayout.Controls.Add(this.pathBox, 0, 0);
            this.configLayout.Controls.Add(this.editor, 0, 2);
            this.configLayout.Controls.Add(this.exportLink, 1, 4);
            this.configLayout.Dock = DockStyle.Fill;
            this.configLayout.Location = new System.Drawing.Point(8, 26);
            this.configLayout.Name = StringTable.ConfigLayoutName();
            this.configLayout.RowCount = 5;
            this.configLayout.RowStyles.Add(new RowStyle());
            this.configLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.configLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.configLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.configLayout.RowStyles.Add(new RowStyle());
            this.configLayout.Size = new System.Drawing.Size(414, 374);
            this.configLayout.TabIndex = 0;
            //
            // saveButton
            //
            this.saveButton.AutoSize = true;
            this.saveButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.saveButton.Dock = DockStyle.Left;
            this.saveButton.Location = new System.Drawing.Point(3, 341);
            this.saveButton.Name = StringTable.SaveButtonName();
            this.saveButton.Size = new System.Drawing.Size(116, 30);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = StringTable.GetString413();
            this.saveButton.Click += new System.EventHandler(OnSaveClick);
            //
            // reloadButton
            //
            this.reloadButton.AutoSize = true;
            this.reloadButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.reloadButton.Dock = DockStyle.Right;
            this.reloadButton.Location = new System.Drawing.Point(290, 341);
            this.reloadButton.Name = StringTable.ReloadButtonName();
            this.reloadButton.Size = new System.Drawing.Size(121, 30);
            this.reloadButton.TabIndex = 2;
            this.reloadButton.Text = StringTable.ReloadButtonText();
            this.reloadButton.Click += new System.EventHandler(OnReloadClick);
            //
            // pathBox
            //
            this.pathBox.BorderStyle = BorderStyle.None;
            this.configLayout.SetColumnSpan(this.pathBox, 3);
            this.pathBox.Dock = DockStyle.Top;
            this.pathBox.Font = new System.Drawing.Font(StringTable.GetString295(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pathBox.Location = new System.Drawing.Point(3, 3);
            this.pathBox.SetLineLimit(1);
            this.pathBox.Multiline = false;
            this.pathBox.Name = StringTable.PathBoxName();
            this.pathBox.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            this.pathBox.Size = new System.Drawing.Size(408, 24);
            this.pathBox.TabIndex = 3;
            this.pathBox.Text = StringTable.GetString67();
            //
            // editor
            //
            this.editor.AutoSize = true;
            this.editor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.configLayout.SetColumnSpan(this.editor, 3);
            this.editor.Dock = DockStyle.Fill;
            this.editor.Location = new System.Drawing.Point(3, 43);
            this.editor.Name = StringTable.EditorName();
            this.editor.SetEditorReadOnly(false);
            this.editor.Size = new System.Drawing.Size(408, 282);
            this.editor.TabIndex = 4;
            this.editor.Language = CodeEditor.EditorLanguage.Xml;
            //
            // exportLink
            //
            this.exportLink.AutoSize = true;
            this.exportLink.Dock = DockStyle.Fill;
            this.exportLink.Location = new System.Drawing.Point(125, 339);
            this.exportLink.Name = StringTable.ExportLinkName();
            this.exportLink.Size = new System.Drawing.Size(159, 34);
            this.exportLink.TabIndex = 5;
            this.exportLink.TabStop = true;
            this.exportLink.Text = StringTable.ExportLinkText();
            this.exportLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.exportLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnExportLinkClicked);
            //
            // mainLayout
            //
            this.mainLayout.ColumnCount = 2;
            this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.44444F));
            this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55.55556F));
            this.mainLayout.Controls.Add(this.configGroupBox, 1, 1);
            this.mainLayout.Controls.Add(this.devicesGroupBox, 0, 1);
            this.mainLayout.Dock = DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(8, 8);
            this.mainLayout.Name = StringTable.MainLayoutName();
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mainLayout.Size = new System.Drawing.Size(784, 434);
            this.mainLayout.TabIndex = 0;
            //
            // SpecEditorForm
            //
            this.Controls.Add(this.mainLayout);
            this.Name = StringTable.PageName();
            this.TabText = StringTable.PageTabText();
            this.Size = new System.Drawing.Size(800, 450);
            this.devicesGroupBox.ResumeLayout(false);
            this.devicesLayout.ResumeLayout(false);
            this.devicesLayout.PerformLayout();
            this.configGroupBox.ResumeLayout(false);
            this.configLayout.ResumeLayout(false);
            this.configLayout.PerformLayout();
            this.mainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void ShowDevices(bool deep)
        {
            // Started before any work so the done message reports the whole query, including the
            // deep pass.
            ElapsedTimer timer = new ElapsedTimer();
            try
            {
                this.Cursor = Cursors.WaitCursor;

                isBusy = true;
                // A stop left over from a previous run is discarded here.
                stopRequested = false;

                // Get selected test file
                string file = fileComboBox.Text;
                // The typed file enters the recent list before querying, even if the query then
                // fails.
                AddRecentFile(file);

                // Show devices
                Definitions.Clear();
                ShowInfo(StringTable.QueryingMessage());
                // Refills the just-cleared Definitions with one entry per distinct event name
                // found for the file.
                OnQueryDevices(file);

                // Show configs
                if (deep) travelDevicesAndConfigs();

                // Show complete message
                ShowInfo(string.Format(StringTable.QueryDoneFormat(), timer.Elapsed.ToDisplayString()));
            }
            catch (Exception ex)
            {
                ShowError(StringTable.QueryFailedPrefix() + ex.Message);
                ErrorReporter.Report(ex);
            }
            finally
            {
                // Runs on success, failure or stop, so the cursor and busy flag never stay set.
                this.Cursor = Cursors.Default;
                isBusy = false;
            }
        }

        /// <summary>
        /// Does not interrupt a definition already resolving; the flag is only seen before the next
        /// one starts, and a plain query never reads it.
        /// </summary>
        private void RequestStop()
        {
            stopRequested = true;
        }

        private void ShowSelectedConfig()
        {
            // Everything is cleared first, so selecting a type, group or label node empties the
            // editor and leaves selectedDefinition null.
            TreeNode node = GetSelectedConfig();
            selectedDefinition = null;
            pathBox.Text = string.Empty;
            editor.EditorText = string.Empty;
            if (node == null) return;

            // Only config leaves get this far, and each sits directly under its label node, so the
            // parent's text is the label that was built from a definition's package id.
            string label = node.Parent.Text;
            selectedDefinition = FindDefinition(label);
            string item = node.Text;

            if (selectedDefinition != null)
            {
                // The leaf text, compared against the same StringTable names GetConfigItems used,
                // chooses which of the three documents to show.
                if (item == StringTable.TestConfigNode())
                {
                    ProjectDefinition definition = selectedDefinition;
                    editor.EditorText = definition.Document()?.ToString() ?? StringTable.GetString67();
                    // The package id put in the path box is what SaveSelectedConfig passes to the
                    // new ProjectDefinition.
                    pathBox.Text = definition?.PackageId() ?? StringTable.GetString67();
                }
                else if (item == StringTable.TestSpecNode())
                {
                    SettingsDocument spec = selectedDefinition.SourceConfig();
                    editor.EditorText = spec?.Document?.ToString() ?? StringTable.GetString67();
                    // The spec's Code goes to the path box and is what SaveSelectedConfig
                    // registers the edited spec under.
                    pathBox.Text = spec?.Code ?? StringTable.GetString67();
                }
                else if (item == StringTable.DeviceConfigNode())
                {
                    // Shown for viewing only; SaveSelectedConfig refuses this item.
                    ParamSetting setting = selectedDefinition.ProviderConfig();
                    editor.EditorText = setting?.GetValue()?.ToString() ?? StringTable.GetString67();
                    pathBox.Text = setting?.GetName() ?? StringTable.GetString67();
                }
            }
        }

        /// <summary>
        /// Saving reads only the leaf text, the editor text and the path box text, never
        /// selectedDefinition, so whatever is typed in the path box becomes the target. Each branch
        /// builds a new object from the text instead of changing the loaded definition.
        /// </summary>
        private void SaveSelectedConfig()
        {
            TreeNode node = GetSelectedConfig();
            if (node == null) return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                ShowInfo(StringTable.SavingMessage());
                string item = node.Text;
                string content = editor.EditorText;
                string path = pathBox.Text;

                if (item == StringTable.TestConfigNode())
                {
                    ProjectDefinition definition = new ProjectDefinition(path);
                    definition.LoadXml(content);
                    definition.Publish();
                }
                else if (item == StringTable.TestSpecNode())
                {
                    SettingsDocument spec = new SettingsDocument(content);
                    spec.RegisterCode(path);
                }
                else if (item == StringTable.DeviceConfigNode())
                {
                    // Thrown into the catch below, so it reaches the user as an ordinary
                    // save-failed message.
                    throw new NotSupportedException(StringTable.DeviceConfigSaveUnsupported());
                }
                // A leaf that matches none of the three names falls through to this message
                // without saving anything.
                ShowInfo(item + StringTable.SavedMessageMiddle() + path + StringTable.SavedMessageSuffix());
            }
            catch (Exception ex)
            {
                ShowError(StringTable.SaveFailedPrefix() + ex.Message);
                ErrorReporter.Report(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Like ShowSelectedConfig, but it neither clears the editor nor touches the path box. It
        /// discards unsaved edits, and if the label is no longer in Definitions the editor keeps
        /// its current text.
        /// </summary>
        private void ReloadSelectedConfig()
        {
            TreeNode node = GetSelectedConfig();
            if (node == null) return;

            string label = node.Parent.Text;
            selectedDefinition = FindDefinition(label);
            string item = node.Text;

            if (selectedDefinition != null)
            {
                if (item == StringTable.TestConfigNode())
                {
                    ProjectDefinition definition = selectedDefinition;
                    editor.EditorText = definition.Document()?.ToString() ?? StringTable.GetString67();
                }
                else if (item == StringTable.TestSpecNode())
                {
                    SettingsDocument spec = selectedDefinition.SourceConfig();
                    editor.EditorText = spec?.Document?.ToString() ?? StringTable.GetString67();
                }
                else if (item == StringTable.DeviceConfigNode())
                {
                    ParamSetting setting = selectedDefinition.ProviderConfig();
                    editor.EditorText = setting?.GetValue()?.ToString() ?? StringTable.GetString67();
                }
            }
        }

        private void ExportSelectedConfig()
        {
            TreeNode node = GetSelectedConfig();
            if (node == null) return;

            string item = node.Text;
            // The suggested name joins the leaf text, a StringTable separator, the path box text
            // and the export extension.
            string fileName = item + StringTable.GetString135() + pathBox.Text + StringTable.ExportExtension();
            // Taken from the editor, so unsaved edits are exported as they are.
            string content = editor.EditorText;
            try
            {
                var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                // With AddExtension off, the name typed in the dialog is written exactly as given.
                saveFileDialog.AddExtension = false;
                string filter = StringTable.ExportFilter();
                saveFileDialog.Filter = filter;
                saveFileDialog.Title = StringTable.ExportDialogTitle();
                saveFileDialog.InitialDirectory = exportFolder;
                saveFileDialog.FileName = fileName;

                var result = saveFileDialog.ShowDialog(AppHost.MainControl());

                // Cancel writes nothing.
                if (System.Windows.Forms.DialogResult.OK == result)
                {
                    string filePath = saveFileDialog.FileName;
                    System.IO.File.WriteAllText(filePath, content);
                }
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
                ShowError(ex.Message);
            }
        }

        private void OnQueryDevices(string id)
        {
            RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
            List<EventDetails> events = new List<EventDetails>();
            // An empty file name passes null as the first filter; otherwise the file name is
            // passed in that place. The other arguments are the same in both calls.
            if (string.IsNullOrEmpty(id)) events.AddRange(query.Find(null, null, ProjectDefinition.DefaultFeed(), null, null, null, null, null, null, false));
            else events.AddRange(query.Find(id, null, ProjectDefinition.DefaultFeed(), null, null, null, null, null, null, false));

            List<string> labels = new List<string>();
            // Keeps one definition per distinct event name in order of first appearance; for
            // example events named A.x, A.x, B give two definitions, A.x then B.
            foreach (EventDetails details in events)
            {
                // Get device label value from the record
                string lbl = details.EventName;
                // Skip the device label if it is already in the list
                if (labels.Contains(lbl)) continue;
                labels.Add(lbl);
                // Add a definition for the device label
                ProjectDefinition definition = new ProjectDefinition(lbl);
                Definitions.Add(definition);
                ErrorReporter.Log(StringTable.TraceAddedPrefix() + definition.PackageId());
            }
        }

        /// <summary>
        /// Travel through all Devices and their Configurations.
        /// </summary>
        private void travelDevicesAndConfigs()
        {
            // count is taken once before the loop. A failure in one definition is reported and the
            // loop goes on with the next.
            for (int count = Definitions.Count, index = 0; index < count; index++)
            {
                ProjectDefinition definition = Definitions[index];
                try
                {
                    // Checked before each definition, so a stop takes effect only after the
                    // current resolve returns.
                    if (stopRequested)
                    {
                        ShowInfo(StringTable.TravelStoppedMessage());
                        stopRequested = false;
                        return;
                    }
                    ShowInfo(string.Format(StringTable.TravelProgressFormat(), definition.PackageId(), index + 1, Definitions.Count));
                    // Pumps pending messages so the progress text repaints and the timer and stop
                    // button can run while the loop holds the UI thread.
                    Application.DoEvents();
                    definition.Resolve();
                    ErrorReporter.Log(StringTable.TraceResolvedPrefix() + definition.PackageId());
                }
                catch (Exception ex)
                {
                    ShowError(StringTable.ResolveFailedPrefix() + definition.PackageId() + StringTable.ResolveFailedSeparator() + ex.Message);
                    ErrorReporter.Report(ex);
                }
            }
        }

        /// <summary>
        /// Linear search returning the first definition whose package id equals the label, or null
        /// when none does.
        /// </summary>
        private ProjectDefinition FindDefinition(string label)
        {
            foreach (ProjectDefinition definition in Definitions)
            {
                if (definition.PackageId() == label) return definition;
            }

            return null;
        }

        private void AddRecentFile(string file)
        {
            // Files already listed, including the fixed first entry, are neither added again nor
            // moved.
            if (RecentFiles.Contains(file)) return;

            // Index 0 holds the entry the list starts with, so new files go right after it, newest
            // first.
            RecentFiles.Insert(1, file);
            // Setting Items to null before assigning the array makes the combo reload even if it
            // holds the same entries.
            fileComboBox.Items = null;
            fileComboBox.Items = RecentFiles.ToArray();
            fileComboBox.Text = RecentFiles[1];
        }

        #endregion Methods

        #region Properties (2)

        /// <summary>
        /// Filled by OnQueryDevices; read when the tree is built, when definitions are resolved and
        /// by FindDefinition.
        /// </summary>
        private Collection<ProjectDefinition> Definitions { get; set; } = new Collection<ProjectDefinition>();

        /// <summary>
        /// Starts with one fixed entry that AddRecentFile always keeps at the front.
        /// </summary>
        private Collection<string> RecentFiles { get; } = new Collection<string> { StringTable.GetString67() };

        #endregion Properties

        /// <summary>
        /// Obtain all device labels.
        /// </summary>
        private List<string> GetAllDeviceLabels()
        {
            List<string> labels = new List<string>();
            // Labels come out in Definitions order, which is the order in which event names first
            // appeared.
            foreach (ProjectDefinition definition in Definitions) labels.Add(definition.PackageId());
            return labels;
        }

        /// <summary>
        /// Expand and Collapse act on deviceTree.SelectedNode, which a right-click in a TreeView
        /// does not change, so they affect the selected node rather than the one under the pointer.
        /// </summary>
        private void CreateTreeContextMenu()
        {
            ToolStripMenuItem expandItem = new ToolStripMenuItem();
            expandItem.Text = StringTable.ExpandMenuText();
            expandItem.Click += OnExpandNode;

            ToolStripMenuItem expandAllItem = new ToolStripMenuItem();
            expandAllItem.Text = StringTable.ExpandAllMenuText();
            expandAllItem.Click += OnExpandAllNodes;

            ToolStripMenuItem collapseItem = new ToolStripMenuItem();
            collapseItem.Text = StringTable.CollapseMenuText();
            collapseItem.Click += OnCollapseNode;

            ToolStripMenuItem collapseAllItem = new ToolStripMenuItem();
            collapseAllItem.Text = StringTable.CollapseAllMenuText();
            collapseAllItem.Click += OnCollapseAllNodes;

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Font = Fonts.DefaultFonts.GetMenuFont();
            menu.ForeColor = Fonts.DefaultFonts.GetForeColor();
            menu.Items.Add(expandItem);
            menu.Items.Add(expandAllItem);
            menu.Items.Add(collapseItem);
            menu.Items.Add(collapseAllItem);

            deviceTree.ContextMenuStrip = menu;
        }

        /// <summary>
        /// Builds a four-level tree: type, group, label, then the three config leaves. For example,
        /// a.b.c gives type a, group b and leaf parent a.b.c, while a.b and a both land in type a
        /// under the default group.
        /// </summary>
        private void OnUpdateViewer(List<string> cat)
        {
            Dictionary<string, Dictionary<string, List<TreeNode>>> types = new Dictionary<string, Dictionary<string, List<TreeNode>>>();
            foreach (string lbl in cat)
            {
                GetCommandTypes(lbl, out string type, out string group, out TreeNode node);
                // A null group cannot be a dictionary key, so labels with fewer than three parts
                // share the default group.
                group = group == null ? StringTable.GetString67() : group;
                if (types.ContainsKey(type) == false)
                {
                    Dictionary<string, List<TreeNode>> groups = new Dictionary<string, List<TreeNode>>
                    {
                        { group, new List<TreeNode>(){ node } }
                    };
                    types.Add(type, groups);
                }
                else // type exists
                {
                    Dictionary<string, List<TreeNode>> groups = types[type];

                    if (groups.ContainsKey(group) == false)
                    {
                        groups.Add(group, new List<TreeNode>() { node });
                    }
                    else
                    {
                        groups[group].Add(node);
                    }
                }
            }

            foreach (string type in types.Keys)
            {
                List<TreeNode> groupNodes = new List<TreeNode>();
                foreach (KeyValuePair<string, List<TreeNode>> kvp in types[type])
                {
                    groupNodes.Add(new TreeNode(kvp.Key, kvp.Value.ToArray()));
                }
                TreeNode typeNode = new TreeNode(type, groupNodes.ToArray());
                deviceTree.Nodes.Add(typeNode);
            }

            // Only the top-level type nodes are expanded, which shows their groups but not the
            // labels.
            for (int index = 0; index < deviceTree.Nodes.Count; index++) deviceTree.Nodes[index].Expand();
        }

        private void GetCommandTypes(string lbl, out string type, out string group, out TreeNode node)
        {
            String[] parts = lbl.Split(new[] { '.' });
            type = parts[0];
            // A group is taken only when there are at least three parts: a.b gives type a and no
            // group, and a.b.c gives type a and group b.
            group = 2 >= parts.Length ? null : parts[1];
            node = GetConfigItems(lbl);
        }

        private TreeNode GetConfigItems(string lbl)
        {
            TreeNode config = new TreeNode(StringTable.TestConfigNode());
            TreeNode spec = new TreeNode(StringTable.TestSpecNode());
            TreeNode device = new TreeNode(StringTable.DeviceConfigNode());
            TreeNode[] items = new TreeNode[] { config, spec, device };
            // The three leaf texts are the names that show, save and reload compare against.
            return new TreeNode(lbl, items);
        }

        private TreeNode GetSelectedConfig()
        {
            TreeNode node = deviceTree.SelectedNode;
            // Only nodes without children count as configs; a selected type, group or label node
            // yields null.
            if (node == null) return null;
            else if (node.LastNode != null) return null;
            else return node;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            // Without a matched definition the editor, save, reload and export controls are all
            // disabled together.
            configGroupBox.Enabled = selectedDefinition != null;
            saveButton.Enabled = editor.IsValid;
            stopButton.Enabled = isBusy;
        }

        private void OnExpandNode(object sender, EventArgs e)
        {
            TreeNode node = deviceTree.SelectedNode;
            // Does nothing when no node is selected.
            node?.Expand();
        }

        private void OnExpandAllNodes(object sender, EventArgs e)
        {
            deviceTree.ExpandAll();
        }

        private void OnCollapseNode(object sender, EventArgs e)
        {
            TreeNode node = deviceTree.SelectedNode;
            node?.Collapse();
        }

        private void OnCollapseAllNodes(object sender, EventArgs e)
        {
            deviceTree.CollapseAll();
        }
    }
}
