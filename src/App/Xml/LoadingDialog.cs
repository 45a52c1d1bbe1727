/*
 * Lists the device descriptors found for an argument list and lets the user pick one, returning it
 * through SelectedItem with an OK dialog result. Loading runs on a pool thread at startup and on
 * each refresh click. The search stays off the UI thread, while control changes are posted back to
 * it with BeginInvoke. During a load the buttons are disabled and a marquee bar shows, and the
 * finally step restores them even when the search throws.
 */
namespace App.Xml {
public class LoadingDialog : App.Editor.BaseForm{

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private App.Controls.OwnerDrawListBox itemListBox;
		private App.Controls.ExtendedButton okButton;
		private App.Controls.ExtendedButton refreshButton;
		private System.Windows.Forms.ProgressBar progressBar;

		protected override void SaveState(App.Interop.XmlSettingsStore settings, bool succeeded, string message)
		{
			base.SaveState(settings, succeeded, message);
		}

		/// <summary>
		/// Wraps the flag in a BusyStateUpdater so it can be applied on the UI thread. From another
		/// thread the call is queued and returns at once; otherwise it runs inline. Passing false
		/// disables both buttons and shows the progress bar, and true re-enables them.
		/// </summary>
		private void SetBusyState(bool enabled)
		{
			LoadingDialog.BusyStateUpdater updater = new LoadingDialog.BusyStateUpdater();
			updater.Owner = this;
			updater.IsBusy = enabled;
			System.Action apply = new System.Action(updater.ApplyBusyState);
			if (this.InvokeRequired)
			{
				this.BeginInvoke((System.Delegate)apply);
				return;
			}
			apply();
		}

		private System.ComponentModel.IContainer components = null;

		public LoadingDialog(App.Controls.ArgumentList source)
		{
			this.InitializeComponent();
			this.Text = App.Interop.AppHost.AssemblyTitle;
			this.Icon = App.Interop.AppHost.ApplicationIcon();
			this.Source = source;
		}

		protected override void OnStartup()
		{
			base.OnStartup();
			System.Threading.Tasks.Task.Run(new System.Action(this.LoadItems));
		}

		private void RefreshButton_Click(object sender, System.EventArgs e)
		{
			System.Threading.Tasks.Task.Run(new System.Action(this.LoadItems));
		}

