/*
 * A tab page that sends text commands through the active session, keeps a bounded history of them,
 * lists and selects sources, prints alarms and invalidates a cache, writing results and errors
 * into a read-only log box. Each session action starts the same way: it returns if
 * GetActiveSession() is null, calls Start() if the session is not connected, and only then does
 * its work. The command history is one BoundedStringSet of 200 entries. The combo box shows it,
 * AddToHistory prepends to it, and SyncSettings loads and saves it as a string list. Click
 * handlers wrap calls in try/catch and send exceptions to ErrorReporter, but most session methods
 * also catch their own errors and append the message to the log.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Allocation;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using App.Xml;

namespace App.Views
{
    /// <summary>
    /// Детектор
    /// </summary>
    public class ConsoleForm : SessionSettingsForm
    {
        private HoverPanel logPanel;
        private LogTextBox logTextBox;
        private Button sendButton;
        private StyledLinkLabel refreshSourcesLink;
        // Тестовый ввод команды
        private CommandComboBox commandComboBox;
        // Статус выполнения
        private StyledLabel2 statusLabel;
        private TitledGroupBox sendGroupBox;
        private StyledLinkLabel commandsMenuLink;
        // Очистить статус
        private StyledLinkLabel clearLogLink;
        private TitledGroupBox sourcesGroupBox;
        private TableLayoutPanel mainTableLayoutPanel;
        private TitledGroupBox resultsGroupBox;
        private TableLayoutPanel sendTableLayoutPanel;
        private TableLayoutPanel resultsTableLayoutPanel;
        private TableLayoutPanel sourcesTableLayoutPanel;
        private FlowLayoutPanel clearFlowLayoutPanel;
        private FlowLayoutPanel linksFlowLayoutPanel;
        /// <summary>
        /// Bound to Sources().Lines() by RefreshSources; a double-click passes the selected item's
        /// value to SelectSource.
        /// </summary>
        private OwnerDrawListBox sourcesListBox;
        private StyledLinkLabel alarmsLink;
        private StyledLinkLabel portLink;

        /// <summary>
        /// Тестовые команды детектора
        /// </summary>
        private readonly BoundedStringSet commandHistory = new BoundedStringSet(200);

        /// <summary>
        /// Container released in Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;

        #region Конструктор

        public ConsoleForm()
        {
            InitializeComponent();
            // InitializeComponent puts placeholder text into the status label; it is cleared here
            // so the label stays empty until a command finishes.
            this.statusLabel.Text = string.Empty;
        }

        #endregion

        #region Реакции на действия пользователя

        /// <summary>
        /// Переключение на данную закладку
        /// </summary>
        /// <param name="assigned">состояние закладки, true - подключено</param>
        protected override void OnVisibilityChanged(bool assigned)
        {
            // Обязательно перед основными действиями закладки
            base.OnVisibilityChanged(assigned);

            // The item list is rebuilt from the history each time the tab is shown; with an empty
            // history the current text is left unchanged.
            this.commandComboBox.Items = this.CommandHistory.toArray();
            if (this.CommandHistory.Count != 0)
                this.commandComboBox.Text = this.CommandHistory.First();

            // Focus goes to the combo box so a command can be typed straight away.
            this.commandComboBox.Select();
        }

        private void OnCommandKeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled = true stops default processing of Enter; no try/catch is needed because
            // SendCommand catches its own exceptions and logs them.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
                this.SendCommand(this.commandComboBox.Text);
            }
        }

        private void OnSendButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.SendCommand(this.commandComboBox.Text);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnCommandsMenuLinkClick(object sender, EventArgs e)
        {
            try
            {
                this.ShowCommandsMenu();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnRefreshSourcesClick(object sender, EventArgs e)
        {
            try
            {
                this.RefreshSources();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnSourcesListDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // SelectedItemValue is cast to string, so a non-string value throws
                // InvalidCastException, which is reported below.
                this.SelectSource((string)this.sourcesListBox.SelectedItemValue);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnClearLogClick(object sender, EventArgs e)
        {
            try
            {
                this.logTextBox.Clear();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnAlarmsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.ShowAlarms();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnPortLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.ShowCurrentSource();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }
        #endregion

        /// <summary>
        /// Adds one extra toolbar item after the base items; clicking it runs ClearCache through
        /// OnClearCacheClick.
        /// </summary>
        protected internal override void OnItemsUpdated(Collection<ToolbarItem> items)
        {
            base.OnItemsUpdated(items);
            ToolbarItem item = new ToolbarItem();
            items.Add(item);
            item.SetText(StringTable.GetClearCacheText());
            item.SetClickHandler(new EventHandler<EventArgs>(this.OnClearCacheClick));
        }

        protected override void OnSettingsSaved()
        {
            try
            {
                // The base save runs first, then the source list is reloaded from the session.
                base.OnSettingsSaved();
                this.RefreshSources();
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }

        /// <summary>
        /// Команда на отправку тестовой команды от кнопки
        /// </summary>
        /// <param name="text"></param>
        private void SendCommand(string text)
        {
            try
            {
                // Without an active session nothing is sent and the status is left unchanged; the
                // finally block still runs, which is why it uses ?.
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                // The session interval is set to 5000 before every send, and the finally block
                // calls ResetTimeout afterwards whether the send succeeded or failed.
                SessionSettingsForm.GetActiveSession().Interval = 5000u;

                // Все лишнее убирается
                text = text.Trim();

                // Same trim-then-CollapseBlanks steps as AddToHistory, so the text sent and the
                // text stored in history match.
                text = SizeFormatter.CollapseBlanks(text);

                FramedMessage samples = new FramedMessage(text);
                // The out argument of SendRequest replaces this value, so result holds the reply
                // after the call.
                FramedMessage result = new FramedMessage();

                // History is updated before the request, so a command that fails to send is still
                // kept in history.
                this.AddToHistory(text);

                SessionSettingsForm.GetActiveSession().SendRequest(
                    samples,
                    out result,
                    1
                    );

                // Время выполнения команды, с
                double elapsedTime = SessionSettingsForm.GetActiveSession().Status.ElapsedSeconds();

                // Количество команд
                int commandsCount = samples.ToByteList().Count;

                // Количество ответов
                int answersCount = result.ToByteList().Count;

                // Количество всех команд и ответов
                int totalCount = commandsCount + answersCount;
                // Total is request bytes plus reply bytes from ToByteList; for example, 6 request
                // bytes and 10 reply bytes show 16, 6 and 10 with the session's elapsed seconds.
                this.statusLabel.Text = string.Format(StringTable.GetSummaryFormat(), totalCount, commandsCount, answersCount, elapsedTime);

                string newLine = System.Environment.NewLine;
                // Only result.Pair is written to the log, followed by a line break.
                this.logTextBox.AppendLog(result.Pair + newLine, false);
            }
            catch (Exception e)
            {
                // On failure the status line is blanked so it does not show the previous command's
                // counts, and the error text goes to the log with the StringTable prefix.
                this.statusLabel.Text = string.Empty;
                string message = StringTable.GetString235() + e.Message;
                this.logTextBox.AppendLog(message + System.Environment.NewLine, false);
            }
            finally
            {
                // The session is looked up again and may be null here, because the early return in
                // the try block also reaches finally.
                SessionSettingsForm.GetActiveSession()?.ResetTimeout();
            }
        }

        /// <summary>
        /// Сформировать контекстное меню с команндами
        /// </summary>
        private void ShowCommandsMenu()
        {
            try
            {
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();
                menu.RenderMode = ToolStripRenderMode.System;
                menu.ShowImageMargin = false;

                // The menu is created on every call and uses the shared menu font rather than the
                // form's font.
                menu.Font = Fonts.DefaultFonts.GetMenuFont();

                // Имеющиеся команды выводятся в список
                foreach (string command in Controller.Protocols)
                {
                    // Each entry in Controller.Protocols becomes one item. All items share
                    // OnCommandMenuItemClick, which reads the command from the item's Text.
                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menu.Items.Add(menuItem);

                    menuItem.Text = command;

                    // Для делегата
                    menuItem.Click += this.OnCommandMenuItemClick;
                }

                // Курсор
                Point pointBefore = this.PointToClient(System.Windows.Forms.Control.MousePosition);

                // The mouse position is in screen coordinates; it is converted to client
                // coordinates because Show(this, point) places the menu relative to this form.
                menu.Show(this, pointBefore);
            }
            catch (Exception e)
            {
                string message = StringTable.GetString235() + e.Message;
                this.logTextBox.AppendLog(message + System.Environment.NewLine, false);
            }
        }

        /// <summary>
        /// Реакция на выбор команды в контекстном меню
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommandMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is restored in finally, even when sending fails.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                ToolStripMenuItem methodMenuItem = sender as ToolStripMenuItem;

                string prev = methodMenuItem.Text;

                // SendCommand adds the same text to history again after normalizing it.
                this.AddToHistory(methodMenuItem.Text);

                this.SendCommand(methodMenuItem.Text);

                // For texts containing this StringTable string, the UI thread sleeps 5 seconds
                // before Identity().Load runs, so the form does not respond during that wait.
                if (prev.Contains(StringTable.CachedText904())) System.Threading.Thread.Sleep(5000);

                // The session is not checked for null here; if there is none, the
                // NullReferenceException is caught below and written to the log.
                SessionSettingsForm.GetActiveSession().Identity().Load(1);
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString235() + ex.Message;
                this.logTextBox.AppendLog(message + System.Environment.NewLine, false);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }


        }
        /// <summary>
        /// Обновить список источников
        /// </summary>
        private void RefreshSources()
        {
            try
            {
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                // LoadLines refreshes the session's source lines before Lines() is bound, so the
                // list box shows the fresh data.
                SessionSettingsForm.GetActiveSession().Sources().LoadLines();

                // Replacing BoundDataSource rebinds the list box to the current set of lines.
                this.sourcesListBox.BoundDataSource = SessionSettingsForm.GetActiveSession().Sources().Lines();
            }
            catch (Exception e)
            {
                string message = StringTable.GetString235() + e.Message;
                this.logTextBox.AppendLog(message + System.Environment.NewLine, false);
            }
        }
        /// <summary>
        /// Выбрать источник
        /// </summary>
        /// <param name="open"></param>
        private void SelectSource(string open)
        {
            try
            {
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                // The selected value is written as a command, then one line is read back. That
                // reply is what the log reports as the selected source.
                SessionSettingsForm.GetActiveSession().Sources().WriteCommand(open, 1);

                string port = SessionSettingsForm.GetActiveSession().Sources().ReadLine(1);

                this.logTextBox.AppendLog(
                    StringTable.GetSourceSelectedText() + port + StringTable.GetString83() + System.Environment.NewLine,
                    false
                    );
            }
            catch (Exception e)
            {
                string message = StringTable.GetString235() + e.Message;
                this.logTextBox.AppendLog(message + System.Environment.NewLine, false);
            }
        }
        /// <summary>
        /// Показать текущий источник
        /// </summary>
        private void ShowCurrentSource()
        {
            try
            {
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                // Only reads a line from the session, with no preceding write, and logs it as the
                // current source.
                string port = SessionSettingsForm.GetActiveSession().Sources().ReadLine(1);

                this.logTextBox.AppendLog(
                    StringTable.GetCurrentSourceText() + port + StringTable.GetString83() + System.Environment.NewLine,
                    false
                    );
            }
            catch (Exception e)
            {
                string message = StringTable.GetString235() + e.Message;
                this.logTextBox.AppendLog(message + System.Environment.NewLine, false);
            }
        }
        /// <summary>
        /// Invalidates the session cache; errors go to ErrorReporter rather than the log, and
        /// nothing is written to the log on success.
        /// </summary>
        private void ClearCache()
        {
            try
            {
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                SessionSettingsForm.GetActiveSession().Cache().Invalidate();
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }
        private void ShowAlarms()
        {
            try
            {
                if (SessionSettingsForm.GetActiveSession() == null) return;

                if (!SessionSettingsForm.GetActiveSession().IsConnected()) SessionSettingsForm.GetActiveSession().Start();

                // ReadLines refreshes the alarm list, then each line is logged with a zero-based
                // index n; for example, three alarms are numbered 0, 1 and 2, each on its own
                // line.
                SessionSettingsForm.GetActiveSession().Alarms().ReadLines();

                int n = 0;

                foreach (string item in SessionSettingsForm.GetActiveSession().Alarms().Lines())
                {
                    this.logTextBox.AppendLog(string.Format(StringTable.GetAlarmLineFormat(), n, item), false);
                    this.logTextBox.AppendNewLine();

                    n++;
                }
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }

        #region Члены делегата

        /// <summary>
        /// Toolbar click target registered in OnItemsUpdated.
        /// </summary>
        private void OnClearCacheClick(object sender, EventArgs e) => this.ClearCache();
        #endregion

        #region Свойства
        /// <summary>
        /// Gives the history field to SyncSettings, which casts it to ICollection&lt;string&gt; to
        /// load and save it.
        /// </summary>
        private BoundedStringSet CommandHistory => this.commandHistory;
        #endregion

        /// <summary>
        /// Добавить команду в список введённых команд
        /// </summary>
        private void AddToHistory(string command)
        {
            try
            {
                // Все лишнее убирается
                command = command.Trim();

                command = SizeFormatter.CollapseBlanks(command);

                // The new command goes to the front of the set; the set has a bound of 200.
                this.CommandHistory.Prepend(command);

                this.commandComboBox.Items = null;
                // The combo box is rebuilt from the whole set rather than appended to, so its
                // items follow the set's order, and its text becomes the set's first entry.
                this.commandComboBox.Items = this.CommandHistory.toArray();
                this.commandComboBox.Text = this.CommandHistory.First();
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }

        #region Настройки

        /// <summary>
        /// Загрузка и сохранение настроек закладки
        /// </summary>
        /// <param name="store"></param>
        /// <param name="upper"></param>
        /// <param name="ruName"></param>
        protected override void SyncSettings(
            XmlSettingsStore store,
            bool upper,
            string ruName)
        {
            // Обязательно перед дополнениями
            base.SyncSettings(store, upper, ruName);

            // Тестовые команды
            store.TransferStringList(
                upper, 
                ruName, 
                StringTable.GetCommandHistoryKey(),
                (ICollection<string>)this.CommandHistory
                );
        }
        #endregion


        #region Дополнительное управление компонентами

        /// <summary>
        /// Releases the components container only on explicit disposal; the base class then
        /// disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {                
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Создание компонентов 

        /// <summary>
        /// Создание компонентов пользовательского интерфейса 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.refreshSourcesLink = new StyledLinkLabel();
            this.clearLogLink = new StyledLinkLabel();
            this.logPanel = new HoverPanel();
            this.logTextBox = new LogTextBox();
            this.statusLabel = new StyledLabel2();
            this.sendButton = new System.Windows.Forms.Button();
            this.commandsMenuLink = new StyledLinkLabel();
            this.commandComboBox = new CommandComboBox();
            this.sendGroupBox = new TitledGroupBox();
            this.sendTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.linksFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.alarmsLink = new StyledLinkLabel();
            this.sourcesGroupBox = new TitledGroupBox();
            this.sourcesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sourcesListBox = new OwnerDrawListBox();
            this.resultsGroupBox = new TitledGroupBox();
            this.resultsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.clearFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.portLink = new StyledLinkLabel();
            this.logPanel.SuspendLayout();
            this.sendGroupBox.SuspendLayout();
            this.sendTableLayoutPanel.SuspendLayout();
            this.linksFlowLayoutPanel.SuspendLayout();
            this.sourcesGroupBox.SuspendLayout();
            this.sourcesTableLayoutPanel.SuspendLayout();
            this.resultsGroupBox.SuspendLayout();
            this.resultsTableLayoutPanel.SuspendLayout();
            this.clearFlowLayoutPanel.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshSourcesLink
            // 
            this.refreshSourcesLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.refreshSourcesLink.Location = new System.Drawing.Point(3, 26);
            this.refreshSourcesLink.Name = "refreshSourcesLink";
            this.refreshSourcesLink.Size = new System.Drawing.Size(212, 37);
            this.refreshSourcesLink.TabIndex = 8;
            this.refreshSourcesLink.TabStop = true;
            this.refreshSourcesLink.Text = "Запросить состояние замка детектора";
            this.refreshSourcesLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.refreshSourcesLink.Click += new System.EventHandler(this.OnRefreshSourcesClick);
            // 
            // clearLogLink
            // 
            this.clearLogLink.Location = new System.Drawing.Point(3, 1);
            this.clearLogLink.Name = "clearLogLink";
            this.clearLogLink.Size = new System.Drawing.Size(118, 20);
            this.clearLogLink.TabIndex = 5;
            this.clearLogLink.TabStop = true;
            this.clearLogLink.Text = "Очистить статус";
            this.clearLogLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.clearLogLink.Click += new System.EventHandler(this.OnClearLogClick);
            // 
            // logPanel
            // 
            this.resultsTableLayoutPanel.SetColumnSpan(this.logPanel, 2);
            this.logPanel.Controls.Add(this.logTextBox);
            this.logPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logPanel.Location = new System.Drawing.Point(3, 33);
            this.logPanel.Name = "logPanel";
            this.logPanel.Size = new System.Drawing.Size(658, 332);
            this.logPanel.TabIndex = 6;
            this.logPanel.BaseColor = ItemKind.Neutral;
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logTextBox.Location = new System.Drawing.Point(8, 8);
            this.logTextBox.SetLineLimit(10000);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.logTextBox.Size = new System.Drawing.Size(642, 316);
            this.logTextBox.TabIndex = 1;
            this.logTextBox.Text = string.Empty;
            this.logTextBox.WordWrap = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new System.Drawing.Point(3, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(549, 26);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Статус выполнения:";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sendButton
            // 
            this.sendButton.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sendButton.ForeColor = System.Drawing.Color.Black;
            this.sendButton.Location = new System.Drawing.Point(581, 4);
            this.sendButton.Margin = new System.Windows.Forms.Padding(6, 4, 3, 3);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(80, 32);
            this.sendButton.TabIndex = 7;
            this.sendButton.Text = "Отправить";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.OnSendButtonClick);
            // 
            // commandsMenuLink
            // 
            this.commandsMenuLink.AutoSize = true;
            this.commandsMenuLink.Location = new System.Drawing.Point(538, 1);
            this.commandsMenuLink.Name = "commandsMenuLink";
            this.commandsMenuLink.Size = new System.Drawing.Size(117, 17);
            this.commandsMenuLink.TabIndex = 5;
            this.commandsMenuLink.TabStop = true;
            this.commandsMenuLink.Text = "Получить от детектора";
            this.commandsMenuLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.commandsMenuLink.Click += new System.EventHandler(this.OnCommandsMenuLinkClick);
            // 
            // commandComboBox
            // 
            this.commandComboBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commandComboBox.DisplayMember = StringTable.GetString67();
            this.commandComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandComboBox.ItemDrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.commandComboBox.DropDownHeight = 400;
            this.commandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.commandComboBox.Location = new System.Drawing.Point(8, 3);
            this.commandComboBox.Margin = new System.Windows.Forms.Padding(8, 3, 3, 2);
            this.commandComboBox.Name = "commandComboBox";
            this.commandComboBox.Padding = new System.Windows.Forms.Padding(8, 3, 4, 2);
            this.commandComboBox.Size = new System.Drawing.Size(564, 33);
            this.commandComboBox.TabIndex = 9;
            this.commandComboBox.ValueMember = StringTable.GetString67();
            ((HoverPanel)this.commandComboBox).BaseColor = ItemKind.Neutral;
            this.commandComboBox.AddKeyPressHandler(new System.Windows.Forms.KeyPressEventHandler(this.OnCommandKeyPress));
            // 
            // sendGroupBox
            // 
            this.sendGroupBox.AutoSize = true;
            this.sendGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sendGroupBox.Controls.Add(this.sendTableLayoutPanel);
            this.sendGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.sendGroupBox.Location = new System.Drawing.Point(3, 3);
            this.sendGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.sendGroupBox.Name = "sendGroupBox";
            this.sendGroupBox.Size = new System.Drawing.Size(680, 98);
            this.sendGroupBox.TabIndex = 4;
            this.sendGroupBox.TabStop = false;
            this.sendGroupBox.Title = "Отправка тестовой команды";
            // 
            // sendTableLayoutPanel
            // 
            this.sendTableLayoutPanel.AutoSize = true;
            this.sendTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sendTableLayoutPanel.ColumnCount = 2;
            this.sendTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sendTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.sendTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sendTableLayoutPanel.Controls.Add(this.commandComboBox, 0, 0);
            this.sendTableLayoutPanel.Controls.Add(this.sendButton, 1, 0);
            this.sendTableLayoutPanel.Controls.Add(this.linksFlowLayoutPanel, 0, 1);
            this.sendTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sendTableLayoutPanel.Location = new System.Drawing.Point(8, 26);
            this.sendTableLayoutPanel.Name = "sendTableLayoutPanel";
            this.sendTableLayoutPanel.RowCount = 2;
            this.sendTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sendTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sendTableLayoutPanel.Size = new System.Drawing.Size(664, 64);
            this.sendTableLayoutPanel.TabIndex = 0;
            // 
            // linksFlowLayoutPanel
            // 
            this.linksFlowLayoutPanel.AutoSize = true;
            this.linksFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sendTableLayoutPanel.SetColumnSpan(this.linksFlowLayoutPanel, 2);
            this.linksFlowLayoutPanel.Controls.Add(this.commandsMenuLink);
            this.linksFlowLayoutPanel.Controls.Add(this.alarmsLink);
            this.linksFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.linksFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.linksFlowLayoutPanel.Location = new System.Drawing.Point(3, 42);
            this.linksFlowLayoutPanel.Name = "linksFlowLayoutPanel";
            this.linksFlowLayoutPanel.Size = new System.Drawing.Size(658, 19);
            this.linksFlowLayoutPanel.TabIndex = 10;
            // 
            // alarmsLink
            // 
            this.alarmsLink.AutoSize = true;
            this.alarmsLink.Location = new System.Drawing.Point(384, 1);
            this.alarmsLink.Name = "alarmsLink";
            this.alarmsLink.Size = new System.Drawing.Size(148, 17);
            this.alarmsLink.TabIndex = 6;
            this.alarmsLink.TabStop = true;
            this.alarmsLink.Text = "Показать команды в ПО";
            this.alarmsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAlarmsLinkClicked);
            // 
            // sourcesGroupBox
            // 
            this.sourcesGroupBox.Controls.Add(this.sourcesTableLayoutPanel);
            this.sourcesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourcesGroupBox.Location = new System.Drawing.Point(697, 3);
            this.sourcesGroupBox.Name = "sourcesGroupBox";
            this.mainTableLayoutPanel.SetRowSpan(this.sourcesGroupBox, 2);
            this.sourcesGroupBox.Size = new System.Drawing.Size(234, 511);
            this.sourcesGroupBox.TabIndex = 4;
            this.sourcesGroupBox.TabStop = false;
            this.sourcesGroupBox.Title = "Обработка и получение данных";
            // 
            // sourcesTableLayoutPanel
            // 
            this.sourcesTableLayoutPanel.ColumnCount = 1;
            this.sourcesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sourcesTableLayoutPanel.Controls.Add(this.refreshSourcesLink, 0, 1);
            this.sourcesTableLayoutPanel.Controls.Add(this.sourcesListBox, 0, 2);
            this.sourcesTableLayoutPanel.Controls.Add(this.portLink, 0, 0);
            this.sourcesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourcesTableLayoutPanel.Location = new System.Drawing.Point(8, 26);
            this.sourcesTableLayoutPanel.Name = "sourcesTableLayoutPanel";
            this.sourcesTableLayoutPanel.RowCount = 3;
            this.sourcesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sourcesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sourcesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sourcesTableLayoutPanel.Size = new System.Drawing.Size(218, 477);
            this.sourcesTableLayoutPanel.TabIndex = 0;
            // 
            // sourcesListBox
            // 
            this.sourcesListBox.BoundDisplayMember = string.Empty;
            this.sourcesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourcesListBox.Location = new System.Drawing.Point(3, 50);
            this.sourcesListBox.Name = "sourcesListBox";
            this.sourcesListBox.Size = new System.Drawing.Size(212, 424);
            this.sourcesListBox.TabIndex = 9;
            this.sourcesListBox.BoundValueMember = string.Empty;
            this.sourcesListBox.FontSize = ProcessStep.Normal;
            this.sourcesListBox.Caption = "by DOUBLE CLICK - Показать результаты поперечного сканирования детектора";
            this.sourcesListBox.DoubleClick += new System.EventHandler(this.OnSourcesListDoubleClick);
            // 
            // resultsGroupBox
            // 
            this.resultsGroupBox.Controls.Add(this.resultsTableLayoutPanel);
            this.resultsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsGroupBox.Location = new System.Drawing.Point(3, 112);
            this.resultsGroupBox.Name = "resultsGroupBox";
            this.resultsGroupBox.Size = new System.Drawing.Size(680, 402);
            this.resultsGroupBox.TabIndex = 4;
            this.resultsGroupBox.TabStop = false;
            this.resultsGroupBox.Title = "Результаты обработки";
            // 
            // resultsTableLayoutPanel
            // 
            this.resultsTableLayoutPanel.ColumnCount = 2;
            this.resultsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.resultsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.resultsTableLayoutPanel.Controls.Add(this.logPanel, 0, 1);
            this.resultsTableLayoutPanel.Controls.Add(this.clearFlowLayoutPanel, 1, 0);
            this.resultsTableLayoutPanel.Controls.Add(this.statusLabel, 0, 0);
            this.resultsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsTableLayoutPanel.Location = new System.Drawing.Point(8, 26);
            this.resultsTableLayoutPanel.Name = "resultsTableLayoutPanel";
            this.resultsTableLayoutPanel.RowCount = 3;
            this.resultsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.resultsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.resultsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.resultsTableLayoutPanel.Size = new System.Drawing.Size(664, 368);
            this.resultsTableLayoutPanel.TabIndex = 0;
            // 
            // clearFlowLayoutPanel
            // 
            this.clearFlowLayoutPanel.AutoSize = true;
            this.clearFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clearFlowLayoutPanel.Controls.Add(this.clearLogLink);
            this.clearFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.clearFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.clearFlowLayoutPanel.Location = new System.Drawing.Point(558, 3);
            this.clearFlowLayoutPanel.Name = "clearFlowLayoutPanel";
            this.clearFlowLayoutPanel.Size = new System.Drawing.Size(103, 22);
            this.clearFlowLayoutPanel.TabIndex = 7;
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.AutoSize = true;
            this.mainTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTableLayoutPanel.ColumnCount = 3;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.mainTableLayoutPanel.Controls.Add(this.sendGroupBox, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.sourcesGroupBox, 2, 0);
            this.mainTableLayoutPanel.Controls.Add(this.resultsGroupBox, 0, 1);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(8, 75);
            this.mainTableLayoutPanel.Name = StringTable.GetString329();
            this.mainTableLayoutPanel.RowCount = 2;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(934, 517);
            this.mainTableLayoutPanel.TabIndex = 5;
            // 
            // portLink
            // 
            this.portLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.portLink.Location = new System.Drawing.Point(3, 1);
            this.portLink.Name = "portLink";
            this.portLink.Size = new System.Drawing.Size(212, 23);
            this.portLink.TabIndex = 10;
            this.portLink.TabStop = true;
            this.portLink.Text = "Подключен/Отключен";
            this.portLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.portLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnPortLinkClicked);
            // 
            // ConsoleForm
            // 
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Name = "ConsoleForm";
            this.TabText = "Детектор";
            this.Controls.SetChildIndex(this.mainTableLayoutPanel, 0);
            this.logPanel.ResumeLayout(false);
            this.sendGroupBox.ResumeLayout(false);
            this.sendGroupBox.PerformLayout();
            this.sendTableLayoutPanel.ResumeLayout(false);
            this.sendTableLayoutPanel.PerformLayout();
            this.linksFlowLayoutPanel.ResumeLayout(false);
            this.linksFlowLayoutPanel.PerformLayout();
            this.sourcesGroupBox.ResumeLayout(false);
            this.sourcesTableLayoutPanel.ResumeLayout(false);
            this.resultsGroupBox.ResumeLayout(false);
            this.resultsTableLayoutPanel.ResumeLayout(false);
            this.resultsTableLayoutPanel.PerformLayout();
            this.clearFlowLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
