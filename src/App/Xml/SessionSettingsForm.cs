/*
 * A settings page that keeps one device session shared by every instance through a static field,
 * shows that session's details in read-only boxes, and saves its connection values to XML. The
 * open button runs ShowEditor, which stops the current session, shows a scan dialog and on OK
 * builds and starts a new session from the chosen device. OnVisibilityChanged rebuilds a session
 * from the stored values when none exists. Deactivate and unload stop the session but keep it, so
 * Reconnect can start it again. A one-second timer runs only while the page has a parent.
 */
namespace App.Xml
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Collections.ObjectModel;
	using App.Strings;
	using App.Interop;
	using App.Editor;
	using App.Controls;
	using Allocation;

	/// <summary>
	/// 세션 설정 화면
	/// </summary>
	public class SessionSettingsForm : PageControl
	{
		/// <summary>
		/// Static, so every instance of this form and its subclasses reads and replaces the same
		/// session; replacing it here affects all pages at once.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static Controller			activeSession = null;
		/// <summary>
		/// These three defaults apply until SyncSettings reads stored values or an OK in ShowEditor
		/// overwrites them.
		/// </summary>
		protected		string				serverName = StringTable.GetDefaultServerName();
		protected		uint				timeoutMilliseconds = 1000000;
		protected		ConnectionOptions	currentOptions = ConnectionOptions.CreateDefault();

		/// <summary>
		/// 생성자
		/// </summary>
		public SessionSettingsForm()
		{
			// 화면 초기화
			InitializeComponent();
		}

		/// <summary>
		/// 개체 정리
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// 사용하고 있는 리소스 정리
			if (disposing && null != components)
			{
				// components holds the refresh timer, so disposing it here also stops and frees
				// the timer.
				components.Dispose();
			}

			// 기본으로
			base.Dispose(disposing);
		}

		/// <summary>
		/// 같은 형식의 세션 생성
		/// </summary>
		protected void CreateSession<T>() where T : Controller
		{
			// T needs a public parameterless constructor, because Activator.CreateInstance<T>
			// cannot pass arguments; the new instance replaces the shared session.
			SetActiveSession(Activator.CreateInstance<T>());
		}

		/// --------------------------------------------------------------------------
		/// <summary>
		/// 연결 매개변수 읽기/쓰기
		/// </summary>
		///
		/// <param name="store">
		///   직렬화 개체
		/// </param>
		/// <param name="reading">
		///   읽기(True), 쓰기(False) 구분자
		/// </param>
		/// <param name="section">
		///   섹션 이름
		/// </param>
		/// --------------------------------------------------------------------------
		protected override void SyncSettings(XmlSettingsStore store, bool reading, string section)
		{
			// The same call serves both directions: with reading true it fills the ref field from
			// the store, otherwise it writes the field's value. All three values go under
			// XmlSettingsStore.SettingsTitle().
			store.TransferString(reading, XmlSettingsStore.SettingsTitle(), StringTable.GetServerNameKey(), ref serverName);
			store.TransferUInt(reading, XmlSettingsStore.SettingsTitle(), StringTable.GetTimeoutKey(), ref timeoutMilliseconds);

			// 연결 옵션 문자열
			string s = currentOptions.ToText();

			// The options are turned into text before the transfer so that a write has current
			// data. On a read, s is replaced by the stored text.
			store.TransferString(reading, XmlSettingsStore.SettingsTitle(), StringTable.GetOptionsKey(), ref s);
			// Runs in both directions: after a write it rebuilds currentOptions from its own text,
			// and after a read it builds them from the stored text.
			ConnectionOptions.Parse(s, out currentOptions);
		}

		/// --------------------------------------------------------------------------
		/// <summary>
		/// 정보 카드 업데이트
		/// </summary>
		/// --------------------------------------------------------------------------
		protected override void OnRefresh()
		{
			// 기본으로
			base.OnRefresh();
			
			// 현재 세션
			Controller session = GetActiveSession();
			
			// 널 여부
			bool cbLoss = session == null;

			// 장치 정보
			identityTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : session.Identity().GetDescription();
			
			// 포트 정보
			portTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : string.Format(StringTable.GetString208(),
				session.PortName, session.Address());
			
			// 값 #1
			firstValueTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : session.Identity().GetPrimaryText();
			
			// 소유자 값
			ownerTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : session.Identity().GetOwnerText();
			
			// 값 #2
			secondValueTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : session.Identity().GetSecondaryText();
			
			// 값 #3
			thirdValueTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : session.Identity().GetTertiaryText();
			
			// 상태 값
			statusTextBox.Text = (cbLoss == true) ? StringTable.GetString67() : session.Identity().GetStatusText();
		}
		
		/// --------------------------------------------------------------------------
		/// <summary>
		/// 도구 모음 명령 구성
		/// </summary>
		///
		/// <param name="items">
		///   도구 모음 항목 목록
		/// </param>
		/// --------------------------------------------------------------------------
		protected internal override void OnItemsUpdated(
			Collection<ToolbarItem> items)
		{
			// 도구 모음 항목
			ToolbarItem item = new ToolbarItem();

			// The item is added to the list before its text and click handler are set. Its click
			// runs Reconnect.
			items.Add(item);

			// 명령 텍스트
			item.SetText(StringTable.GetCommandText());

			// 재연결
			item.SetClickHandler(OnReconnectCommand);
		}

		/// <summary>
		/// 포트 열기 전
		/// </summary>
		protected virtual void OnLoading() { ; }

		/// <summary>
		/// 포트 열기 후
		/// </summary>
		protected virtual void OnAfterShow() { ; }

		/// <summary>
		/// 포트 오픈 결과
		/// </summary>
		protected virtual void OnSettingsSaved() { ; }
		
		/// <summary>
		/// 포트 오픈
		/// </summary>
		public virtual void ShowEditor()
		{
			// 이벤트 핸들러가 터치됨
			try { OnLoading(); }

			// 오류 발생
			catch (Exception ex) { ErrorReporter.Report(ex); }

			// 문제가 없으면
			try
			{
				// 장치 검색 대화 상자
				ScanDialog dialog = new ScanDialog();

				// 포트가 개설되어 있으면
				if (null != GetActiveSession())
				{
					// 포트 닫기
					GetActiveSession().Shutdown(); dialog.BaudRate = GetActiveSession().Timeout;

					// 주소 설정
					dialog.Address = GetActiveSession().Address();
				}
				
				// 대화 상자 표시
				DialogResult result = dialog.ShowDialog(AppHost.MainControl());

				// 사용자가 취소하면
				if (DialogResult.OK != result)
				{
					// 기존 포트 다시 열기
					GetActiveSession()?.Start();

					// 이벤트가 터치됨
					try { OnAfterShow(); }

					// 오류 발생
					catch (Exception ex) { ErrorReporter.Report(ex); }

					// On cancel the session shut down before the dialog is restarted, so the page
					// keeps its previous connection. OnAfterShow runs here because this return
					// skips the call at the end of the method.
					return;
				}

				// 연결 매개변수 저장
				serverName = dialog.SelectedDevice.GetServerName();
				// Only the OK path gets here. The new values replace the fields that SyncSettings
				// saves, and the old session, already shut down above, is replaced by a new
				// Controller. Any exception from here on is reported and shown, and OnAfterShow
				// still runs.
				timeoutMilliseconds = dialog.SelectedDevice.GetTimeout();
				currentOptions = dialog.Address;
					
				// 포트 구성
				SetActiveSession(new Controller(null,
					serverName, timeoutMilliseconds));
					
				// 데이터 통신 매개변수 설정
				GetActiveSession().Address(currentOptions);
				
				// 통신 포트 열기
				GetActiveSession().Start();
			
				// 연결 알림
				ShowInfo(StringTable.GetConnectedMessage());

				// 오픈 결과
				OnSettingsSaved();
			}
			
			// 오류 발생
			catch (Exception ex)
			{
				// 사용자에게 알림
				ErrorReporter.Report(ex);
				
				// 경고
				ShowError(ex.Message);
			}
								
			// 이벤트가 터치됨
			try { OnAfterShow(); }

			// 오류 발생
			catch (Exception ex) { ErrorReporter.Report(ex); }
		}

		/// <summary>
		/// 연결 상태 변경
		/// </summary>
		protected override void OnVisibilityChanged(bool connected)
		{
			// 기본으로
			base.OnVisibilityChanged(connected);

			// Only the connected case is handled; a false value leaves the session as it is.
			if (connected)
			{
				// 이미 세션이 있으면
				if (GetActiveSession() != null)
					return;

				// The session is built from the stored fields, which are the last values
				// SyncSettings loaded or ShowEditor chose.
				try
				{
					// 저장된 매개변수로 포트 구성
					SetActiveSession(new Controller(null,
						serverName, timeoutMilliseconds));
					GetActiveSession().Address(currentOptions);
					GetActiveSession().Start();
				}
				catch
				{
					// 실패하면 세션 정리
					GetActiveSession()?.Shutdown();
					// Clearing the session after a failed start means the next connected change
					// tries again, because the null check above no longer returns early.
					SetActiveSession(null);
				}
			}
		}

		/// <summary>
		/// 화면에 놓이면 새로고침 시작, 화면에서 빠지면 멈춤
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// The timer runs only while the page is placed in a parent. Each one-second tick calls
			// RefreshLayout.
			refreshTimer.Enabled = Parent != null;
		}

		/// <summary>
		/// 화면 숨김
		/// </summary>
		protected override void OnDeactivate()
		{
			// 기본으로
			base.OnDeactivate();

			// 포트 닫기
			GetActiveSession()?.Shutdown();
		}

		/// <summary>
		/// 화면 닫힘
		/// </summary>
		protected override void OnUnload()
		{
			// 기본으로
			base.OnUnload();

			// 포트 닫기
			GetActiveSession()?.Shutdown();
		}

		/// <summary>
		/// 재연결
		/// </summary>
		private void Reconnect()
		{
			// TRY-CATCH 블록
			try
			{
				// 포트가 닫혀 있으면
				if (false == GetActiveSession().IsConnected())
					// 포트 개설
					GetActiveSession().Start();

				// 연결
				GetActiveSession().Connect(10);

				// 사용자에게 알림
				ShowInfo(StringTable.GetReconnectedMessage());
			}

			// TRY-CATCH
			catch (Exception ex)
			{
				// 연결에 실패했습니다.
				ShowError(StringTable.GetReconnectFailedMessage());

				// 사용자에게 알림
				ErrorReporter.Report(ex);
			}
		}

		/// <summary>
		/// 설정 대화 상자
		/// </summary>
		private void ShowSettings()
		{
			// TRY-CATCH 블록
			try
			{
				// 포트가 닫혀 있으면
				if (false == GetActiveSession().IsConnected())
					// 포트 개설
					GetActiveSession().Start();

				// 모드 설정
				GetActiveSession().Identity().SetMode(1);

				// 설정 대화 상자 표시
				SettingsForm form = new SettingsForm(GetActiveSession()); form.ShowDialog();
			}

			// TRY-CATCH
			catch (Exception ex)
			{
				// 오류 표시
				ShowError(ex.Message);
				
				// 사용자에게 알림
				ErrorReporter.Report(ex);
			}
		}

		///
		/// 화면 초기화
		///

		#region

		IContainer      components = null;

		/// <summary>
		/// The info table has 11 columns. Columns 3 and 6 are 10-pixel spacers, and column 9 takes
		/// 100 percent of the leftover width, which pushes column 10, holding the open button and
		/// the help link, to the right edge. The status box starts at column 5 and spans five
		/// columns, 5 through 9. The two rows share the height 50/50.
		/// </summary>
		private void InitializeComponent()
		{
			// 구성 요소 생성
			components = new Container();
			openButton = new ExtendedButton();
			identityTextBox = new AddressTextBox();
			portTextBox = new AddressTextBox();
			firstCaptionLabel = new StyledLabel2();
			firstValueTextBox = new AddressTextBox();
			secondCaptionLabel = new StyledLabel2();
			secondValueTextBox = new AddressTextBox();
			thirdCaptionLabel = new StyledLabel2();
			ownerLabel = new StyledLabel2();
			ownerTextBox = new AddressTextBox();
			thirdValueTextBox = new AddressTextBox();
			infoPanel = new HoverPanel();
			infoTable = new TableLayoutPanel();
			helpLink = new StyledLinkLabel();
			statusLabel = new StyledLabel2();
			statusTextBox = new AddressTextBox();
			mainTable = new TableLayoutPanel();
			refreshTimer = new Timer(container: components);

			// 레이아웃 일시 중단
			infoPanel.SuspendLayout();
			infoTable.SuspendLayout();
			mainTable.SuspendLayout();
			SuspendLayout();

			// 
			// 열기
			// 
			openButton.AutoSize = true;
			openButton.Dock = DockStyle.Right;
			openButton.Location = new System.Drawing.Point(826, 0);
			openButton.Margin = new Padding(all: 0);
			openButton.Name = StringTable.GetOpenButtonName();
			openButton.Size = new System.Drawing.Size(100, 30);
			openButton.TabIndex = 0;
			openButton.Text = StringTable.GetOpenButtonText();
			openButton.Click += new EventHandler(OnOpenButtonClick);

			// 
			// 장치 정보
			// 
			identityTextBox.Dock = DockStyle.Top;
			identityTextBox.Location = new System.Drawing.Point(3, 1);
			identityTextBox.Name = StringTable.GetIdentityTextBoxName();
			identityTextBox.Size = new System.Drawing.Size(190, 24);
			identityTextBox.TabIndex = 1;
			identityTextBox.Text = StringTable.GetIdentityTextBoxText();
			identityTextBox.ForeColorScheme = ItemKind.Text;
			identityTextBox.FontSize = ProcessStep.Display;
			identityTextBox.AlternateKind = ItemKind.Identifier;
			identityTextBox.IsReadOnly = true;

			// 
			// 포트 정보
			// 
			portTextBox.AutoSize = true;
			portTextBox.Dock = DockStyle.Top;
			portTextBox.Location = new System.Drawing.Point(3, 31);
			portTextBox.Name = StringTable.GetPortTextBoxName();
			portTextBox.Size = new System.Drawing.Size(190, 22);
			portTextBox.TabIndex = 1;
			portTextBox.Text = StringTable.GetPortTextBoxText();
			portTextBox.ForeColorScheme = ItemKind.Text;
			portTextBox.IsReadOnly = true;

			// 
			// 레이블 #1
			// 
			firstCaptionLabel.AutoSize = true;
			firstCaptionLabel.Dock = DockStyle.Top;
			firstCaptionLabel.Location = new System.Drawing.Point(199, 3);
			firstCaptionLabel.Name = StringTable.GetFirstCaptionLabelName();
			firstCaptionLabel.Size = new System.Drawing.Size(75, 17);
			firstCaptionLabel.TabIndex = 1;
			firstCaptionLabel.Text = StringTable.GetFirstCaptionLabelText();

			// 
			// 값 #1
			// 
			firstValueTextBox.Dock = DockStyle.Top;
			firstValueTextBox.Location = new System.Drawing.Point(280, 1);
			firstValueTextBox.Name = StringTable.GetFirstValueTextBoxName();
			firstValueTextBox.Size = new System.Drawing.Size(140, 22);
			firstValueTextBox.TabIndex = 1;
			firstValueTextBox.Text = StringTable.GetFirstValueTextBoxText();
			firstValueTextBox.ForeColorScheme = ItemKind.Text;
			firstValueTextBox.IsReadOnly = true;

			// 
			// 레이블 #2
			// 
			secondCaptionLabel.AutoSize = true;
			secondCaptionLabel.Dock = DockStyle.Top;
			secondCaptionLabel.Location = new System.Drawing.Point(436, 3);
			secondCaptionLabel.Name = StringTable.GetSecondCaptionLabelName();
			secondCaptionLabel.Size = new System.Drawing.Size(59, 17);
			secondCaptionLabel.TabIndex = 1;
			secondCaptionLabel.Text = StringTable.GetString772();

			// 
			// 값 #2
			// 
			secondValueTextBox.Dock = DockStyle.Top;
			secondValueTextBox.Location = new System.Drawing.Point(501, 1);
			secondValueTextBox.Name = StringTable.GetSecondValueTextBoxName();
			secondValueTextBox.Size = new System.Drawing.Size(100, 22);
			secondValueTextBox.TabIndex = 1;
			secondValueTextBox.Text = StringTable.GetSecondValueTextBoxText();
			secondValueTextBox.ForeColorScheme = ItemKind.Text;
			secondValueTextBox.IsReadOnly = true;
			
			// 
			// 레이블 #3
			// 
			thirdCaptionLabel.AutoSize = true;
			thirdCaptionLabel.Dock = DockStyle.Top;
			thirdCaptionLabel.Location = new System.Drawing.Point(617, 3);
			thirdCaptionLabel.Name = StringTable.GetThirdCaptionLabelName();
			thirdCaptionLabel.Size = new System.Drawing.Size(65, 17);
			thirdCaptionLabel.TabIndex = 1;
			thirdCaptionLabel.Text = StringTable.GetString773();

			// 
			// 레이블 #4
			// 
			ownerLabel.AutoSize = true;
			ownerLabel.Dock = DockStyle.Top;
			ownerLabel.Location = new System.Drawing.Point(199, 33);
			ownerLabel.Name = StringTable.GetOwnerLabelName();
			ownerLabel.Size = new System.Drawing.Size(75, 17);
			ownerLabel.TabIndex = 1;
			ownerLabel.Text = StringTable.GetOwnerLabelText();

			// 
			// 소유자 값
			// 
			ownerTextBox.Dock = DockStyle.Top;
			ownerTextBox.Location = new System.Drawing.Point(280, 31);
			ownerTextBox.Name = StringTable.GetOwnerTextBoxName();
			ownerTextBox.Size = new System.Drawing.Size(140, 22);
			ownerTextBox.TabIndex = 1;
			ownerTextBox.Text = StringTable.GetOwnerTextBoxText();
			ownerTextBox.ForeColorScheme = ItemKind.Text;
			ownerTextBox.IsReadOnly = true;

			// 
			// 값 #3
			// 
			thirdValueTextBox.Dock = DockStyle.Top;
			thirdValueTextBox.Location = new System.Drawing.Point(688, 1);
			thirdValueTextBox.Name = StringTable.GetThirdValueTextBoxName();
			thirdValueTextBox.Size = new System.Drawing.Size(130, 22);
			thirdValueTextBox.TabIndex = 1;
			thirdValueTextBox.Text = StringTable.GetThirdValueTextBoxText();
			thirdValueTextBox.ForeColorScheme = ItemKind.Text;
			thirdValueTextBox.IsReadOnly = true;

			// 
			// 정보 그룹
			// 
			infoPanel.AutoSize = true;
			infoPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			infoPanel.Controls.Add(value: infoTable);
			infoPanel.Dock = DockStyle.Top;
			infoPanel.Location = new System.Drawing.Point(0, 0);
			infoPanel.Margin = new Padding(left: 0, top: 0, right: 0, bottom: 8);
			infoPanel.Name = StringTable.GetInfoPanelName();
			infoPanel.Padding = new Padding(left: 0, top: 0, right: 8, bottom: 1);
			infoPanel.Size = new System.Drawing.Size(934, 62);
			infoPanel.TabIndex = 3;
			infoPanel.BorderKind = LayoutFlags.Bottom;
			
			// 
			// 테이블 레이아웃 #1
			// 
			infoTable.AutoSize = true;
			infoTable.ColumnCount = 11;
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle(
					sizeType: SizeType.Absolute,
					width: 10));
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle(
					sizeType: SizeType.Absolute,
					width: 10));
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle(
					sizeType: SizeType.Percent,
					width: 100));
			infoTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			infoTable.Controls.Add(
				control: openButton,
				column: 10,
				row: 0);
			infoTable.Controls.Add(
				control: thirdValueTextBox,
				column: 8,
				row: 0);
			infoTable.Controls.Add(
				control: helpLink,
				column: 10,
				row: 1);
			infoTable.Controls.Add(
				control: identityTextBox,
				column: 0,
				row: 0);
			infoTable.Controls.Add(
				control: thirdCaptionLabel,
				column: 7,
				row: 0);
			infoTable.Controls.Add(
				control: portTextBox,
				column: 0,
				row: 1);
			infoTable.Controls.Add(
				control: firstCaptionLabel,
				column: 1,
				row: 0);
			infoTable.Controls.Add(
				control: ownerTextBox,
				column: 2,
				row: 1);
			infoTable.Controls.Add(
				control: secondCaptionLabel,
				column: 4,
				row: 0);
			infoTable.Controls.Add(
				control: firstValueTextBox,
				column: 2,
				row: 0);
			infoTable.Controls.Add(
				control: ownerLabel,
				column: 1,
				row: 1);
			infoTable.Controls.Add(
				control: statusLabel,
				column: 4,
				row: 1);
			infoTable.Controls.Add(
				control: secondValueTextBox,
				column: 5,
				row: 0);
			infoTable.Controls.Add(
				control: statusTextBox,
				column: 5,
				row: 1);
			infoTable.Dock = DockStyle.Top;
			infoTable.Location = new System.Drawing.Point(0, 0);
			infoTable.Margin = new Padding(left: 0, top: 0, right: 0, bottom: 1);
			infoTable.Name = StringTable.GetString329();
			infoTable.Padding = new Padding(left: 0, top: 0, right: 0, bottom: 1);
			infoTable.RowCount = 2;
			infoTable.RowStyles.Add(
				rowStyle: new RowStyle(
					sizeType: SizeType.Percent,
					height: 50));
			infoTable.RowStyles.Add(
				rowStyle: new RowStyle(
					sizeType: SizeType.Percent,
					height: 50));
			infoTable.Size = new System.Drawing.Size(926, 61);
			infoTable.TabIndex = 7;
			
			// 
			// 도움말 링크
			// 
			helpLink.AutoSize = true;
			helpLink.Dock = DockStyle.Top;
			helpLink.Location = new System.Drawing.Point(829, 36);
			helpLink.Margin = new Padding(left: 3, top: 6, right: 3, bottom: 1);
			helpLink.Name = StringTable.GetHelpLinkName();
			helpLink.Size = new System.Drawing.Size(94, 17);
			helpLink.TabIndex = 6;
			helpLink.TabStop = true;
			helpLink.Text = StringTable.GetHelpLinkText();
			helpLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			helpLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnHelpLinkClicked);

			// 
			// 레이블 #5
			// 
			statusLabel.AutoSize = true;
			statusLabel.Dock = DockStyle.Top;
			statusLabel.Location = new System.Drawing.Point(436, 33);
			statusLabel.Name = StringTable.GetStatusLabelName();
			statusLabel.Size = new System.Drawing.Size(59, 17);
			statusLabel.TabIndex = 1;
			statusLabel.Text = StringTable.GetStatusLabelText();
			
			// 
			// 상태 값 - 이 컨트롤이 5개
			// 칸을 차지 함
			// 
			infoTable.SetColumnSpan(statusTextBox, 5);
			statusTextBox.Dock = DockStyle.Top;
			statusTextBox.Location = new System.Drawing.Point(501, 31);
			statusTextBox.Name = StringTable.GetStatusTextBoxName();
			statusTextBox.Size = new System.Drawing.Size(322, 22);
			statusTextBox.TabIndex = 1;
			statusTextBox.Text = StringTable.GetStatusTextBoxText();
			statusTextBox.ForeColorScheme = ItemKind.Text;
			statusTextBox.IsReadOnly = true;

			// 
			// 테이블 레이아웃 #2
			// 
			mainTable.AutoSize = true;
			mainTable.ColumnCount = 1;
			mainTable.ColumnStyles.Add(
				columnStyle: new ColumnStyle());
			mainTable.Controls.Add(
				control: infoPanel,
				column: 0,
				row: 0);
			mainTable.Dock = DockStyle.Top;
			mainTable.Location = new System.Drawing.Point(8, 8);
			mainTable.Name = StringTable.GetString415();
			mainTable.RowCount = 1;
			mainTable.RowStyles.Add(
				rowStyle: new RowStyle());
			mainTable.Size = new System.Drawing.Size(934, 70);
			mainTable.TabIndex = 4;

			// 
			// 새로고침 타이머
			// 
			refreshTimer.Interval = 1000;
			refreshTimer.Tick += new EventHandler(OnTimerTick);

			// 
			// 세션 설정 화면
			// 
			Controls.Add(value: mainTable);
			Name = StringTable.GetSessionSettingsFormName();

			// 레이아웃 재개
			infoPanel.ResumeLayout(performLayout: false);
			infoPanel.PerformLayout();
			infoTable.ResumeLayout(performLayout: false);
			infoTable.PerformLayout();
			mainTable.ResumeLayout(performLayout: false);
			mainTable.PerformLayout();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}

		#endregion

		/// <summary>
		/// These fields stay null until InitializeComponent runs in the constructor, so the
		/// accessors below need a constructed form.
		/// </summary>
		ExtendedButton      openButton = null;
		AddressTextBox      identityTextBox = null, portTextBox = null;
		StyledLabel2        firstCaptionLabel = null, secondCaptionLabel = null, thirdCaptionLabel = null, ownerLabel = null, statusLabel = null;
		AddressTextBox      firstValueTextBox = null, secondValueTextBox = null, ownerTextBox = null, thirdValueTextBox = null, statusTextBox = null;
		StyledLinkLabel     helpLink = null;
		HoverPanel          infoPanel = null;
		TableLayoutPanel    mainTable = null, infoTable = null;
		Timer               refreshTimer = null;

		/// <summary>
		/// 이벤트
		/// </summary>
		private void OnReconnectCommand(object sender, EventArgs e) { Reconnect(); }

		/// <summary>
		/// 열기 버튼
		/// </summary>
		private void OnOpenButtonClick(object sender, EventArgs e) { ShowEditor(); }

		/// <summary>
		/// 타이머
		/// </summary>
		private void OnTimerTick(object sender, EventArgs e) { RefreshLayout(); }

		/// <summary>
		/// 설정 대화 상자
		/// </summary>
		private void OnHelpLinkClicked(
			object sender, LinkLabelLinkClickedEventArgs e) { ShowSettings(); }

		///
		/// PROPERTIES
		///

		#region

		protected static Controller GetActiveSession()
		{
			// Returns null when no session has been created yet, or after a failed start in
			// OnVisibilityChanged.
			return SessionSettingsForm.activeSession;
		}

		/// <summary>
		/// The previous session is not shut down here, so callers stop it first, as ShowEditor does
		/// before the dialog.
		/// </summary>
		protected static void SetActiveSession(Controller value)
		{
			SessionSettingsForm.activeSession = value;
		}
		
		/// <summary>
		/// Reads and writes the help link's visibility. Hiding the link also removes the way into
		/// ShowSettings.
		/// </summary>
		protected bool GetHelpVisible()
		{
			return helpLink.Visible;
		}

		protected void SetHelpVisible(bool value)
		{
			helpLink.Visible = value;
		}
		
		protected bool GetStatusPairVisible()
		{
			return (statusLabel.Visible == statusTextBox.Visible);
		}

		/// <summary>
		/// A single chained assignment shows or hides the status label and its box together.
		/// </summary>
		protected void SetStatusPairVisible(bool value)
		{
			statusLabel.Visible = statusTextBox.Visible = value;
		}

		protected bool GetOwnerPairVisible()
		{
			return (ownerLabel.Visible == ownerTextBox.Visible);
		}

		/// <summary>
		/// Shows or hides the owner label and owner box together.
		/// </summary>
		protected void SetOwnerPairVisible(bool value)
		{
			ownerLabel.Visible = ownerTextBox.Visible = value;
		}

		protected string GetTitle()
		{
			return openButton.Text;
		}

		/// <summary>
		/// The title is stored as the open button's text, so setting it renames the button.
		/// </summary>
		protected void SetTitle(string value)
		{
			openButton.Text = value;
		}

		#endregion
	}
}