		/// <summary>
		/// Closes with OK even when nothing is selected, and SelectedItem then keeps whatever value
		/// it had, null if it was never set.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (this.itemListBox.SelectedItemValue != null)
			{
				this.SelectedItem = (App.Controls.DeviceDescriptor)this.itemListBox.SelectedItemValue;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Unlike the OK button, a double click with no selection does nothing.
		/// </summary>
		private void ItemListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.itemListBox.SelectedItemValue != null)
			{
				this.SelectedItem = (App.Controls.DeviceDescriptor)this.itemListBox.SelectedItemValue;
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.okButton = new App.Controls.ExtendedButton();
			this.itemListBox = new App.Controls.OwnerDrawListBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.refreshButton = new App.Controls.ExtendedButton();
			this.tableLayoutPanel.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10f));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.okButton, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.itemListBox, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.progressBar, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.refreshButton, 2, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 37);
			this.tableLayoutPanel.Name = App.Strings.StringTable.TableLayoutPanelName();
			this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(16, 16, 16, 8);
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.tableLayoutPanel.Size = new System.Drawing.Size(464, 212);
			this.tableLayoutPanel.TabIndex = 2;
			this.okButton.Location = new System.Drawing.Point(325, 162);
			this.okButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.okButton.Name = App.Strings.StringTable.OkButtonName();
			this.okButton.Size = new System.Drawing.Size(120, 32);
			this.okButton.TabIndex = 0;
			this.okButton.Text = App.Strings.StringTable.OkButtonText();
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			this.itemListBox.BoundDisplayMember = App.Strings.StringTable.GetString67();
			this.itemListBox.Location = new System.Drawing.Point(19, 19);
			this.itemListBox.Name = App.Strings.StringTable.ListBoxName();
			this.tableLayoutPanel.SetRowSpan(this.itemListBox, 3);
			this.itemListBox.Size = new System.Drawing.Size(290, 164);
			this.itemListBox.TabIndex = 0;
			this.itemListBox.BoundValueMember = App.Strings.StringTable.GetString67();
			this.itemListBox.FontSize = App.Editor.ProcessStep.Large;
			this.itemListBox.DoubleClick += new System.EventHandler(this.ItemListBox_DoubleClick);
			this.tableLayoutPanel.SetColumnSpan(this.progressBar, 3);
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.progressBar.Location = new System.Drawing.Point(19, 199);
			this.progressBar.MarqueeAnimationSpeed = 20;
			this.progressBar.Name = App.Strings.StringTable.ProgressBarName();
			this.progressBar.Size = new System.Drawing.Size(426, 2);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 2;
			this.progressBar.Visible = false;
			this.refreshButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.refreshButton.Location = new System.Drawing.Point(325, 117);
			this.refreshButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.refreshButton.Name = App.Strings.StringTable.RefreshButtonName();
			this.refreshButton.Size = new System.Drawing.Size(120, 32);
			this.refreshButton.TabIndex = 1;
			this.refreshButton.Text = App.Strings.StringTable.RefreshButtonText();
			this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(464, 281);
			this.Controls.Add(this.tableLayoutPanel);
			this.HeaderText = App.Strings.StringTable.HeaderText();
			this.MaximumSize = new System.Drawing.Size(480, 320);
			this.MinimumSize = new System.Drawing.Size(480, 320);
			this.Name = App.Strings.StringTable.FormTitle();
			this.ShowInTaskbar = false;
			this.Text = App.Strings.StringTable.FormTitle();
			base.ShowHeader = true;
			this.ShowFooter = false;
			this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
			this.tableLayoutPanel.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Keeps OK usable only while a row is selected.
		/// </summary>
		protected override void UpdateState()
		{
			this.okButton.Enabled = this.itemListBox.SelectedItemValue != null;
		}

		public App.Controls.ArgumentList Source { get; private set; }

		public System.Collections.Generic.List<App.Controls.DeviceDescriptor> Items { get; } = new System.Collections.Generic.List<App.Controls.DeviceDescriptor>();

		public App.Controls.DeviceDescriptor SelectedItem { get; private set; }

		/// <summary>
		/// Runs on a pool thread from Task.Run. The list shows the loading caption before FindAll
		/// runs. Items is replaced only inside the posted action, so the bound list box never sees
		/// it half filled.
		/// </summary>
		private void LoadItems()
		{
			try
			{
				this.ShowStatus(App.Strings.StringTable.GetString67());
				this.SetBusyState(false);
				System.Action action = new System.Action(this.ShowLoadingCaption);
				if (this.itemListBox.InvokeRequired)
				{
					this.itemListBox.BeginInvoke((System.Delegate)action);
				}
				else
				{
					action();
				}
				// Materialized into a local list so the lambda below swaps in a complete result in
				// one step.
				System.Collections.Generic.List<App.Controls.DeviceDescriptor> found = new System.Collections.Generic.List<App.Controls.DeviceDescriptor>(App.Controls.DeviceDescriptor.FindAll(this.Source));
				System.Action action2 = new System.Action(() =>
				{
					this.Items.Clear();
					this.Items.AddRange(found);
					this.ShowLoadedItems();
				});
				if (this.itemListBox.InvokeRequired)
				{
					this.itemListBox.BeginInvoke((System.Delegate)action2);
				}
				else
				{
					action2();
				}
			}
			catch (System.Exception ex)
			{
				// Errors are reported rather than rethrown, since nothing awaits this task.
				App.Interop.ErrorReporter.Report(ex);
			}
			finally
			{
				// Runs on success and failure alike, so the buttons never stay disabled after a
				// load.
				this.SetBusyState(true);
			}
		}

		private void ShowLoadingCaption()
		{
			((App.Controls.OwnerDrawListBox)this.itemListBox).BoundDataSource = null;
			this.itemListBox.Caption = App.Strings.StringTable.LoadingCaption();
			this.itemListBox.Refresh();
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Unbinding first makes the assignment below a change of source, even though Items is the
		/// same list object on every load. An empty result shows an error; otherwise, with 3 items,
		/// the status is ItemsFoundFormat filled with 3.
		/// </summary>
		private void ShowLoadedItems()
		{
			((App.Controls.OwnerDrawListBox)this.itemListBox).BoundDataSource = null;
			((App.Controls.OwnerDrawListBox)this.itemListBox).Caption = null;
			System.Windows.Forms.Application.DoEvents();
			this.itemListBox.BoundDataSource = this.Items;
			this.itemListBox.Refresh();
			if (this.Items.Count == 0)
			{
				this.ShowError(App.Strings.StringTable.NoItemsFoundMessage());
				return;
			}
			this.ShowStatus(string.Format(App.Strings.StringTable.ItemsFoundFormat(), this.Items.Count));
		}

		private sealed class BusyStateUpdater
		{
			public LoadingDialog Owner;

			public bool IsBusy;

			internal void ApplyBusyState()
			{
				LoadingDialog owner = this.Owner;
				owner.refreshButton.Enabled = this.IsBusy;
				// OK comes back enabled only if a row is still selected when loading ends.
				owner.okButton.Enabled = (this.IsBusy && owner.itemListBox.SelectedItemValue != null);
				owner.progressBar.Visible = !this.IsBusy;
				owner.progressBar.Value = 0;
			}
		}
	}
}
