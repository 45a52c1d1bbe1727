/*
 * Edits a serial device's settings through a form that keeps two SerialSettings copies:
 * deviceSettings holds the last values read from or written to the device, and settings is the
 * copy the controls edit. Reading (OnSettingsSaved) fills both copies from the active session. The
 * drop-down menus and the text-change validators write into settings, and WriteSettings sends
 * settings to the device and then copies it into deviceSettings. HasChanges compares the two
 * copies and drives the unsaved label, the write link and the close prompt. Settings can also be
 * saved to or loaded from XML files under StoragePath, which SyncSettings persists. Session setup
 * in ShowEditor and OnVisibilityChanged shares serverName, timeoutMilliseconds and currentOptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Strings;
using App.Interop;
using App.Editor;
using App.Controls;
using Allocation;
using App.Xml;
using Instruments;

namespace App.Views;

public class DocumentEditorForm : SessionSettingsForm
{
	private TableLayoutPanel mainLayout;

	private TableLayoutPanel actionsLayout;

	private StyledLinkLabel readLink;

	private StyledLinkLabel writeLink;

	private StyledLinkLabel openLink;

	private StyledLinkLabel saveLink;

	private TableLayoutPanel settingsLayout;

	private TitledGroupBox displayGroup;

	private TitledGroupBox rangeGroup;

	private TitledGroupBox outputGroup;

	private TableLayoutPanel displayLayout;

	private StyledLabel2 fontLabel;

	private StyledLabel2 addressLabel;

	private StyledLabel2 baudRateLabel;

	private StyledLabel2 reportLabel;

	private AddressTextBox addressBox;

	private StyledLabel2 addressHint;

	private StyledLabel2 reportHint;

	private TableLayoutPanel rangeLayout;

	private StyledLabel2 offsetLabel;

	private StyledLabel2 spanLabel;

	private AddressTextBox offsetBox;

	private AddressTextBox spanBox;

	private StyledLabel2 offsetHint;

	private StyledLabel2 spanHint;

	private TableLayoutPanel outputLayout;

	private StyledLabel2 displayModeLabel;

	private StyledLabel2 idLabel;

	private StyledLabel2 scaleLabel;

	private AddressTextBox idBox;

	private AddressTextBox scaleBox;

	private StyledLabel2 logLabel;

	private StyledLabel2 displayModeHint;

	private StyledLabel2 idHint;

	private StyledLabel2 scaleHint;

	private StyledLabel2 logHint;

	private AddressTextBox fontBox;

	private IconButton fontButton;

	private AddressTextBox baudRateBox;

	private IconButton baudRateButton;

	private AddressTextBox reportBox;

	private IconButton reportButton;

	private AddressTextBox displayModeBox;

	private IconButton displayModeButton;

	private AddressTextBox logBox;

	private IconButton logButton;

	private StyledLabel2 unsavedLabel;

	private IconButton addressError;

	private IconButton offsetError;

	private IconButton spanError;

	private IconButton idError;

	private IconButton scaleError;

	private AddressTextBox enabledBox;

	private IconButton enabledButton;

	private StyledLabel2 enabledLabel;

	private StyledLinkLabel openFolderLink;

	private StyledLinkLabel chooseFolderLink;

	private StyledLabel2 modeLabel;

	private AddressTextBox modeBox;

	private IconButton modeButton;

	private StyledLabel2 firmwareHint;

	/// <summary>
	/// Static, so every instance shares one folder. It starts as a subfolder of the logs folder, is
	/// replaced by ChooseStorageFolder and is read or written by SyncSettings.
	/// </summary>
	public static string StoragePath = Path.Combine(AppHost.LogsFolder(), StringTable.StorageFolderName());

	/// <summary>
	/// Working copy that the controls edit. It is null until a read succeeds, and set back to null
	/// when a read fails, which disables the settings panel.
	/// </summary>
	private SerialSettings settings;

	/// <summary>
	/// Last known device state, used as the baseline for HasChanges. When it is null, HasChanges
	/// reports no changes.
	/// </summary>
	private SerialSettings deviceSettings;

	private readonly IContainer components = null;

	/// <summary>
	/// Each menu item carries its value in Tag. The click handler casts Tag back and writes it into
	/// settings.FlowControl. The read-only box shows the new value only after UpdateControls runs.
	/// </summary>
	private void ShowFontMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		ExportMode[] array = new ExportMode[2] { ExportMode.font_Bebas_Neue, ExportMode.font_Fjalla_One };
		foreach (ExportMode tag in array)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = ConnectionTypeExtensions.ToDisplayString(tag).ToUpper(),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.FlowControl = (ExportMode)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.fontButton);
	}

	/// <summary>
	/// Same Tag pattern as the other menus, with three values written to settings.Parity. The
	/// button that opens this menu is hidden unless CanChangeMode is true.
	/// </summary>
	private void ShowModeMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		OutputMode[] array = new OutputMode[3]
		{
			OutputMode.Digital,
			OutputMode.Analog,
			OutputMode.Mini
		};
		foreach (OutputMode tag in array)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = ModeExtensions.ToText(tag).ToUpper(),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.Parity = (OutputMode)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.modeButton);
	}

	/// <summary>
	/// Builds one item per entry of SerialSettings.SupportedBaudRates. Tag holds a boxed uint, so
	/// the handler must unbox it as uint, not int.
	/// </summary>
	private void ShowBaudRateMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		List<uint> list = SerialSettings.SupportedBaudRates;
		foreach (uint tag in list)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = string.Format(StringTable.BaudRateFormat(), tag),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.BaudRate = (uint)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.baudRateButton);
	}

	/// <summary>
	/// On/Off choice written to settings.ReportEnabled. The same two-item pattern is repeated for
	/// the log and enabled menus.
	/// </summary>
	private void ShowReportMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		bool[] array = new bool[2] { true, false };
		foreach (bool tag in array)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = (tag ? StringTable.OnText() : StringTable.OffText()),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.ReportEnabled = (bool)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.reportButton);
	}

	private void ShowDisplayModeMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		DisplayMode[] array = new DisplayMode[2]
		{
			DisplayMode.Alphanumeric,
			DisplayMode.Numeric
		};
		foreach (DisplayMode tag in array)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = ModeConverter.ToModeName(tag).ToUpper(),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.PortConfig.Mode = (DisplayMode)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.displayModeButton);
	}

	private void ShowLogMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		bool[] array = new bool[2] { true, false };
		foreach (bool tag in array)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = (tag ? StringTable.OnText() : StringTable.OffText()),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.LogEnabled = (bool)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.logButton);
	}

	/// <summary>
	/// A failed byte.TryParse leaves result at 0. Because &amp;= does not short-circuit,
	/// IsValidAddress(0) still runs, but valid stays false. An invalid entry shows the error icon
	/// and stores 0 rather than keeping the previous address. For example, "300" overflows a byte
	/// and stores 0.
	/// </summary>
	private void ValidateAddress()
	{
		try
		{
			bool valid = true;
			string s = this.addressBox.Text;
			byte result;
			valid &= byte.TryParse(s, out result);
			valid &= this.settings.IsValidAddress(result);
			this.addressError.Visible = !valid;
			this.settings.SlaveAddress = (valid ? result : ((byte)0));
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	/// <summary>
	/// Offset is stored only when it parses and IsNonNegative accepts it. Otherwise the last good
	/// value is kept. Afterwards the span error icon is recomputed from the stored Span, so it
	/// reflects any new Offset without waiting for the span box to change.
	/// </summary>
	private void ValidateOffset()
	{
		try
		{
			bool valid = true;
			string s = this.offsetBox.Text;
			double result;
			valid &= this.TryParseDouble(s, out result);
			valid &= this.settings.IsNonNegative(result);
			this.offsetError.Visible = !valid;
			if (valid)
			{
				this.settings.Offset = result;
			}
			this.spanError.Visible = !this.settings.IsBelowLimit(this.settings.Span);
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	/// <summary>
	/// Unlike the address, an invalid span leaves the stored Span unchanged and only shows the
	/// error icon.
	/// </summary>
	private void ValidateSpan()
	{
		try
		{
			bool valid = true;
			string s = this.spanBox.Text;
			double result;
			valid &= this.TryParseDouble(s, out result);
			valid &= this.settings.IsBelowLimit(result);
			this.spanError.Visible = !valid;
			if (valid)
			{
				this.settings.Span = result;
			}
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	/// <summary>
	/// The text must pass both the SizeFormatter check and IsValidLabel. On failure the label is
	/// set to null instead of keeping the old text.
	/// </summary>
	private void ValidateId()
	{
		try
		{
			string s = this.idBox.Text;
			bool valid = true;
			valid &= SizeFormatter.IsValidText(s);
			valid &= this.settings.IsValidLabel(s);
			this.idError.Visible = !valid;
			this.settings.PortConfig.Label = valid ? s : null;
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	/// <summary>
	/// An invalid entry stores -1.0 in Level rather than leaving the previous value.
	/// </summary>
	private void ValidateScale()
	{
		try
		{
			bool valid = true;
			string s = this.scaleBox.Text;
			double result;
			valid &= this.TryParseDouble(s, out result);
			valid &= this.settings.IsValidScale(result);
			this.scaleError.Visible = !valid;
			this.settings.PortConfig.Level = valid ? result : (-1.0);
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	private void ShowEnabledMenu()
	{
		ContextMenuStrip contextMenuStrip = this.CreateMenu();
		bool[] array = new bool[2] { true, false };
		foreach (bool tag in array)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
			{
				Text = (tag ? StringTable.OnText() : StringTable.OffText()),
				Tag = tag
			};
			toolStripMenuItem.Click += delegate(object sender, EventArgs e)
			{
				this.settings.PortConfig.Enabled = (bool)((ToolStripMenuItem)sender).Tag;
			};
			contextMenuStrip.Items.Add(toolStripMenuItem);
		}
		this.ShowMenu(contextMenuStrip, this.enabledButton);
	}

	/// <summary>
	/// Shared styling for every drop-down: system renderer, no image margin, regular font.
	/// </summary>
	[SpecialName]
	private ContextMenuStrip CreateMenu()
	{
		return new ContextMenuStrip
		{
			RenderMode = ToolStripRenderMode.System,
			ShowImageMargin = false,
			Font = FontFactory.GetFont(ProcessStep.Regular)
		};
	}

	/// <summary>
	/// Anchors the menu at the control's bottom-right corner, 4 px lower, and opens it below-left
	/// so its right edge lines up with the button. For a 32×26 button the point is (32, 30).
	/// </summary>
	private void ShowMenu(ContextMenuStrip menu, Control anchor)
	{
		Point point = default(Point);
		point.X = anchor.Width;
		point.Y = anchor.Height + 4;
		Point point2 = point;
		menu.Show(anchor, point2, ToolStripDropDownDirection.BelowLeft);
	}

	/// <summary>
	/// Commas become dots before invariant parsing, so "1,5" and "1.5" both give 1.5.
	/// NumberStyles.Float allows no group separators, so "1,000.5" becomes "1.000.5" and fails.
	/// </summary>
	private bool TryParseDouble(string text, out double value)
	{
		NumberFormatInfo invariantInfo = NumberFormatInfo.InvariantInfo;
		NumberStyles style = NumberStyles.Float;
		string s = text.Replace(',', '.');
		return double.TryParse(s, style, invariantInfo, out value);
	}

	/// <summary>
	/// The loaded file replaces settings with a fresh object but leaves deviceSettings alone.
	/// HasChanges then compares the file's values with the device, and writing stays a separate
	/// step. Load or parse errors are reported and shown instead of thrown.
	/// </summary>
	private void OpenSettingsFile()
	{
		try
		{
			string text = StoragePath;
			if (!Directory.Exists(text))
			{
				text = StoragePath;
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.AddExtension = false;
			string filter = StringTable.SettingsFileFilter();
			openFileDialog.Filter = filter;
			openFileDialog.Title = StringTable.OpenSettingsTitle();
			openFileDialog.InitialDirectory = text;
			DialogResult dialogResult = openFileDialog.ShowDialog(AppHost.MainControl());
			if (DialogResult.OK != dialogResult)
			{
				return;
			}
			string fileName = openFileDialog.FileName;
			System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(fileName);
			settings = new SerialSettings();
			this.settings.LoadXml(xml);
			this.UpdateControls();
			this.UpdateFields();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	/// <summary>
	/// The default name is prefix + serial number + extension. With no session, the ?. chain yields
	/// null, and string concatenation treats it as empty, giving just prefix + extension.
	/// </summary>
	private void SaveSettingsFile()
	{
		try
		{
			string text = StringTable.SettingsFilePrefix() + GetActiveSession()?.Identity().SerialNumber() + StringTable.SettingsFileExtension();
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.AddExtension = false;
			string filter = StringTable.SettingsFileFilter();
			saveFileDialog.Filter = filter;
			saveFileDialog.Title = StringTable.SaveSettingsTitle();
			saveFileDialog.InitialDirectory = StoragePath;
			saveFileDialog.FileName = text;
			DialogResult dialogResult = saveFileDialog.ShowDialog(AppHost.MainControl());
			if (DialogResult.OK != dialogResult)
			{
				return;
			}
			string fileName = saveFileDialog.FileName;
			this.settings.ToXml().Save(fileName);
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	private void OpenStorageFolder()
	{
		ShellLauncher.OpenDirectoryOrThrow(StoragePath);
	}

	/// <summary>
	/// Only the static path changes here; it is persisted the next time SyncSettings runs with load
	/// false.
	/// </summary>
	private void ChooseStorageFolder()
	{
		FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
		folderBrowserDialog.SelectedPath = StoragePath;
		if (DialogResult.OK == folderBrowserDialog.ShowDialog())
		{
			StoragePath = folderBrowserDialog.SelectedPath;
		}
	}

	/// <summary>
	/// The load flag sets the direction: true reads StoragePath from the store, false writes it.
	/// The field is passed by ref for this reason.
	/// </summary>
	protected override void SyncSettings(XmlSettingsStore store, bool load, string section)
	{
		base.SyncSettings(store, load, section);
		store.TransferString(load, XmlSettingsStore.SettingsTitle(), StringTable.StoragePathKey(), ref StoragePath);
	}

	protected override void OnRefresh()
	{
		base.OnRefresh();
		this.UpdateControls();
	}

	/// <summary>
	/// Write needs all three: a session, pending changes and settings that pass IsValid. Save needs
	/// only a settings object. When settings is null the whole settings panel is disabled and the
	/// boxes are not refilled.
	/// </summary>
	private void UpdateControls()
	{
		bool hasChanges = this.HasChanges();
		this.unsavedLabel.Visible = hasChanges;
		this.saveLink.Enabled = this.settings != null;
		this.readLink.Enabled = GetActiveSession() != null;
		bool canWrite = GetActiveSession() != null;
		canWrite &= hasChanges;
		canWrite &= this.settings?.IsValid() ?? false;
		this.writeLink.Enabled = canWrite;
		bool hasSettings = this.settings != null;
		this.settingsLayout.Enabled = hasSettings;
		if (hasSettings)
		{
			this.fontBox.Text = ConnectionTypeExtensions.ToDisplayString(this.settings.FlowControl).ToUpper();
			this.modeBox.Text = ModeExtensions.ToText(this.settings.Parity).ToUpper();
			this.modeBox.Enabled = this.CanChangeMode();
			this.modeLabel.Enabled = this.CanChangeMode();
			this.modeButton.Visible = this.CanChangeMode();
			this.firmwareHint.Visible = !this.CanChangeMode();
			this.baudRateBox.Text = string.Format(StringTable.BaudRateFormat(), this.settings.BaudRate);
			this.reportBox.Text = (this.settings.ReportEnabled ? StringTable.OnText() : StringTable.OffText());
			this.displayModeBox.Text = ModeConverter.ToModeName(this.settings.PortConfig.Mode).ToUpper();
			this.logBox.Text = (this.settings.LogEnabled ? StringTable.OnText() : StringTable.OffText());
			this.enabledBox.Text = (this.settings.PortConfig.Enabled ? StringTable.OnText() : StringTable.OffText());
		}
	}

	/// <summary>
	/// Requires settings to be non-null. Numeric fields use one shared format string, so the text
	/// round-trips through TryParseDouble when validated.
	/// </summary>
	private void UpdateFields()
	{
		this.addressBox.Text = this.settings.SlaveAddress.ToString();
		this.offsetBox.Text = this.settings.Offset.ToString(StringTable.GetString13());
		this.spanBox.Text = this.settings.Span.ToString(StringTable.GetString13());
		this.idBox.Text = this.settings.PortConfig.Label;
		this.scaleBox.Text = this.settings.PortConfig.Level.ToString(StringTable.GetString13());
	}

	/// <summary>
	/// Both copies must exist. Otherwise there is nothing to compare and the result is false.
	/// </summary>
	private bool HasChanges()
	{
		if (this.deviceSettings == null)
		{
			return false;
		}
		if (this.settings == null)
		{
			return false;
		}
		return !this.settings.SameAs(this.deviceSettings);
	}

	/// <summary>
	/// True only for a connected session whose device reports new firmware. Otherwise the mode box
	/// is disabled, its button hidden and the firmware hint shown.
	/// </summary>
	[SpecialName]
	private bool CanChangeMode()
	{
		if (GetActiveSession() == null)
		{
			return false;
		}
		if (!GetActiveSession().IsConnected())
		{
			return false;
		}
		SerialDevice device = GetActiveSession() as SerialDevice;
		return device.HasNewFirmware();
	}

	/// <summary>
	/// Shuts the current session down before the connection dialog. Cancelling restarts that same
	/// session. OK replaces it with a new SerialDevice built from the chosen item and remembers
	/// serverName, timeout and options so OnVisibilityChanged can rebuild it later. A fresh read of
	/// the settings follows.
	/// </summary>
	public override void ShowEditor()
	{
		try
		{
			ArgumentList options = CalibrationDefaults.DefaultOptions;
			LoadingDialog dialog = new LoadingDialog(options);
			if (GetActiveSession() != null)
			{
				GetActiveSession().Shutdown();
			}
			DialogResult dialogResult = dialog.ShowDialog(AppHost.MainControl());
			if (DialogResult.OK != dialogResult)
			{
				GetActiveSession()?.Start();
				return;
			}
			this.serverName = dialog.SelectedItem.GetServerName();
			this.timeoutMilliseconds = dialog.SelectedItem.GetTimeout();
			this.currentOptions = options.Address;
			SetActiveSession(new SerialDevice(null, this.serverName, this.timeoutMilliseconds));
			GetActiveSession().Address(this.currentOptions);
			GetActiveSession().Start();
			this.ShowInfo(StringTable.ConnectedMessage());
			this.OnSettingsSaved();
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
	}

	/// <summary>
	/// Loads deviceSettings from the device, then copies it into settings, so right after a read
	/// HasChanges is false. Any failure clears both copies, which disables the panel and the write
	/// link. The finally block restores the cursor on both paths.
	/// </summary>
	protected override void OnSettingsSaved()
	{
		SerialDevice device = GetActiveSession() as SerialDevice;
		try
		{
			this.ShowInfo(StringTable.ReadingSettingsMessage());
			Cursor.Current = Cursors.WaitCursor;
			this.deviceSettings = new SerialSettings();
			this.settings = new SerialSettings();
			this.deviceSettings.LoadFromStore(device);
			this.settings.CopyFrom(this.deviceSettings);
			this.UpdateControls();
			this.UpdateFields();
			this.ShowInfo(StringTable.SettingsReadMessage());
		}
		catch (Exception ex)
		{
			this.deviceSettings = null;
			this.settings = null;
			this.UpdateControls();
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
		finally
		{
			Cursor.Current = Cursors.Default;
		}
	}

	/// <summary>
	/// Sends settings to the device first and only then copies them into deviceSettings. If
	/// SaveToStore throws, the baseline is untouched and the changes stay pending. Invalid settings
	/// are refused with a message before anything is sent.
	/// </summary>
	private void WriteSettings()
	{
		if (!this.HasChanges())
		{
			return;
		}
		if (GetActiveSession() == null)
		{
			return;
		}
		if (!this.settings.IsValid())
		{
			this.ShowError(StringTable.InvalidSettingsMessage());
			return;
		}
		try
		{
			Cursor.Current = Cursors.WaitCursor;
			this.ShowInfo(StringTable.WritingSettingsMessage());
			SerialDevice device = GetActiveSession() as SerialDevice;
			this.settings.SaveToStore(device);
			this.deviceSettings.CopyFrom(this.settings);
			this.UpdateControls();
			this.ShowInfo(StringTable.SettingsWrittenMessage());
		}
		catch (Exception ex)
		{
			ErrorReporter.Report(ex);
			this.ShowError(ex.Message);
		}
		finally
		{
			Cursor.Current = Cursors.Default;
		}
	}

	/// <summary>
	/// UpdateControls runs before any settings exist, so the panel starts disabled. The error icons
	/// are hidden explicitly because no field has been validated yet.
	/// </summary>
	public DocumentEditorForm()
	{
		this.InitializeComponent();
		this.SetHelpVisible(false);
		this.SetOwnerPairVisible(false);
		this.SetStatusPairVisible(false);
		this.firmwareHint.Visible = false;
		string version = VersionFormatter.Format(SerialDevice.MinFirmwareVersion());
		this.firmwareHint.Text = StringTable.FirmwareRequiredText() + version;
		this.UpdateControls();
		this.addressError.Visible = false;
		this.offsetError.Visible = false;
		this.spanError.Visible = false;
		this.idError.Visible = false;
		this.scaleError.Visible = false;
	}

	protected internal override void OnItemsUpdated(Collection<ToolbarItem> items)
	{
		base.OnItemsUpdated(items);
	}

	/// <summary>
	/// Activation makes sure the storage folder exists. If no SerialDevice session is active, one
	/// is built from the remembered connection fields; on failure it is shut down and cleared. An
	/// existing device is restarted instead. Settings are read only when no baseline has been read
	/// yet.
	/// </summary>
	protected override void OnVisibilityChanged(bool active)
	{
		if (active)
		{
			Directory.CreateDirectory(StoragePath);
		}
		if (!(GetActiveSession() is SerialDevice))
		{
			try
			{
				SetActiveSession(new SerialDevice(null, this.serverName, this.timeoutMilliseconds));
				GetActiveSession().Address(this.currentOptions);
				GetActiveSession().Start();
			}
			catch
			{
				GetActiveSession()?.Shutdown();
				SetActiveSession(null);
			}
		}
		else
		{
			GetActiveSession().Start();
		}
		if (GetActiveSession() != null && deviceSettings == null)
		{
			this.OnSettingsSaved();
		}
	}

	/// <summary>
	/// With pending changes, an OK result from the confirm dialog returns false and keeps the form
	/// open. Otherwise the edits are reverted to the device copy before closing is allowed.
	/// </summary>
	protected override bool CanCloseCore()
	{
		if (this.HasChanges())
		{
			ConfirmDialog2 dialog = new ConfirmDialog2(true);
			dialog.Title = StringTable.DiscardChangesTitle();
			dialog.Message = StringTable.DiscardChangesMessage();
			DialogResult dialogResult = dialog.ShowDialog();
			if (DialogResult.OK == dialogResult)
			{
				return false;
			}
		}
		if (this.deviceSettings != null)
		{
			this.settings?.CopyFrom(this.deviceSettings);
		}
		return true;
	}

	private void OnFontButtonClick(object sender, EventArgs e)
	{
		this.ShowFontMenu();
	}

	private void OnModeButtonClick(object sender, EventArgs e)
	{
		this.ShowModeMenu();
	}

	private void OnBaudRateButtonClick(object sender, EventArgs e)
	{
		this.ShowBaudRateMenu();
	}

	private void OnReportButtonClick(object sender, EventArgs e)
	{
		this.ShowReportMenu();
	}

	private void OnDisplayModeButtonClick(object sender, EventArgs e)
	{
		this.ShowDisplayModeMenu();
	}

	private void OnLogButtonClick(object sender, EventArgs e)
	{
		this.ShowLogMenu();
	}

	private void OnSaveLinkClick(object sender, EventArgs e)
	{
		this.SaveSettingsFile();
	}

	private void OnOpenLinkClick(object sender, EventArgs e)
	{
		this.OpenSettingsFile();
	}

	private void OnWriteLinkClick(object sender, EventArgs e)
	{
		this.WriteSettings();
	}

	/// <summary>
	/// Re-reading from the device overwrites any unsaved edits in settings.
	/// </summary>
	private void OnReadLinkClick(object sender, EventArgs e)
	{
		this.OnSettingsSaved();
	}

	private void OnAddressChanged(object sender, EventArgs e)
	{
		this.ValidateAddress();
	}

	/// <summary>
	/// Both text handlers validate offset first, then span, so the span error reflects the offset
	/// that was just stored.
	/// </summary>
	private void OnOffsetChanged(object sender, EventArgs e)
	{
		this.ValidateOffset();
		this.ValidateSpan();
	}

	private void OnSpanChanged(object sender, EventArgs e)
	{
		this.ValidateOffset();
		this.ValidateSpan();
	}

	private void OnIdChanged(object sender, EventArgs e)
	{
		this.ValidateId();
	}

	private void OnScaleChanged(object sender, EventArgs e)
	{
		this.ValidateScale();
	}

	private void OnEnabledButtonClick(object sender, EventArgs e)
	{
		this.ShowEnabledMenu();
	}

	private void OnOpenFolderLinkClick(object sender, EventArgs e)
	{
		this.OpenStorageFolder();
	}

	private void OnChooseFolderLinkClick(object sender, EventArgs e)
	{
		this.ChooseStorageFolder();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The main grid has a margin column, the settings panel, a margin column and the action links.
	/// Each group uses the same five columns: indent, label, value box, a 60 px column holding
	/// either a drop-down button or an error icon, and a hint. The firmware hint shares the mode
	/// row's hint cell, and row 4 of the output grid is a 10 px spacer.
	/// </summary>
	private void InitializeComponent()
	{
		this.mainLayout = new TableLayoutPanel();
		this.actionsLayout = new TableLayoutPanel();
		this.readLink = new StyledLinkLabel();
		this.writeLink = new StyledLinkLabel();
		this.openLink = new StyledLinkLabel();
		this.saveLink = new StyledLinkLabel();
		this.openFolderLink = new StyledLinkLabel();
		this.chooseFolderLink = new StyledLinkLabel();
		this.settingsLayout = new TableLayoutPanel();
		this.displayGroup = new TitledGroupBox();
		this.displayLayout = new TableLayoutPanel();
		this.fontLabel = new StyledLabel2();
		this.addressLabel = new StyledLabel2();
		this.baudRateLabel = new StyledLabel2();
		this.reportLabel = new StyledLabel2();
		this.addressBox = new AddressTextBox();
		this.addressHint = new StyledLabel2();
		this.reportHint = new StyledLabel2();
		this.fontBox = new AddressTextBox();
		this.fontButton = new IconButton();
		this.baudRateBox = new AddressTextBox();
		this.baudRateButton = new IconButton();
		this.reportBox = new AddressTextBox();
		this.reportButton = new IconButton();
		this.addressError = new IconButton();
		this.modeLabel = new StyledLabel2();
		this.modeBox = new AddressTextBox();
		this.modeButton = new IconButton();
		this.rangeGroup = new TitledGroupBox();
		this.rangeLayout = new TableLayoutPanel();
		this.offsetLabel = new StyledLabel2();
		this.spanLabel = new StyledLabel2();
		this.offsetBox = new AddressTextBox();
		this.spanBox = new AddressTextBox();
		this.offsetHint = new StyledLabel2();
		this.spanHint = new StyledLabel2();
		this.offsetError = new IconButton();
		this.spanError = new IconButton();
		this.outputGroup = new TitledGroupBox();
		this.outputLayout = new TableLayoutPanel();
		this.displayModeLabel = new StyledLabel2();
		this.idLabel = new StyledLabel2();
		this.idBox = new AddressTextBox();
		this.scaleLabel = new StyledLabel2();
		this.scaleBox = new AddressTextBox();
		this.logLabel = new StyledLabel2();
		this.displayModeHint = new StyledLabel2();
		this.idError = new IconButton();
		this.idHint = new StyledLabel2();
		this.scaleHint = new StyledLabel2();
		this.logHint = new StyledLabel2();
		this.displayModeBox = new AddressTextBox();
		this.displayModeButton = new IconButton();
		this.logBox = new AddressTextBox();
		this.logButton = new IconButton();
		this.scaleError = new IconButton();
		this.enabledBox = new AddressTextBox();
		this.enabledButton = new IconButton();
		this.enabledLabel = new StyledLabel2();
		this.unsavedLabel = new StyledLabel2();
		this.firmwareHint = new StyledLabel2();
		this.mainLayout.SuspendLayout();
		this.actionsLayout.SuspendLayout();
		this.settingsLayout.SuspendLayout();
		this.displayGroup.SuspendLayout();
		this.displayLayout.SuspendLayout();
		this.rangeGroup.SuspendLayout();
		this.rangeLayout.SuspendLayout();
		this.outputGroup.SuspendLayout();
		this.outputLayout.SuspendLayout();
		this.SuspendLayout();
		this.mainLayout.AutoSize = true;
		this.mainLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.mainLayout.ColumnCount = 4;
		this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
		this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
		this.mainLayout.ColumnStyles.Add(new ColumnStyle());
		this.mainLayout.Controls.Add(this.actionsLayout, 3, 1);
		this.mainLayout.Controls.Add(this.settingsLayout, 1, 1);
		this.mainLayout.Dock = DockStyle.Fill;
		this.mainLayout.Location = new Point(8, 78);
		this.mainLayout.Name = StringTable.MainLayoutName();
		this.mainLayout.RowCount = 3;
		this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
		this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
		this.mainLayout.Size = new Size(934, 514);
		this.mainLayout.TabIndex = 5;
		this.actionsLayout.AutoSize = true;
		this.actionsLayout.ColumnCount = 2;
		this.actionsLayout.ColumnStyles.Add(new ColumnStyle());
		this.actionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
		this.actionsLayout.Controls.Add(this.readLink, 0, 1);
		this.actionsLayout.Controls.Add(this.writeLink, 0, 2);
		this.actionsLayout.Controls.Add(this.openLink, 0, 4);
		this.actionsLayout.Controls.Add(this.saveLink, 0, 5);
		this.actionsLayout.Controls.Add(this.openFolderLink, 0, 7);
		this.actionsLayout.Controls.Add(this.chooseFolderLink, 0, 8);
		this.actionsLayout.Dock = DockStyle.Right;
		this.actionsLayout.Location = new Point(800, 23);
		this.actionsLayout.Name = StringTable.ActionsLayoutName();
		this.actionsLayout.RowCount = 9;
		this.actionsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
		this.actionsLayout.RowStyles.Add(new RowStyle());
		this.actionsLayout.RowStyles.Add(new RowStyle());
		this.actionsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
		this.actionsLayout.RowStyles.Add(new RowStyle());
		this.actionsLayout.RowStyles.Add(new RowStyle());
		this.actionsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		this.actionsLayout.RowStyles.Add(new RowStyle());
		this.actionsLayout.RowStyles.Add(new RowStyle());
		this.actionsLayout.Size = new Size(131, 468);
		this.actionsLayout.TabIndex = 0;
		this.readLink.AutoSize = true;
		this.readLink.Location = new Point(3, 11);
		this.readLink.Name = StringTable.ReadLinkName();
		this.readLink.Size = new Size(115, 17);
		this.readLink.TabIndex = 0;
		this.readLink.TabStop = true;
		this.readLink.Text = StringTable.ReadLinkText();
		this.readLink.FontSize = ProcessStep.Medium;
		this.readLink.Click += new EventHandler(this.OnReadLinkClick);
		this.writeLink.AutoSize = true;
		this.writeLink.Location = new Point(3, 30);
		this.writeLink.Name = StringTable.WriteLinkName();
		this.writeLink.Size = new Size(96, 17);
		this.writeLink.TabIndex = 1;
		this.writeLink.TabStop = true;
		this.writeLink.Text = StringTable.WriteLinkText();
		this.writeLink.FontSize = ProcessStep.Medium;
		this.writeLink.Click += new EventHandler(this.OnWriteLinkClick);
		this.openLink.AutoSize = true;
		this.openLink.Location = new Point(3, 69);
		this.openLink.Name = StringTable.OpenLinkName();
		this.openLink.Size = new Size(108, 17);
		this.openLink.TabIndex = 2;
		this.openLink.TabStop = true;
		this.openLink.Text = StringTable.OpenLinkText();
		this.openLink.FontSize = ProcessStep.Medium;
		this.openLink.Click += new EventHandler(this.OnOpenLinkClick);
		this.saveLink.AutoSize = true;
		this.saveLink.Location = new Point(3, 88);
		this.saveLink.Name = StringTable.SaveLinkName();
		this.saveLink.Size = new Size(89, 17);
		this.saveLink.TabIndex = 3;
		this.saveLink.TabStop = true;
		this.saveLink.Text = StringTable.SaveLinkText();
		this.saveLink.FontSize = ProcessStep.Medium;
		this.saveLink.Click += new EventHandler(this.OnSaveLinkClick);
		this.openFolderLink.AutoSize = true;
		this.openFolderLink.Location = new Point(3, 431);
		this.openFolderLink.Name = StringTable.OpenFolderLinkName();
		this.openFolderLink.Size = new Size(109, 17);
		this.openFolderLink.TabIndex = 0;
		this.openFolderLink.TabStop = true;
		this.openFolderLink.Text = StringTable.OpenFolderLinkText();
		this.openFolderLink.Click += new EventHandler(this.OnOpenFolderLinkClick);
		this.chooseFolderLink.AutoSize = true;
		this.chooseFolderLink.Location = new Point(3, 450);
		this.chooseFolderLink.Name = StringTable.ChooseFolderLinkName();
		this.chooseFolderLink.Size = new Size(95, 17);
		this.chooseFolderLink.TabIndex = 0;
		this.chooseFolderLink.TabStop = true;
		this.chooseFolderLink.Text = StringTable.ChooseFolderLinkText();
		this.chooseFolderLink.Click += new EventHandler(this.OnChooseFolderLinkClick);
		this.settingsLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.settingsLayout.AutoSize = true;
		this.settingsLayout.ColumnCount = 1;
		this.settingsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.settingsLayout.Controls.Add(this.displayGroup, 0, 0);
		this.settingsLayout.Controls.Add(this.rangeGroup, 0, 1);
		this.settingsLayout.Controls.Add(this.outputGroup, 0, 2);
		this.settingsLayout.Controls.Add(this.unsavedLabel, 0, 3);
		this.settingsLayout.Location = new Point(13, 23);
		this.settingsLayout.Name = StringTable.SettingsLayoutName();
		this.settingsLayout.RowCount = 4;
		this.settingsLayout.RowStyles.Add(new RowStyle());
		this.settingsLayout.RowStyles.Add(new RowStyle());
		this.settingsLayout.RowStyles.Add(new RowStyle());
		this.settingsLayout.RowStyles.Add(new RowStyle());
		this.settingsLayout.Size = new Size(771, 468);
		this.settingsLayout.TabIndex = 1;
		this.displayGroup.AutoSize = false;
		this.displayGroup.Controls.Add(this.displayLayout);
		this.displayGroup.Dock = DockStyle.Top;
		this.displayGroup.Location = new Point(3, 3);
		this.displayGroup.Name = StringTable.DisplayGroupName();
		this.displayGroup.Size = new Size(765, 184);
		this.displayGroup.TabIndex = 0;
		this.displayGroup.TabStop = false;
		this.displayGroup.Title = StringTable.DisplayGroupTitle();
		this.displayLayout.AutoSize = true;
		this.displayLayout.ColumnCount = 5;
		this.displayLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
		this.displayLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
		this.displayLayout.ColumnStyles.Add(new ColumnStyle());
		this.displayLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
		this.displayLayout.ColumnStyles.Add(new ColumnStyle());
		this.displayLayout.Controls.Add(this.fontLabel, 1, 0);
		this.displayLayout.Controls.Add(this.addressLabel, 1, 2);
		this.displayLayout.Controls.Add(this.baudRateLabel, 1, 3);
		this.displayLayout.Controls.Add(this.reportLabel, 1, 4);
		this.displayLayout.Controls.Add(this.addressBox, 2, 2);
		this.displayLayout.Controls.Add(this.addressHint, 4, 2);
		this.displayLayout.Controls.Add(this.reportHint, 4, 4);
		this.displayLayout.Controls.Add(this.fontBox, 2, 0);
		this.displayLayout.Controls.Add(this.fontButton, 3, 0);
		this.displayLayout.Controls.Add(this.baudRateBox, 2, 3);
		this.displayLayout.Controls.Add(this.baudRateButton, 3, 3);
		this.displayLayout.Controls.Add(this.reportBox, 2, 4);
		this.displayLayout.Controls.Add(this.reportButton, 3, 4);
		this.displayLayout.Controls.Add(this.addressError, 3, 2);
		this.displayLayout.Controls.Add(this.modeLabel, 1, 1);
		this.displayLayout.Controls.Add(this.modeBox, 2, 1);
		this.displayLayout.Controls.Add(this.modeButton, 3, 1);
		this.displayLayout.Controls.Add(this.firmwareHint, 4, 1);
		this.displayLayout.Dock = DockStyle.Fill;
		this.displayLayout.Location = new Point(8, 26);
		this.displayLayout.Name = StringTable.DisplayLayoutName();
		this.displayLayout.RowCount = 5;
		this.displayLayout.RowStyles.Add(new RowStyle());
		this.displayLayout.RowStyles.Add(new RowStyle());
		this.displayLayout.RowStyles.Add(new RowStyle());
		this.displayLayout.RowStyles.Add(new RowStyle());
		this.displayLayout.RowStyles.Add(new RowStyle());
		this.displayLayout.Size = new Size(749, 150);
		this.displayLayout.TabIndex = 0;
		this.fontLabel.AutoSize = true;
		this.fontLabel.Dock = DockStyle.Left;
		this.fontLabel.Location = new Point(23, 3);
		this.fontLabel.Name = StringTable.FontLabelName();
		this.fontLabel.Size = new Size(43, 26);
		this.fontLabel.TabIndex = 0;
		this.fontLabel.Text = StringTable.FontLabelText();
		this.fontLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.fontLabel.ForeColorScheme = ItemKind.Secondary;
		this.addressLabel.AutoSize = true;
		this.addressLabel.Dock = DockStyle.Left;
		this.addressLabel.Location = new Point(23, 63);
		this.addressLabel.Name = StringTable.AddressLabelName();
		this.addressLabel.Size = new Size(56, 26);
		this.addressLabel.TabIndex = 0;
		this.addressLabel.Text = StringTable.GetString779();
		this.addressLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.addressLabel.ForeColorScheme = ItemKind.Secondary;
		this.baudRateLabel.AutoSize = true;
		this.baudRateLabel.Dock = DockStyle.Left;
		this.baudRateLabel.Location = new Point(23, 93);
		this.baudRateLabel.Name = StringTable.BaudRateLabelName();
		this.baudRateLabel.Size = new Size(60, 26);
		this.baudRateLabel.TabIndex = 0;
		this.baudRateLabel.Text = StringTable.BaudRateLabelText();
		this.baudRateLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.baudRateLabel.ForeColorScheme = ItemKind.Secondary;
		this.reportLabel.AutoSize = true;
		this.reportLabel.Dock = DockStyle.Left;
		this.reportLabel.Location = new Point(23, 123);
		this.reportLabel.Name = StringTable.ReportLabelName();
		this.reportLabel.Size = new Size(76, 26);
		this.reportLabel.TabIndex = 0;
		this.reportLabel.Text = StringTable.ReportLabelText();
		this.reportLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.reportLabel.ForeColorScheme = ItemKind.Secondary;
		this.addressBox.Location = new Point(163, 63);
		this.addressBox.Margin = new Padding(3);
		this.addressBox.Name = StringTable.AddressBoxName();
		this.addressBox.Size = new Size(128, 24);
		this.addressBox.TabIndex = 2;
		this.addressBox.FontSize = ProcessStep.Regular;
		this.addressBox.LayoutOptions = LayoutFlags.All;
		this.addressBox.AddTextChangedHandler(new EventHandler(this.OnAddressChanged));
		this.addressHint.AutoSize = true;
		this.addressHint.Dock = DockStyle.Left;
		this.addressHint.Location = new Point(357, 63);
		this.addressHint.Name = StringTable.AddressHintName();
		this.addressHint.Size = new Size(330, 26);
		this.addressHint.TabIndex = 0;
		this.addressHint.Text = StringTable.AddressHintText();
		this.addressHint.TextAlign = ContentAlignment.MiddleLeft;
		this.addressHint.ForeColorScheme = ItemKind.Secondary;
		this.reportHint.AutoSize = true;
		this.reportHint.Dock = DockStyle.Left;
		this.reportHint.Location = new Point(357, 123);
		this.reportHint.Name = StringTable.ReportHintName();
		this.reportHint.Size = new Size(228, 26);
		this.reportHint.TabIndex = 0;
		this.reportHint.Text = StringTable.ReportHintText();
		this.reportHint.TextAlign = ContentAlignment.MiddleLeft;
		this.reportHint.ForeColorScheme = ItemKind.Secondary;
		this.fontBox.Location = new Point(163, 3);
		this.fontBox.Margin = new Padding(3);
		this.fontBox.Name = StringTable.FontBoxName();
		this.fontBox.Size = new Size(128, 24);
		this.fontBox.TabIndex = 2;
		this.fontBox.ForeColorScheme = ItemKind.Accent;
		this.fontBox.FontSize = ProcessStep.Regular;
		this.fontBox.LayoutOptions = LayoutFlags.All;
		this.fontBox.IsReadOnly = true;
		this.fontButton.Location = new Point(297, 1);
		this.fontButton.Name = StringTable.FontButtonName();
		this.fontButton.Size = new Size(32, 26);
		this.fontButton.TabIndex = 3;
		this.fontButton.IconCode = StatusCode.ChevronDown;
		this.fontButton.IconSize = 14F;
		this.fontButton.IconStyle = FontStyle.Bold;
		this.fontButton.Click += new EventHandler(this.OnFontButtonClick);
		this.baudRateBox.Location = new Point(163, 93);
		this.baudRateBox.Margin = new Padding(3);
		this.baudRateBox.Name = StringTable.BaudRateBoxName();
		this.baudRateBox.Size = new Size(128, 24);
		this.baudRateBox.TabIndex = 2;
		this.baudRateBox.ForeColorScheme = ItemKind.Accent;
		this.baudRateBox.FontSize = ProcessStep.Regular;
		this.baudRateBox.LayoutOptions = LayoutFlags.All;
		this.baudRateBox.IsReadOnly = true;
		this.baudRateButton.Location = new Point(297, 91);
		this.baudRateButton.Name = StringTable.BaudRateButtonName();
		this.baudRateButton.Size = new Size(32, 26);
		this.baudRateButton.TabIndex = 3;
		this.baudRateButton.IconCode = StatusCode.ChevronDown;
		this.baudRateButton.IconSize = 14F;
		this.baudRateButton.IconStyle = FontStyle.Bold;
		this.baudRateButton.Click += new EventHandler(this.OnBaudRateButtonClick);
		this.reportBox.Location = new Point(163, 123);
		this.reportBox.Margin = new Padding(3);
		this.reportBox.Name = StringTable.ReportBoxName();
		this.reportBox.Size = new Size(128, 24);
		this.reportBox.TabIndex = 2;
		this.reportBox.ForeColorScheme = ItemKind.Accent;
		this.reportBox.FontSize = ProcessStep.Regular;
		this.reportBox.LayoutOptions = LayoutFlags.All;
		this.reportBox.IsReadOnly = true;
		this.reportButton.Location = new Point(297, 121);
		this.reportButton.Name = StringTable.ReportButtonName();
		this.reportButton.Size = new Size(32, 26);
		this.reportButton.TabIndex = 3;
		this.reportButton.IconCode = StatusCode.ChevronDown;
		this.reportButton.IconSize = 14F;
		this.reportButton.IconStyle = FontStyle.Bold;
		this.reportButton.Click += new EventHandler(this.OnReportButtonClick);
		this.addressError.Location = new Point(297, 61);
		this.addressError.Name = StringTable.AddressErrorName();
		this.addressError.Size = new Size(32, 26);
		this.addressError.TabIndex = 3;
		this.addressError.IconColor = ItemKind.Error;
		this.addressError.IconCode = StatusCode.Warning;
		this.addressError.IconSize = 14F;
		this.addressError.IconStyle = FontStyle.Bold;
		this.modeLabel.AutoSize = true;
		this.modeLabel.Dock = DockStyle.Left;
		this.modeLabel.Location = new Point(23, 33);
		this.modeLabel.Name = StringTable.ModeLabelName();
		this.modeLabel.Size = new Size(40, 26);
		this.modeLabel.TabIndex = 0;
		this.modeLabel.Text = StringTable.ModeLabelText();
		this.modeLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.modeLabel.ForeColorScheme = ItemKind.Secondary;
		this.modeBox.Location = new Point(163, 33);
		this.modeBox.Margin = new Padding(3);
		this.modeBox.Name = StringTable.ModeBoxName();
		this.modeBox.Size = new Size(128, 24);
		this.modeBox.TabIndex = 2;
		this.modeBox.ForeColorScheme = ItemKind.Accent;
		this.modeBox.FontSize = ProcessStep.Regular;
		this.modeBox.LayoutOptions = LayoutFlags.All;
		this.modeBox.IsReadOnly = true;
		this.modeButton.Location = new Point(297, 31);
		this.modeButton.Name = StringTable.ModeButtonName();
		this.modeButton.Size = new Size(32, 26);
		this.modeButton.TabIndex = 3;
		this.modeButton.IconCode = StatusCode.ChevronDown;
		this.modeButton.IconSize = 14F;
		this.modeButton.IconStyle = FontStyle.Bold;
		this.modeButton.Click += new EventHandler(this.OnModeButtonClick);
		this.rangeGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.rangeGroup.AutoSize = false;
		this.rangeGroup.Controls.Add(this.rangeLayout);
		this.rangeGroup.Location = new Point(3, 193);
		this.rangeGroup.Name = StringTable.RangeGroupName();
		this.rangeGroup.Size = new Size(765, 94);
		this.rangeGroup.TabIndex = 1;
		this.rangeGroup.TabStop = false;
		this.rangeGroup.Title = StringTable.RangeGroupTitle();
		this.rangeLayout.AutoSize = true;
		this.rangeLayout.ColumnCount = 5;
		this.rangeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
		this.rangeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
		this.rangeLayout.ColumnStyles.Add(new ColumnStyle());
		this.rangeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
		this.rangeLayout.ColumnStyles.Add(new ColumnStyle());
		this.rangeLayout.Controls.Add(this.offsetLabel, 1, 0);
		this.rangeLayout.Controls.Add(this.spanLabel, 1, 1);
		this.rangeLayout.Controls.Add(this.offsetBox, 2, 0);
		this.rangeLayout.Controls.Add(this.spanBox, 2, 1);
		this.rangeLayout.Controls.Add(this.offsetHint, 4, 0);
		this.rangeLayout.Controls.Add(this.spanHint, 4, 1);
		this.rangeLayout.Controls.Add(this.offsetError, 3, 0);
		this.rangeLayout.Controls.Add(this.spanError, 3, 1);
		this.rangeLayout.Dock = DockStyle.Fill;
		this.rangeLayout.Location = new Point(8, 26);
		this.rangeLayout.Name = StringTable.RangeLayoutName();
		this.rangeLayout.RowCount = 2;
		this.rangeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
		this.rangeLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
		this.rangeLayout.Size = new Size(749, 60);
		this.rangeLayout.TabIndex = 0;
		this.offsetLabel.AutoSize = true;
		this.offsetLabel.Dock = DockStyle.Left;
		this.offsetLabel.Location = new Point(23, 3);
		this.offsetLabel.Name = StringTable.OffsetLabelName();
		this.offsetLabel.Size = new Size(68, 26);
		this.offsetLabel.TabIndex = 0;
		this.offsetLabel.Text = StringTable.OffsetLabelText();
		this.offsetLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.offsetLabel.ForeColorScheme = ItemKind.Secondary;
		this.spanLabel.AutoSize = true;
		this.spanLabel.Dock = DockStyle.Left;
		this.spanLabel.Location = new Point(23, 33);
		this.spanLabel.Name = StringTable.SpanLabelName();
		this.spanLabel.Size = new Size(71, 26);
		this.spanLabel.TabIndex = 0;
		this.spanLabel.Text = StringTable.SpanLabelText();
		this.spanLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.spanLabel.ForeColorScheme = ItemKind.Secondary;
		this.offsetBox.Location = new Point(163, 3);
		this.offsetBox.Margin = new Padding(3);
		this.offsetBox.Name = StringTable.OffsetBoxName();
		this.offsetBox.Size = new Size(128, 24);
		this.offsetBox.TabIndex = 2;
		this.offsetBox.FontSize = ProcessStep.Regular;
		this.offsetBox.LayoutOptions = LayoutFlags.All;
		this.offsetBox.AddTextChangedHandler(new EventHandler(this.OnOffsetChanged));
		this.spanBox.Location = new Point(163, 33);
		this.spanBox.Margin = new Padding(3);
		this.spanBox.Name = StringTable.SpanBoxName();
		this.spanBox.Size = new Size(128, 24);
		this.spanBox.TabIndex = 2;
		this.spanBox.FontSize = ProcessStep.Regular;
		this.spanBox.LayoutOptions = LayoutFlags.All;
		this.spanBox.AddTextChangedHandler(new EventHandler(this.OnSpanChanged));
		this.offsetHint.AutoSize = true;
		this.offsetHint.Dock = DockStyle.Left;
		this.offsetHint.Location = new Point(357, 3);
		this.offsetHint.Name = StringTable.OffsetHintName();
		this.offsetHint.Size = new Size(366, 26);
		this.offsetHint.TabIndex = 0;
		this.offsetHint.Text = StringTable.OffsetHintText();
		this.offsetHint.TextAlign = ContentAlignment.MiddleLeft;
		this.offsetHint.ForeColorScheme = ItemKind.Secondary;
		this.spanHint.AutoSize = true;
		this.spanHint.Dock = DockStyle.Left;
		this.spanHint.Location = new Point(357, 33);
		this.spanHint.Name = StringTable.SpanHintName();
		this.spanHint.Size = new Size(416, 26);
		this.spanHint.TabIndex = 0;
		this.spanHint.Text = StringTable.SpanHintText();
		this.spanHint.TextAlign = ContentAlignment.MiddleLeft;
		this.spanHint.ForeColorScheme = ItemKind.Secondary;
		this.offsetError.Location = new Point(297, 1);
		this.offsetError.Name = StringTable.OffsetErrorName();
		this.offsetError.Size = new Size(32, 26);
		this.offsetError.TabIndex = 3;
		this.offsetError.IconColor = ItemKind.Error;
		this.offsetError.IconCode = StatusCode.Warning;
		this.offsetError.IconSize = 14F;
		this.offsetError.IconStyle = FontStyle.Bold;
		this.spanError.Location = new Point(297, 31);
		this.spanError.Name = StringTable.SpanErrorName();
		this.spanError.Size = new Size(32, 26);
		this.spanError.TabIndex = 3;
		this.spanError.IconColor = ItemKind.Error;
		this.spanError.IconCode = StatusCode.Warning;
		this.spanError.IconSize = 14F;
		this.spanError.IconStyle = FontStyle.Bold;
		this.outputGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.outputGroup.AutoSize = false;
		this.outputGroup.Controls.Add(this.outputLayout);
		this.outputGroup.Location = new Point(3, 293);
		this.outputGroup.Name = StringTable.OutputGroupName();
		this.outputGroup.Size = new Size(765, 194);
		this.outputGroup.TabIndex = 2;
		this.outputGroup.TabStop = false;
		this.outputGroup.Title = StringTable.OutputGroupTitle();
		this.outputLayout.AutoSize = true;
		this.outputLayout.ColumnCount = 5;
		this.outputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
		this.outputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
		this.outputLayout.ColumnStyles.Add(new ColumnStyle());
		this.outputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
		this.outputLayout.ColumnStyles.Add(new ColumnStyle());
		this.outputLayout.Controls.Add(this.displayModeLabel, 1, 0);
		this.outputLayout.Controls.Add(this.idLabel, 1, 1);
		this.outputLayout.Controls.Add(this.idBox, 2, 1);
		this.outputLayout.Controls.Add(this.scaleLabel, 1, 2);
		this.outputLayout.Controls.Add(this.scaleBox, 2, 2);
		this.outputLayout.Controls.Add(this.logLabel, 1, 5);
		this.outputLayout.Controls.Add(this.displayModeHint, 4, 0);
		this.outputLayout.Controls.Add(this.idError, 3, 1);
		this.outputLayout.Controls.Add(this.idHint, 4, 1);
		this.outputLayout.Controls.Add(this.scaleHint, 4, 2);
		this.outputLayout.Controls.Add(this.logHint, 4, 5);
		this.outputLayout.Controls.Add(this.displayModeBox, 2, 0);
		this.outputLayout.Controls.Add(this.displayModeButton, 3, 0);
		this.outputLayout.Controls.Add(this.logBox, 2, 5);
		this.outputLayout.Controls.Add(this.logButton, 3, 5);
		this.outputLayout.Controls.Add(this.scaleError, 3, 2);
		this.outputLayout.Controls.Add(this.enabledBox, 2, 3);
		this.outputLayout.Controls.Add(this.enabledButton, 3, 3);
		this.outputLayout.Controls.Add(this.enabledLabel, 1, 3);
		this.outputLayout.Dock = DockStyle.Fill;
		this.outputLayout.Location = new Point(8, 26);
		this.outputLayout.Name = StringTable.OutputLayoutName();
		this.outputLayout.RowCount = 6;
		this.outputLayout.RowStyles.Add(new RowStyle());
		this.outputLayout.RowStyles.Add(new RowStyle());
		this.outputLayout.RowStyles.Add(new RowStyle());
		this.outputLayout.RowStyles.Add(new RowStyle());
		this.outputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
		this.outputLayout.RowStyles.Add(new RowStyle());
		this.outputLayout.Size = new Size(749, 160);
		this.outputLayout.TabIndex = 0;
		this.displayModeLabel.AutoSize = true;
		this.displayModeLabel.Dock = DockStyle.Left;
		this.displayModeLabel.Location = new Point(23, 3);
		this.displayModeLabel.Name = StringTable.DisplayModeLabelName();
		this.displayModeLabel.Size = new Size(86, 26);
		this.displayModeLabel.TabIndex = 0;
		this.displayModeLabel.Text = StringTable.DisplayModeLabelText();
		this.displayModeLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.displayModeLabel.ForeColorScheme = ItemKind.Secondary;
		this.idLabel.AutoSize = true;
		this.idLabel.Dock = DockStyle.Left;
		this.idLabel.Location = new Point(23, 33);
		this.idLabel.Name = StringTable.IdLabelName();
		this.idLabel.Size = new Size(66, 26);
		this.idLabel.TabIndex = 0;
		this.idLabel.Text = StringTable.IdLabelText();
		this.idLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.idLabel.ForeColorScheme = ItemKind.Secondary;
		this.idBox.Location = new Point(163, 33);
		this.idBox.Margin = new Padding(3);
		this.idBox.Name = StringTable.IdBoxName();
		this.idBox.Size = new Size(128, 24);
		this.idBox.TabIndex = 2;
		this.idBox.FontSize = ProcessStep.Regular;
		this.idBox.LayoutOptions = LayoutFlags.All;
		this.idBox.AddTextChangedHandler(new EventHandler(this.OnIdChanged));
		this.scaleLabel.AutoSize = true;
		this.scaleLabel.Dock = DockStyle.Left;
		this.scaleLabel.Location = new Point(23, 63);
		this.scaleLabel.Name = StringTable.ScaleLabelName();
		this.scaleLabel.Size = new Size(44, 26);
		this.scaleLabel.TabIndex = 0;
		this.scaleLabel.Text = StringTable.GetString625();
		this.scaleLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.scaleLabel.ForeColorScheme = ItemKind.Secondary;
		this.scaleBox.Location = new Point(163, 63);
		this.scaleBox.Margin = new Padding(3);
		this.scaleBox.Name = StringTable.ScaleBoxName();
		this.scaleBox.Size = new Size(128, 24);
		this.scaleBox.TabIndex = 2;
		this.scaleBox.FontSize = ProcessStep.Regular;
		this.scaleBox.LayoutOptions = LayoutFlags.All;
		this.scaleBox.AddTextChangedHandler(new EventHandler(this.OnScaleChanged));
		this.logLabel.AutoSize = true;
		this.logLabel.Dock = DockStyle.Left;
		this.logLabel.Location = new Point(23, 133);
		this.logLabel.Name = StringTable.LogLabelName();
		this.logLabel.Size = new Size(61, 26);
		this.logLabel.TabIndex = 0;
		this.logLabel.Text = StringTable.LogLabelText();
		this.logLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.logLabel.ForeColorScheme = ItemKind.Secondary;
		this.displayModeHint.AutoSize = true;
		this.displayModeHint.Dock = DockStyle.Left;
		this.displayModeHint.Location = new Point(357, 3);
		this.displayModeHint.Name = StringTable.DisplayModeHintName();
		this.displayModeHint.Size = new Size(309, 26);
		this.displayModeHint.TabIndex = 0;
		this.displayModeHint.Text = StringTable.DisplayModeHintText();
		this.displayModeHint.TextAlign = ContentAlignment.MiddleLeft;
		this.displayModeHint.ForeColorScheme = ItemKind.Secondary;
		this.idError.Location = new Point(297, 31);
		this.idError.Name = StringTable.IdErrorName();
		this.idError.Size = new Size(32, 26);
		this.idError.TabIndex = 3;
		this.idError.IconColor = ItemKind.Error;
		this.idError.IconCode = StatusCode.Warning;
		this.idError.IconSize = 14F;
		this.idError.IconStyle = FontStyle.Bold;
		this.idHint.AutoSize = true;
		this.idHint.Dock = DockStyle.Left;
		this.idHint.Location = new Point(357, 33);
		this.idHint.Name = StringTable.IdHintName();
		this.idHint.Size = new Size(248, 26);
		this.idHint.TabIndex = 0;
		this.idHint.Text = StringTable.IdHintText();
		this.idHint.TextAlign = ContentAlignment.MiddleLeft;
		this.idHint.ForeColorScheme = ItemKind.Secondary;
		this.scaleHint.AutoSize = true;
		this.scaleHint.Dock = DockStyle.Left;
		this.scaleHint.Location = new Point(357, 63);
		this.scaleHint.Name = StringTable.ScaleHintName();
		this.scaleHint.Size = new Size(389, 26);
		this.scaleHint.TabIndex = 0;
		this.scaleHint.Text = StringTable.ScaleHintText();
		this.scaleHint.TextAlign = ContentAlignment.MiddleLeft;
		this.scaleHint.ForeColorScheme = ItemKind.Secondary;
		this.logHint.AutoSize = true;
		this.logHint.Dock = DockStyle.Left;
		this.logHint.Location = new Point(357, 133);
		this.logHint.Name = StringTable.LogHintName();
		this.logHint.Size = new Size(300, 26);
		this.logHint.TabIndex = 0;
		this.logHint.Text = StringTable.LogHintText();
		this.logHint.TextAlign = ContentAlignment.MiddleLeft;
		this.logHint.ForeColorScheme = ItemKind.Secondary;
		this.displayModeBox.Location = new Point(163, 3);
		this.displayModeBox.Margin = new Padding(3);
		this.displayModeBox.Name = StringTable.DisplayModeBoxName();
		this.displayModeBox.Size = new Size(128, 24);
		this.displayModeBox.TabIndex = 2;
		this.displayModeBox.ForeColorScheme = ItemKind.Accent;
		this.displayModeBox.FontSize = ProcessStep.Regular;
		this.displayModeBox.LayoutOptions = LayoutFlags.All;
		this.displayModeBox.IsReadOnly = true;
		this.displayModeButton.Location = new Point(297, 1);
		this.displayModeButton.Name = StringTable.DisplayModeButtonName();
		this.displayModeButton.Size = new Size(32, 26);
		this.displayModeButton.TabIndex = 3;
		this.displayModeButton.IconCode = StatusCode.ChevronDown;
		this.displayModeButton.IconSize = 14F;
		this.displayModeButton.IconStyle = FontStyle.Bold;
		this.displayModeButton.Click += new EventHandler(this.OnDisplayModeButtonClick);
		this.logBox.Location = new Point(163, 133);
		this.logBox.Margin = new Padding(3);
		this.logBox.Name = StringTable.LogBoxName();
		this.logBox.Size = new Size(128, 24);
		this.logBox.TabIndex = 2;
		this.logBox.ForeColorScheme = ItemKind.Accent;
		this.logBox.FontSize = ProcessStep.Regular;
		this.logBox.LayoutOptions = LayoutFlags.All;
		this.logBox.IsReadOnly = true;
		this.logButton.Location = new Point(297, 131);
		this.logButton.Name = StringTable.LogButtonName();
		this.logButton.Size = new Size(32, 26);
		this.logButton.TabIndex = 3;
		this.logButton.IconCode = StatusCode.ChevronDown;
		this.logButton.IconSize = 14F;
		this.logButton.IconStyle = FontStyle.Bold;
		this.logButton.Click += new EventHandler(this.OnLogButtonClick);
		this.scaleError.Location = new Point(297, 61);
		this.scaleError.Name = StringTable.ScaleErrorName();
		this.scaleError.Size = new Size(32, 26);
		this.scaleError.TabIndex = 3;
		this.scaleError.IconColor = ItemKind.Error;
		this.scaleError.IconCode = StatusCode.Warning;
		this.scaleError.IconSize = 14F;
		this.scaleError.IconStyle = FontStyle.Bold;
		this.enabledBox.Location = new Point(163, 93);
		this.enabledBox.Margin = new Padding(3);
		this.enabledBox.Name = StringTable.EnabledBoxName();
		this.enabledBox.Size = new Size(128, 24);
		this.enabledBox.TabIndex = 2;
		this.enabledBox.ForeColorScheme = ItemKind.Accent;
		this.enabledBox.FontSize = ProcessStep.Regular;
		this.enabledBox.LayoutOptions = LayoutFlags.All;
		this.enabledBox.IsReadOnly = true;
		this.enabledButton.Location = new Point(297, 91);
		this.enabledButton.Name = StringTable.EnabledButtonName();
		this.enabledButton.Size = new Size(32, 26);
		this.enabledButton.TabIndex = 3;
		this.enabledButton.IconCode = StatusCode.ChevronDown;
		this.enabledButton.IconSize = 14F;
		this.enabledButton.IconStyle = FontStyle.Bold;
		this.enabledButton.Click += new EventHandler(this.OnEnabledButtonClick);
		this.enabledLabel.AutoSize = true;
		this.enabledLabel.Dock = DockStyle.Left;
		this.enabledLabel.Location = new Point(23, 93);
		this.enabledLabel.Name = StringTable.EnabledLabelName();
		this.enabledLabel.Size = new Size(119, 26);
		this.enabledLabel.TabIndex = 0;
		this.enabledLabel.Text = StringTable.EnabledLabelText();
		this.enabledLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.enabledLabel.ForeColorScheme = ItemKind.Secondary;
		this.unsavedLabel.AutoSize = true;
		this.unsavedLabel.Dock = DockStyle.Left;
		this.unsavedLabel.Location = new Point(3, 493);
		this.unsavedLabel.Name = StringTable.UnsavedLabelName();
		this.unsavedLabel.Size = new Size(187, 20);
		this.unsavedLabel.TabIndex = 3;
		this.unsavedLabel.Text = StringTable.UnsavedLabelText();
		this.unsavedLabel.FontSize = ProcessStep.Regular;
		this.unsavedLabel.ForeColorScheme = ItemKind.Warning;
		this.firmwareHint.AutoSize = true;
		this.firmwareHint.Location = new Point(357, 33);
		this.firmwareHint.Name = StringTable.FirmwareHintName();
		this.firmwareHint.Size = new Size(333, 17);
		this.firmwareHint.TabIndex = 0;
		this.firmwareHint.Text = StringTable.FirmwareHintText();
		this.firmwareHint.TextAlign = ContentAlignment.MiddleLeft;
		this.firmwareHint.ForeColorScheme = ItemKind.Secondary;
		this.Controls.Add(this.mainLayout);
		this.Name = StringTable.FormName();
		this.TabText = StringTable.TabTitle();
		this.Controls.SetChildIndex(this.mainLayout, 0);
		this.mainLayout.ResumeLayout(false);
		this.mainLayout.PerformLayout();
		this.actionsLayout.ResumeLayout(false);
		this.actionsLayout.PerformLayout();
		this.settingsLayout.ResumeLayout(false);
		this.settingsLayout.PerformLayout();
		this.displayGroup.ResumeLayout(false);
		this.displayGroup.PerformLayout();
		this.displayLayout.ResumeLayout(false);
		this.displayLayout.PerformLayout();
		this.rangeGroup.ResumeLayout(false);
		this.rangeGroup.PerformLayout();
		this.rangeLayout.ResumeLayout(false);
		this.rangeLayout.PerformLayout();
		this.outputGroup.ResumeLayout(false);
		this.outputGroup.PerformLayout();
		this.outputLayout.ResumeLayout(false);
		this.outputLayout.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
