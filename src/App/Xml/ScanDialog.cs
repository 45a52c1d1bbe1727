/*
 * Shows a Windows Forms dialog that searches for devices, lists them, and returns the one the user
 * picks. A search runs on a thread-pool task, started at startup, by the Search button or by Enter
 * in the address box. RunSearch parses the address, disables the options, and gathers results from
 * each checked mode. It then hands the result list back to the UI thread, which fills FoundDevices
 * and rebinds the list box. Connect or double-click stores SelectedDevice, sets DialogResult and
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;

namespace App.Xml
{
	public class ScanDialog : BaseForm
	{
		private TableLayoutPanel tlpMain;
		private OwnerDrawListBox plbPorts;
		private TableLayoutPanel tlpOptions;
		private StyledLabel2 lblBaudRateCaption;
		private StyledLabel2 lblPortCaption;
		private AddressTextBox txtAddress;
		private AddressTextBox txtBaudRate;
		private IconButton btnBaudRateMenu;
		private StyledLabel2 lblSearchOptions;
		private RadioButton rbModeOne;
		private RadioButton rbModeTwo;
		private RadioButton rbModeThree;
		private StyledLabel2 lblAddressInfo;
		private IconButton btnDefaultAddress;
		private ExtendedButton btnConnect;
		private ExtendedButton btnSearch;
		private StyledLinkLabel lnkDefaultBaudRate;
		private ProgressBar piSearchProgress;

		/// <summary>
		/// Backing field for BaudRate. 1000000 is also the value restored by the constructor and by
		/// the default-rate link.
		/// </summary>
		private uint baudRate = 1000000u;
		/// <summary>
		/// RunSearch writes this field directly, without the Address setter, so a successful search
		/// leaves txtAddress text as the user typed it.
		/// </summary>
		private ConnectionOptions address = ConnectionOptions.GetDefault();
		private IContainer components = null;

		/// <summary>
		/// Values are assigned through the properties, not the fields, so the text boxes show them
		/// from the start.
		/// </summary>
		public ScanDialog()
		{
			InitializeComponent();
			Text = AppHost.AssemblyTitle;
			Icon = AppHost.ApplicationIcon();
			BaudRate = 1000000u;
			Address = ConnectionOptions.GetDefault();
			ModeOneChecked = true;
		}

		public bool ModeOneChecked
		{
			get { return rbModeOne.Checked; }
			set { rbModeOne.Checked = value; }
		}

		public bool ModeTwoChecked
		{
			get { return rbModeTwo.Checked; }
			set { rbModeTwo.Checked = value; }
		}

		public bool ModeThreeChecked
		{
			get { return rbModeThree.Checked; }
			set { rbModeThree.Checked = value; }
		}

		/// <summary>
		/// The setter keeps the field and the read-only text box in step; for example, 115200 shows
		/// as FormatNumber(115200) followed by the unit string.
		/// </summary>
		public uint BaudRate
		{
			get { return baudRate; }
			set
			{
				baudRate = value;
				txtBaudRate.Text = NumberFormatter.FormatNumber(value) + StringTable.BaudRateUnit();
			}
		}

		public ConnectionOptions Address
		{
			get { return address; }
			set
			{
				address = value;
				txtAddress.Text = value.ToDisplayText();
			}
		}

		/// <summary>
		/// The same list instance is the list box's data source; its contents are replaced only
		/// inside RunSearch's show action.
		/// </summary>
		public List<DeviceDescriptor> FoundDevices { get; } = new List<DeviceDescriptor>();

		public DeviceDescriptor SelectedDevice { get; private set; }

		protected override void UpdateState()
		{
			btnConnect.Enabled = plbPorts.SelectedItemValue != null;
		}

		/// <summary>
		/// One method serves both load and save, with the direction chosen by saving. The rate goes
		/// through a local because a property cannot be passed by ref, and is written back through
		/// the setter so a loaded value also updates txtBaudRate.
		/// </summary>
		protected override void SaveState(XmlSettingsStore store, bool saving, string section)
		{
			base.SaveState(store, saving, section);
			store.TransferRadioState(saving, section, StringTable.ModeOneKey(), rbModeOne);
			store.TransferRadioState(saving, section, StringTable.ModeTwoKey(), rbModeTwo);
			store.TransferRadioState(saving, section, StringTable.ModeThreeKey(), rbModeThree);
			store.TransferControlText(saving, section, StringTable.GetString3(), txtAddress);
			uint rate = BaudRate;
			store.TransferUInt(saving, section, StringTable.GetString4(), ref rate);
			BaudRate = rate;
		}

		/// <summary>
		/// Starts a search as soon as the dialog is up, off the UI thread.
		/// </summary>
		protected override void OnStartup()
		{
			base.OnStartup();
			Task.Run(new Action(RunSearch));
		}

		/// <summary>
		/// Callable from the worker thread; Invoke is synchronous, so the controls are disabled
		/// before the search continues. The marquee bar is visible exactly while the controls are
		/// disabled.
		/// </summary>
		private void SetControlsEnabled(bool enabled)
		{
			Action apply = () =>
			{
				tlpOptions.Enabled = enabled;
				btnSearch.Enabled = enabled;
				btnConnect.Enabled = enabled && plbPorts.SelectedItemValue != null;
				piSearchProgress.Visible = !enabled;
				piSearchProgress.Value = 0;
			};
			if (InvokeRequired)
				Invoke(apply);
			else
				apply();
		}

		/// <summary>
		/// An unparsable address returns before the try, so the controls are never disabled and the
		/// finally does not run. Modes append in order one, two, three into a local list that is
		/// copied to FoundDevices on the UI thread.
		/// </summary>
		private void RunSearch()
		{
			ConnectionOptions parsed;
			if (!ConnectionOptions.TryParse(txtAddress.Text, out parsed))
			{
				ShowStatus(StringTable.InvalidAddressMessage());
				return;
			}
			address = parsed;
			try
			{
				ShowStatus(StringTable.GetString67());
				SetControlsEnabled(false);
				// BeginInvoke queues the clear without making the worker wait for it.
				Action clear = new Action(ClearPortList);
				if (plbPorts.InvokeRequired)
					plbPorts.BeginInvoke(clear);
				else
					clear();
				List<DeviceDescriptor> found = new List<DeviceDescriptor>();
				if (ModeOneChecked)
					found.AddRange(DeviceFinder.Find(Address, BaudRate));
				if (ModeTwoChecked)
					found.AddRange(SerialTransport.ProbePorts(Address, BaudRate));
				if (ModeThreeChecked)
					found.AddRange(UdpTransport.DiscoverPeers(Address));
				Action show = () =>
				{
					FoundDevices.Clear();
					FoundDevices.AddRange(found);
					ShowPortList();
				};
				if (plbPorts.InvokeRequired)
					plbPorts.BeginInvoke(show);
				else
					show();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
			finally
			{
				// Runs after success or a reported exception, so the dialog is always re-enabled
				// once a search has begun.
				SetControlsEnabled(true);
			}
		}

		/// <summary>
		/// Unbinds the list and shows a searching caption; DoEvents lets the repaint happen right
		/// away.
		/// </summary>
		private void ClearPortList()
		{
			((OwnerDrawListBox)plbPorts).BoundDataSource = null;
			plbPorts.Caption = StringTable.SearchingCaption();
			plbPorts.Refresh();
			Application.DoEvents();
		}

		/// <summary>
		/// Unbinds first because the same FoundDevices instance is bound again. Zero results are
		/// shown as an error, otherwise the count goes into the status text.
		/// </summary>
		private void ShowPortList()
		{
			((OwnerDrawListBox)plbPorts).BoundDataSource = null;
			plbPorts.Caption = null;
			Application.DoEvents();
			plbPorts.BoundDataSource = FoundDevices;
			plbPorts.Refresh();
			if (FoundDevices.Count == 0)
				ShowError(StringTable.NoDevicesFound());
			else
				ShowStatus(string.Format(StringTable.DevicesFoundFormat(), FoundDevices.Count));
		}

		/// <summary>
		/// Only the text changes; OnAddressTextChanged then revalidates it.
		/// </summary>
		private void OnDefaultAddressClicked(object sender, EventArgs e)
		{
			try
			{
				txtAddress.Text = ConnectionOptions.GetDefault().ToDisplayText();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		/// <summary>
		/// Builds a new menu of eight fixed rates on each click. Each item's Tag holds its rate as
		/// a uint for OnBaudRateItemClicked. The point (Width, Height+4) with BelowLeft opens the
		/// menu just under the button, aligned to its right edge.
		/// </summary>
		private void OnBaudRateMenuClicked(object sender, EventArgs e)
		{
			ContextMenuStrip menu = new ContextMenuStrip
			{
				RenderMode = ToolStripRenderMode.System,
				ShowImageMargin = false,
				Font = FontFactory.GetFont(ProcessStep.Medium)
			};
			uint[] rates = new uint[] { 9600u, 19200u, 57600u, 115200u, 230400u, 460800u, 921600u, 1000000u };
			foreach (uint rate in rates)
			{
				ToolStripMenuItem item = new ToolStripMenuItem
				{
					Text = NumberFormatter.FormatNumber(rate) + StringTable.BaudRateUnit(),
					Tag = rate
				};
				item.Click += new EventHandler(OnBaudRateItemClicked);
				menu.Items.Add(item);
			}
			Point location = new Point(btnBaudRateMenu.Width, btnBaudRateMenu.Height + 4);
			menu.Show(btnBaudRateMenu, location, ToolStripDropDownDirection.BelowLeft);
		}

		private void OnBaudRateItemClicked(object sender, EventArgs e)
		{
			BaudRate = (uint)((ToolStripMenuItem)sender).Tag;
		}

		private void OnDefaultBaudRateClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			BaudRate = 1000000u;
		}

		private void OnSearchClicked(object sender, EventArgs e)
		{
			Task.Run(new Action(RunSearch));
		}

		/// <summary>
		/// With no selection the dialog closes with Cancel and SelectedDevice is null.
		/// </summary>
		private void OnConnectClicked(object sender, EventArgs e)
		{
			object selected = plbPorts.SelectedItemValue;
			SelectedDevice = selected == null ? null : (DeviceDescriptor)selected;
			DialogResult = selected == null ? DialogResult.Cancel : DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Validates on every change and only recolors the border and info label; the parsed value
		/// is not stored here.
		/// </summary>
		private void OnAddressTextChanged(object sender, EventArgs e)
		{
			try
			{
				ConnectionOptions parsed;
				if (ConnectionOptions.TryParse(txtAddress.Text, out parsed))
				{
					txtAddress.BorderColorScheme = ItemKind.Success;
					lblAddressInfo.ForeColorScheme = ItemKind.Info;
					lblAddressInfo.Text = string.Format(StringTable.AddressInfoFormat(), parsed.GetDescription());
				}
				else
				{
					txtAddress.BorderColorScheme = ItemKind.Danger;
					lblAddressInfo.ForeColorScheme = ItemKind.Danger;
					lblAddressInfo.Text = StringTable.InvalidAddressText();
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		/// <summary>
		/// Handled stops the Enter key from getting its default handling.
		/// </summary>
		private void OnAddressKeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == Convert.ToChar(Keys.Return))
				{
					e.Handled = true;
					Task.Run(new Action(RunSearch));
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		private void OnPortDoubleClicked(object sender, EventArgs e)
		{
			if (plbPorts.SelectedItemValue != null)
			{
				SelectedDevice = (DeviceDescriptor)plbPorts.SelectedItemValue;
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// tlpMain has three columns: the port list spans two rows on the left, the options span
		/// two columns on the right, and the progress bar spans the bottom row.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.btnSearch = new App.Controls.ExtendedButton();
			this.btnConnect = new App.Controls.ExtendedButton();
			this.plbPorts = new App.Controls.OwnerDrawListBox();
			this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
			this.lblBaudRateCaption = new App.Controls.StyledLabel2();
			this.lblPortCaption = new App.Controls.StyledLabel2();
			this.txtAddress = new App.Controls.AddressTextBox();
			this.txtBaudRate = new App.Controls.AddressTextBox();
			this.btnBaudRateMenu = new App.Editor.IconButton();
			this.lblSearchOptions = new App.Controls.StyledLabel2();
			this.rbModeOne = new System.Windows.Forms.RadioButton();
			this.rbModeTwo = new System.Windows.Forms.RadioButton();
			this.rbModeThree = new System.Windows.Forms.RadioButton();
			this.lblAddressInfo = new App.Controls.StyledLabel2();
			this.btnDefaultAddress = new App.Editor.IconButton();
			this.lnkDefaultBaudRate = new App.Controls.StyledLinkLabel();
			this.piSearchProgress = new System.Windows.Forms.ProgressBar();
			this.tlpMain.SuspendLayout();
			this.tlpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 3;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.81377F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.18623F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpMain.Controls.Add(this.btnSearch, 1, 1);
			this.tlpMain.Controls.Add(this.btnConnect, 2, 1);
			this.tlpMain.Controls.Add(this.plbPorts, 0, 0);
			this.tlpMain.Controls.Add(this.tlpOptions, 1, 0);
			this.tlpMain.Controls.Add(this.piSearchProgress, 0, 2);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 37);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.Padding = new System.Windows.Forms.Padding(16, 16, 16, 8);
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tlpMain.Size = new System.Drawing.Size(684, 392);
			this.tlpMain.TabIndex = 2;
			// 
			// btnSearch
			// 
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSearch.Location = new System.Drawing.Point(418, 342);
			this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(120, 32);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "포트 찾기(&S)";
			this.btnSearch.Click += new System.EventHandler(this.OnSearchClicked);
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(544, 342);
			this.btnConnect.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(120, 32);
			this.btnConnect.TabIndex = 0;
			this.btnConnect.Text = "연결(&C)";
			this.btnConnect.Click += new System.EventHandler(this.OnConnectClicked);
			// 
			// plbPorts
			// 
			this.plbPorts.AutoSize = true;
			this.plbPorts.BoundDisplayMember = StringTable.GetString67();
			this.plbPorts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plbPorts.Location = new System.Drawing.Point(19, 24);
			this.plbPorts.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.plbPorts.Name = "plbPorts";
			this.tlpMain.SetRowSpan(this.plbPorts, 2);
			this.plbPorts.Size = new System.Drawing.Size(350, 344);
			this.plbPorts.TabIndex = 0;
			this.plbPorts.BoundValueMember = StringTable.GetString67();
			this.plbPorts.FontSize = App.Editor.ProcessStep.Medium;
			this.plbPorts.DoubleClick += new System.EventHandler(this.OnPortDoubleClicked);
			// 
			// tlpOptions
			// 
			this.tlpOptions.AutoSize = true;
			this.tlpOptions.ColumnCount = 3;
			this.tlpMain.SetColumnSpan(this.tlpOptions, 2);
			this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tlpOptions.Controls.Add(this.lblBaudRateCaption, 0, 7);
			this.tlpOptions.Controls.Add(this.lblPortCaption, 0, 4);
			this.tlpOptions.Controls.Add(this.txtAddress, 1, 4);
			this.tlpOptions.Controls.Add(this.txtBaudRate, 1, 7);
			this.tlpOptions.Controls.Add(this.btnBaudRateMenu, 2, 7);
			this.tlpOptions.Controls.Add(this.lblSearchOptions, 0, 0);
			this.tlpOptions.Controls.Add(this.rbModeOne, 1, 0);
			this.tlpOptions.Controls.Add(this.rbModeTwo, 1, 1);
			this.tlpOptions.Controls.Add(this.rbModeThree, 1, 2);
			this.tlpOptions.Controls.Add(this.lblAddressInfo, 1, 5);
			this.tlpOptions.Controls.Add(this.btnDefaultAddress, 2, 4);
			this.tlpOptions.Controls.Add(this.lnkDefaultBaudRate, 1, 8);
			this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpOptions.Location = new System.Drawing.Point(375, 19);
			this.tlpOptions.Name = "tlpOptions";
			this.tlpOptions.Padding = new System.Windows.Forms.Padding(20, 12, 0, 0);
			this.tlpOptions.RowCount = 10;
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpOptions.Size = new System.Drawing.Size(290, 317);
			this.tlpOptions.TabIndex = 1;
			// 
			// lblBaudRateCaption
			// 
			this.lblBaudRateCaption.AutoSize = true;
			this.lblBaudRateCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBaudRateCaption.Location = new System.Drawing.Point(23, 180);
			this.lblBaudRateCaption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 1);
			this.lblBaudRateCaption.Name = "lblBaudRateCaption";
			this.lblBaudRateCaption.Size = new System.Drawing.Size(76, 20);
			this.lblBaudRateCaption.TabIndex = 0;
			this.lblBaudRateCaption.Text = StringTable.BaudRateCaption();
			this.lblBaudRateCaption.FontSize = App.Editor.ProcessStep.Medium;
			// 
			// lblPortCaption
			// 
			this.lblPortCaption.AutoSize = true;
			this.lblPortCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPortCaption.Location = new System.Drawing.Point(23, 118);
			this.lblPortCaption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 1);
			this.lblPortCaption.Name = "lblPortCaption";
			this.lblPortCaption.Size = new System.Drawing.Size(76, 20);
			this.lblPortCaption.TabIndex = 2;
			this.lblPortCaption.Text = StringTable.GetString779();
			this.lblPortCaption.FontSize = App.Editor.ProcessStep.Medium;
			// 
			// txtAddress
			// 
			this.txtAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAddress.Location = new System.Drawing.Point(105, 115);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.txtAddress.Size = new System.Drawing.Size(150, 26);
			this.txtAddress.TabIndex = 3;
			this.txtAddress.Text = StringTable.DefaultAddressText();
			this.txtAddress.FontSize = App.Editor.ProcessStep.Medium;
			this.txtAddress.AddTextChangedHandler(new System.EventHandler(this.OnAddressTextChanged));
			this.txtAddress.AttachHandler(new System.Windows.Forms.KeyPressEventHandler(this.OnAddressKeyPress));
			// 
			// txtBaudRate
			// 
			this.txtBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtBaudRate.Location = new System.Drawing.Point(105, 177);
			this.txtBaudRate.Name = "txtBaudRate";
			this.txtBaudRate.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.txtBaudRate.Size = new System.Drawing.Size(150, 26);
			this.txtBaudRate.TabIndex = 5;
			this.txtBaudRate.Text = StringTable.BaudRateText();
			this.txtBaudRate.ForeColorScheme = App.Editor.ItemKind.Accent;
			this.txtBaudRate.FontSize = App.Editor.ProcessStep.Medium;
			this.txtBaudRate.IsReadOnly = true;
			// 
			// btnBaudRateMenu
			// 
			this.btnBaudRateMenu.Location = new System.Drawing.Point(261, 177);
			this.btnBaudRateMenu.Name = "btnBaudRateMenu";
			this.btnBaudRateMenu.Size = new System.Drawing.Size(25, 25);
			this.btnBaudRateMenu.TabIndex = 6;
			this.btnBaudRateMenu.IconColor = App.Editor.ItemKind.Plain;
			this.btnBaudRateMenu.IconCode = App.Editor.StatusCode.DropDown;
			this.btnBaudRateMenu.IconSize = 14F;
			this.btnBaudRateMenu.IconStyle = System.Drawing.FontStyle.Bold;
			this.btnBaudRateMenu.Click += new System.EventHandler(this.OnBaudRateMenuClicked);
			// 
			// lblSearchOptions
			// 
			this.lblSearchOptions.AutoSize = true;
			this.lblSearchOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSearchOptions.Location = new System.Drawing.Point(23, 16);
			this.lblSearchOptions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 1);
			this.lblSearchOptions.Name = "lblSearchOptions";
			this.lblSearchOptions.Size = new System.Drawing.Size(76, 20);
			this.lblSearchOptions.TabIndex = 7;
			this.lblSearchOptions.Text = "검색 옵션";
			this.lblSearchOptions.FontSize = App.Editor.ProcessStep.Medium;
			// 
			// rbModeOne
			// 
			this.rbModeOne.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbModeOne.Font = new System.Drawing.Font(StringTable.GetString294(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbModeOne.Location = new System.Drawing.Point(108, 15);
			this.rbModeOne.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.rbModeOne.Name = "rbModeOne";
			this.rbModeOne.Size = new System.Drawing.Size(147, 24);
			this.rbModeOne.TabIndex = 8;
			this.rbModeOne.Text = "모든 시리얼 포트 찾기";
			this.rbModeOne.UseVisualStyleBackColor = true;
			// 
			// rbModeTwo
			// 
			this.rbModeTwo.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbModeTwo.Font = new System.Drawing.Font(StringTable.GetString294(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbModeTwo.Location = new System.Drawing.Point(108, 45);
			this.rbModeTwo.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.rbModeTwo.Name = "rbModeTwo";
			this.rbModeTwo.Size = new System.Drawing.Size(147, 24);
			this.rbModeTwo.TabIndex = 8;
			this.rbModeTwo.Text = "디바이스 MAC으로 찾기";
			this.rbModeTwo.UseVisualStyleBackColor = true;
			// 
			// rbModeThree
			// 
			this.rbModeThree.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbModeThree.Font = new System.Drawing.Font(StringTable.GetString294(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbModeThree.Location = new System.Drawing.Point(108, 75);
			this.rbModeThree.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.rbModeThree.Name = "rbModeThree";
			this.rbModeThree.Size = new System.Drawing.Size(147, 24);
			this.rbModeThree.TabIndex = 8;
			this.rbModeThree.Text = "디바이스 이름으로 찾기";
			this.rbModeThree.UseVisualStyleBackColor = true;
			// 
			// lblAddressInfo
			// 
			this.lblAddressInfo.AutoSize = true;
			this.tlpOptions.SetColumnSpan(this.lblAddressInfo, 2);
			this.lblAddressInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAddressInfo.Location = new System.Drawing.Point(105, 146);
			this.lblAddressInfo.Name = "lblAddressInfo";
			this.lblAddressInfo.Size = new System.Drawing.Size(182, 17);
			this.lblAddressInfo.TabIndex = 9;
			this.lblAddressInfo.Text = StringTable.AddressInfoText();
			// 
			// btnDefaultAddress
			// 
			this.btnDefaultAddress.Location = new System.Drawing.Point(261, 115);
			this.btnDefaultAddress.Name = "btnDefaultAddress";
			this.btnDefaultAddress.Size = new System.Drawing.Size(25, 25);
			this.btnDefaultAddress.TabIndex = 18;
			this.btnDefaultAddress.IconColor = App.Editor.ItemKind.Plain;
			this.btnDefaultAddress.IconCode = App.Editor.StatusCode.Reset;
			this.btnDefaultAddress.IconSize = 14F;
			this.btnDefaultAddress.Click += new System.EventHandler(this.OnDefaultAddressClicked);
			// 
			// lnkDefaultBaudRate
			// 
			this.lnkDefaultBaudRate.AutoSize = true;
			this.lnkDefaultBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.lnkDefaultBaudRate.Location = new System.Drawing.Point(105, 206);
			this.lnkDefaultBaudRate.Name = "lnkDefaultBaudRate";
			this.lnkDefaultBaudRate.Size = new System.Drawing.Size(150, 17);
			this.lnkDefaultBaudRate.TabIndex = 19;
			this.lnkDefaultBaudRate.TabStop = true;
			this.lnkDefaultBaudRate.Text = StringTable.DefaultBaudRateText();
			this.lnkDefaultBaudRate.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lnkDefaultBaudRate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDefaultBaudRateClicked);
			// 
			// piSearchProgress
			// 
			this.tlpMain.SetColumnSpan(this.piSearchProgress, 3);
			this.piSearchProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.piSearchProgress.Location = new System.Drawing.Point(19, 379);
			this.piSearchProgress.MarqueeAnimationSpeed = 20;
			this.piSearchProgress.Name = "piSearchProgress";
			this.piSearchProgress.Size = new System.Drawing.Size(646, 2);
			this.piSearchProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.piSearchProgress.TabIndex = 2;
			this.piSearchProgress.Visible = false;
			// 
			// ScanDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(684, 461);
			this.Controls.Add(this.tlpMain);
			this.HelpText = "@@in_COM 설정";
			this.MaximumSize = new System.Drawing.Size(700, 500);
			this.MinimumSize = new System.Drawing.Size(700, 500);
			this.Name = "ScanDialog";
			this.ShowInTaskbar = false;
			this.Text = "ScanDialog";
			this.UseHelpButton = true;
			this.UseNoButton = false;
			this.Controls.SetChildIndex(this.tlpMain, 0);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.tlpOptions.ResumeLayout(false);
			this.tlpOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
