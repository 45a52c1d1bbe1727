namespace App.Views
{
	partial class ItemEditorForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			一覧 = new App.Controls.PaddedListBox();
			読出し = new App.Controls.StyledLinkLabel();
			元サイズラベル = new App.Controls.StyledLabel2();
			種別ラベル = new App.Controls.StyledLabel2();
			最大長ラベル = new App.Controls.StyledLabel2();
			名称ラベル = new App.Controls.StyledLabel2();
			元サイズ値 = new App.Controls.AddressTextBox();
			種別値 = new App.Controls.AddressTextBox();
			最大長値 = new App.Controls.AddressTextBox();
			名称値 = new App.Controls.AddressTextBox();
			内容パネル = new App.Controls.HoverPanel();
			内容エディタ = new App.Editor.CodeEditor();
			注記 = new App.Controls.StyledLabel2();
			基本情報 = new System.Windows.Forms.TableLayoutPanel();
			基本情報一覧 = new App.Controls.TitledGroupBox();
			一覧表 = new System.Windows.Forms.TableLayoutPanel();
			一覧パネル = new App.Controls.HoverPanel();
			全体出力 = new App.Controls.StyledLinkLabel();
			ボタン = new App.Controls.TitledGroupBox();
			設定ファイル差分 = new App.Controls.StyledLinkLabel();
			削除ボタン = new App.Controls.StyledLinkLabel();
			全変更 = new App.Controls.ExtendedButton();
			変更無し = new App.Controls.ExtendedButton();
			基本名ラベル = new App.Controls.StyledLabel2();
			内容サイズラベル = new App.Controls.StyledLabel2();
			基本名値 = new App.Controls.AddressTextBox();
			内容サイズ値 = new App.Controls.AddressTextBox();
			内容枠 = new App.Controls.TitledGroupBox();
			左アイテム = new System.Windows.Forms.TableLayoutPanel();
			整形 = new App.Controls.StyledLinkLabel();
			一覧更新 = new App.Controls.StyledLinkLabel();
			内容パネル.SuspendLayout();
			基本情報.SuspendLayout();
			基本情報一覧.SuspendLayout();
			一覧表.SuspendLayout();
			一覧パネル.SuspendLayout();
			ボタン.SuspendLayout();
			内容枠.SuspendLayout();
			左アイテム.SuspendLayout();
			SuspendLayout();
			// 
			// 一覧
			// 
			一覧.Dock = System.Windows.Forms.DockStyle.Fill;
			一覧.Location = new System.Drawing.Point(8, 8);
			一覧.Name = "一覧";
			一覧.Size = new System.Drawing.Size(196, 394);
			一覧.TabIndex = 11;
			一覧.FontSize = App.Editor.ProcessStep.Large;
			一覧.ItemMargin = new System.Windows.Forms.Padding(0);
			一覧.SelectedIndexChanged += 一覧_SelectedIndexChanged;
			一覧.DoubleClick += 一覧_DoubleClick;
			// 
			// 読出し
			// 
			読出し.AutoSize = true;
			読出し.Dock = System.Windows.Forms.DockStyle.Top;
			読出し.Location = new System.Drawing.Point(3, 21);
			読出し.Name = "読出し";
			読出し.Size = new System.Drawing.Size(212, 17);
			読出し.TabIndex = 8;
			読出し.TabStop = true;
			読出し.Text = "D: 読出(&D)";
			読出し.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			読出し.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(読出し_ボタン_LinkClicked);
			// 
			// 元サイズラベル
			// 
			元サイズラベル.AutoSize = true;
			元サイズラベル.Location = new System.Drawing.Point(202, 48);
			元サイズラベル.Name = App.Strings.StringTable.onw();
			元サイズラベル.Size = new System.Drawing.Size(98, 17);
			元サイズラベル.TabIndex = 2;
			元サイズラベル.Text = App.Strings.StringTable.onx();
			// 
			// 種別ラベル
			// 
			種別ラベル.AutoSize = true;
			種別ラベル.Location = new System.Drawing.Point(16, 48);
			種別ラベル.Name = "設定";
			種別ラベル.Size = new System.Drawing.Size(35, 17);
			種別ラベル.TabIndex = 2;
			種別ラベル.Text = "種別";
			// 
			// 最大長ラベル
			// 
			最大長ラベル.AutoSize = true;
			最大長ラベル.Location = new System.Drawing.Point(202, 24);
			最大長ラベル.Name = App.Strings.StringTable.ooa();
			最大長ラベル.Size = new System.Drawing.Size(91, 17);
			最大長ラベル.TabIndex = 2;
			最大長ラベル.Text = App.Strings.StringTable.oob();
			// 
			// 名称ラベル
			// 
			名称ラベル.AutoSize = true;
			名称ラベル.Location = new System.Drawing.Point(16, 24);
			名称ラベル.Name = App.Strings.StringTable.ooc();
			名称ラベル.Size = new System.Drawing.Size(43, 17);
			名称ラベル.TabIndex = 2;
			名称ラベル.Text = App.Strings.StringTable.GetString481();
			// 
			// 元サイズ値
			// 
			元サイズ値.Location = new System.Drawing.Point(306, 46);
			元サイズ値.Name = "作成日時値";
			元サイズ値.Size = new System.Drawing.Size(120, 22);
			元サイズ値.TabIndex = 3;
			元サイズ値.Text = "作成日時";
			元サイズ値.ForeColorScheme = App.Editor.ItemKind.Standard;
			元サイズ値.IsReadOnly = true;
			// 
			// 種別値
			// 
			種別値.Location = new System.Drawing.Point(68, 46);
			種別値.Name = "種別値";
			種別値.Size = new System.Drawing.Size(120, 22);
			種別値.TabIndex = 3;
			種別値.Text = "種別";
			種別値.ForeColorScheme = App.Editor.ItemKind.Standard;
			種別値.IsReadOnly = true;
			// 
			// 最大長値
			// 
			最大長値.Location = new System.Drawing.Point(306, 22);
			最大長値.Name = "更新日時値";
			最大長値.Size = new System.Drawing.Size(120, 22);
			最大長値.TabIndex = 3;
			最大長値.Text = "更新日時";
			最大長値.ForeColorScheme = App.Editor.ItemKind.Standard;
			最大長値.IsReadOnly = true;
			// 
			// 名称値
			// 
			名称値.Location = new System.Drawing.Point(68, 22);
			名称値.Name = "名称値";
			名称値.Size = new System.Drawing.Size(120, 22);
			名称値.TabIndex = 3;
			名称値.Text = "名称";
			名称値.ForeColorScheme = App.Editor.ItemKind.Standard;
			名称値.AlternateKind = App.Editor.ItemKind.Accent;
			名称値.IsReadOnly = true;
			// 
			// 内容パネル
			// 
			左アイテム.SetColumnSpan(内容パネル, 3);
			内容パネル.Controls.Add(内容エディタ);
			内容パネル.Dock = System.Windows.Forms.DockStyle.Fill;
			内容パネル.Location = new System.Drawing.Point(3, 28);
			内容パネル.Name = "読出先パス";
			内容パネル.Size = new System.Drawing.Size(658, 334);
			内容パネル.TabIndex = 15;
			内容パネル.BaseColor = App.Editor.ItemKind.Panel;
			// 
			// 内容エディタ
			// 
			内容エディタ.Dock = System.Windows.Forms.DockStyle.Fill;
			内容エディタ.Location = new System.Drawing.Point(8, 8);
			内容エディタ.Name = "読出先パス全角時";
			内容エディタ.SetEditorReadOnly(false);
			内容エディタ.Size = new System.Drawing.Size(642, 318);
			内容エディタ.TabIndex = 0;
			内容エディタ.Language = App.Editor.CodeEditor.EditorLanguage.Xml;
			内容エディタ.AddContentChanged(new System.EventHandler(内容エディタ_ContentChanged));
			// 
			// 注記
			// 
			注記.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			注記.AutoSize = true;
			注記.Location = new System.Drawing.Point(569, 3);
			注記.Margin = new System.Windows.Forms.Padding(3);
			注記.Name = "注記";
			注記.Size = new System.Drawing.Size(92, 17);
			注記.TabIndex = 14;
			注記.Text = "3: 全角時の文言";
			注記.TextAlign = System.Drawing.ContentAlignment.TopRight;
			注記.ForeColorScheme = App.Editor.ItemKind.Note;
			// 
			// 基本情報
			// 
			基本情報.ColumnCount = 3;
			基本情報.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			基本情報.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			基本情報.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
			基本情報.Controls.Add(基本情報一覧, 2, 0);
			基本情報.Controls.Add(ボタン, 0, 0);
			基本情報.Controls.Add(内容枠, 0, 1);
			基本情報.Dock = System.Windows.Forms.DockStyle.Fill;
			基本情報.Location = new System.Drawing.Point(8, 78);
			基本情報.Name = "基本情報";
			基本情報.RowCount = 2;
			基本情報.RowStyles.Add(new System.Windows.Forms.RowStyle());
			基本情報.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			基本情報.Size = new System.Drawing.Size(934, 514);
			基本情報.TabIndex = 5;
			// 
			// 基本情報一覧
			// 
			基本情報一覧.Controls.Add(一覧表);
			基本情報一覧.Dock = System.Windows.Forms.DockStyle.Fill;
			基本情報一覧.Location = new System.Drawing.Point(697, 3);
			基本情報一覧.Name = "基本情報一覧";
			基本情報.SetRowSpan(基本情報一覧, 2);
			基本情報一覧.Size = new System.Drawing.Size(234, 508);
			基本情報一覧.TabIndex = 0;
			基本情報一覧.TabStop = false;
			基本情報一覧.Title = "A: 設定ファイル差分";
			// 
			// 一覧表
			// 
			一覧表.ColumnCount = 1;
			一覧表.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			一覧表.Controls.Add(読出し, 0, 1);
			一覧表.Controls.Add(一覧パネル, 0, 2);
			一覧表.Controls.Add(全体出力, 0, 3);
			一覧表.Controls.Add(一覧更新, 0, 0);
			一覧表.Dock = System.Windows.Forms.DockStyle.Fill;
			一覧表.Location = new System.Drawing.Point(8, 26);
			一覧表.Name = "一覧表";
			一覧表.RowCount = 4;
			一覧表.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			一覧表.RowStyles.Add(new System.Windows.Forms.RowStyle());
			一覧表.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			一覧表.RowStyles.Add(new System.Windows.Forms.RowStyle());
			一覧表.Size = new System.Drawing.Size(218, 474);
			一覧表.TabIndex = 0;
			// 
			// 一覧パネル
			// 
			一覧パネル.Controls.Add(一覧);
			一覧パネル.Dock = System.Windows.Forms.DockStyle.Fill;
			一覧パネル.Location = new System.Drawing.Point(3, 42);
			一覧パネル.Name = App.Strings.StringTable.oos();
			一覧パネル.Size = new System.Drawing.Size(212, 410);
			一覧パネル.TabIndex = 12;
			一覧パネル.BaseColor = App.Editor.ItemKind.Panel;
			// 
			// 全体出力
			// 
			全体出力.AutoSize = true;
			全体出力.Dock = System.Windows.Forms.DockStyle.Top;
			全体出力.Location = new System.Drawing.Point(3, 456);
			全体出力.Name = App.Strings.StringTable.oot();
			全体出力.Size = new System.Drawing.Size(212, 17);
			全体出力.TabIndex = 13;
			全体出力.TabStop = true;
			全体出力.Text = "I: 出力(&I)";
			全体出力.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			全体出力.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(全体出力_LinkClicked);
			// 
			// ボタン
			// 
			ボタン.Controls.Add(設定ファイル差分);
			ボタン.Controls.Add(削除ボタン);
			ボタン.Controls.Add(全変更);
			ボタン.Controls.Add(変更無し);
			ボタン.Controls.Add(名称ラベル);
			ボタン.Controls.Add(元サイズラベル);
			ボタン.Controls.Add(名称値);
			ボタン.Controls.Add(基本名ラベル);
			ボタン.Controls.Add(種別ラベル);
			ボタン.Controls.Add(最大長値);
			ボタン.Controls.Add(内容サイズラベル);
			ボタン.Controls.Add(最大長ラベル);
			ボタン.Controls.Add(基本名値);
			ボタン.Controls.Add(種別値);
			ボタン.Controls.Add(内容サイズ値);
			ボタン.Controls.Add(元サイズ値);
			ボタン.Dock = System.Windows.Forms.DockStyle.Top;
			ボタン.Location = new System.Drawing.Point(3, 3);
			ボタン.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
			ボタン.Name = "ボタン";
			ボタン.Size = new System.Drawing.Size(680, 98);
			ボタン.TabIndex = 1;
			ボタン.TabStop = false;
			ボタン.Title = "操作";
			// 
			// 設定ファイル差分
			// 
			設定ファイル差分.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			設定ファイル差分.Location = new System.Drawing.Point(526, 72);
			設定ファイル差分.Margin = new System.Windows.Forms.Padding(6, 4, 3, 3);
			設定ファイル差分.Name = "設定ファイル差分";
			設定ファイル差分.Size = new System.Drawing.Size(143, 21);
			設定ファイル差分.TabIndex = 17;
			設定ファイル差分.TabStop = true;
			設定ファイル差分.Text = "A: 設定ファイル差分(&A)";
			設定ファイル差分.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(全差分表示_LinkClicked);
			// 
			// 削除ボタン
			// 
			削除ボタン.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			削除ボタン.Location = new System.Drawing.Point(449, 72);
			削除ボタン.Margin = new System.Windows.Forms.Padding(6, 4, 3, 3);
			削除ボタン.Name = "削除ボタン";
			削除ボタン.Size = new System.Drawing.Size(63, 21);
			削除ボタン.TabIndex = 17;
			削除ボタン.TabStop = true;
			削除ボタン.Text = "S: 削除(&S)";
			削除ボタン.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(削除ボタン_LinkClicked);
			// 
			// 全変更
			// 
			全変更.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			全変更.AutoSize = true;
			全変更.Location = new System.Drawing.Point(569, 24);
			全変更.Margin = new System.Windows.Forms.Padding(6, 4, 3, 3);
			全変更.Name = "全変更";
			全変更.Size = new System.Drawing.Size(100, 30);
			全変更.TabIndex = 17;
			全変更.Text = "J: 全て反映(&J)";
			全変更.Click += new System.EventHandler(全変更_Click);
			// 
			// 変更無し
			// 
			変更無し.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			変更無し.AutoSize = true;
			変更無し.Location = new System.Drawing.Point(449, 24);
			変更無し.Margin = new System.Windows.Forms.Padding(6, 4, 3, 3);
			変更無し.Name = "変更無し";
			変更無し.Size = new System.Drawing.Size(100, 30);
			変更無し.TabIndex = 17;
			変更無し.Text = "Escape: 反映しない";
			変更無し.Click += new System.EventHandler(変更無し_Click);
			// 
			// 基本名ラベル
			// 
			基本名ラベル.AutoSize = true;
			基本名ラベル.Location = new System.Drawing.Point(16, 72);
			基本名ラベル.Name = "登録日時";
			基本名ラベル.Size = new System.Drawing.Size(47, 17);
			基本名ラベル.TabIndex = 2;
			基本名ラベル.Text = "登録日";
			// 
			// 内容サイズラベル
			// 
			内容サイズラベル.AutoSize = true;
			内容サイズラベル.Location = new System.Drawing.Point(202, 72);
			内容サイズラベル.Name = "更新日時";
			内容サイズラベル.Size = new System.Drawing.Size(87, 17);
			内容サイズラベル.TabIndex = 2;
			内容サイズラベル.Text = "H: 更新日時";
			// 
			// 基本名値
			// 
			基本名値.Location = new System.Drawing.Point(68, 70);
			基本名値.Name = "登録日時値テキスト";
			基本名値.Size = new System.Drawing.Size(120, 22);
			基本名値.TabIndex = 3;
			基本名値.Text = "登録日時";
			基本名値.ForeColorScheme = App.Editor.ItemKind.Standard;
			基本名値.IsReadOnly = true;
			// 
			// 内容サイズ値
			// 
			内容サイズ値.Location = new System.Drawing.Point(306, 70);
			内容サイズ値.Name = App.Strings.StringTable.opk();
			内容サイズ値.Size = new System.Drawing.Size(120, 22);
			内容サイズ値.TabIndex = 3;
			内容サイズ値.Text = App.Strings.StringTable.opl();
			内容サイズ値.ForeColorScheme = App.Editor.ItemKind.Standard;
			内容サイズ値.IsReadOnly = true;
			// 
			// 内容枠
			// 
			内容枠.Controls.Add(左アイテム);
			内容枠.Dock = System.Windows.Forms.DockStyle.Fill;
			内容枠.Location = new System.Drawing.Point(3, 112);
			内容枠.Name = App.Strings.StringTable.opm();
			内容枠.Size = new System.Drawing.Size(680, 399);
			内容枠.TabIndex = 1;
			内容枠.TabStop = false;
			内容枠.Title = App.Strings.StringTable.opn();
			// 
			// 左アイテム
			// 
			左アイテム.ColumnCount = 3;
			左アイテム.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			左アイテム.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
			左アイテム.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			左アイテム.Controls.Add(整形, 0, 0);
			左アイテム.Controls.Add(内容パネル, 0, 1);
			左アイテム.Controls.Add(注記, 2, 0);
			左アイテム.Dock = System.Windows.Forms.DockStyle.Fill;
			左アイテム.Location = new System.Drawing.Point(8, 26);
			左アイテム.Name = "左アイテム";
			左アイテム.RowCount = 2;
			左アイテム.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			左アイテム.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			左アイテム.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			左アイテム.Size = new System.Drawing.Size(664, 365);
			左アイテム.TabIndex = 16;
			// 
			// 整形
			// 
			整形.Location = new System.Drawing.Point(3, 1);
			整形.Name = App.Strings.StringTable.opp();
			整形.Size = new System.Drawing.Size(96, 17);
			整形.TabIndex = 16;
			整形.TabStop = true;
			整形.Text = App.Strings.StringTable.opq();
			整形.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(整形_LinkClicked);
			// 
			// 一覧更新
			// 
			一覧更新.AutoSize = true;
			一覧更新.Dock = System.Windows.Forms.DockStyle.Top;
			一覧更新.Location = new System.Drawing.Point(3, 1);
			一覧更新.Name = App.Strings.StringTable.opr();
			一覧更新.Size = new System.Drawing.Size(212, 17);
			一覧更新.TabIndex = 14;
			一覧更新.TabStop = true;
			一覧更新.Text = App.Strings.StringTable.ops();
			一覧更新.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			一覧更新.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(一覧更新_LinkClicked);
			// 
			// ItemEditorForm
			// 
			Controls.Add(基本情報);
			Name = "読出先指定";
			TabText = App.Strings.StringTable.opu();
			Controls.SetChildIndex(基本情報, 0);
			内容パネル.ResumeLayout(false);
			基本情報.ResumeLayout(false);
			基本情報一覧.ResumeLayout(false);
			一覧表.ResumeLayout(false);
			一覧表.PerformLayout();
			一覧パネル.ResumeLayout(false);
			ボタン.ResumeLayout(false);
			ボタン.PerformLayout();
			内容枠.ResumeLayout(false);
			左アイテム.ResumeLayout(false);
			左アイテム.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
		private App.Controls.PaddedListBox 一覧;
		private App.Controls.StyledLinkLabel 読出し;
		private App.Controls.StyledLabel2 名称ラベル;
		private App.Controls.AddressTextBox 名称値;
		private App.Controls.StyledLabel2 元サイズラベル;
		private App.Controls.StyledLabel2 最大長ラベル;
		private App.Controls.AddressTextBox 元サイズ値;
		private App.Controls.AddressTextBox 最大長値;
		private App.Controls.StyledLabel2 種別ラベル;
		private App.Controls.AddressTextBox 種別値;
		private App.Controls.HoverPanel 内容パネル;
		private App.Editor.CodeEditor 内容エディタ;
		private App.Controls.StyledLabel2 注記;
		private System.Windows.Forms.TableLayoutPanel 基本情報;
		private App.Controls.TitledGroupBox 基本情報一覧;
		private System.Windows.Forms.TableLayoutPanel 一覧表;
		private App.Controls.TitledGroupBox ボタン;
		private App.Controls.TitledGroupBox 内容枠;
		private App.Controls.StyledLinkLabel 削除ボタン;
		private App.Controls.ExtendedButton 全変更;
		private App.Controls.ExtendedButton 変更無し;
		private System.Windows.Forms.TableLayoutPanel 左アイテム;
		private App.Controls.StyledLabel2 内容サイズラベル;
		private App.Controls.AddressTextBox 内容サイズ値;
		private App.Controls.HoverPanel 一覧パネル;
		private App.Controls.StyledLabel2 基本名ラベル;
		private App.Controls.AddressTextBox 基本名値;
		private App.Controls.StyledLinkLabel 整形;
		private App.Controls.StyledLinkLabel 全体出力;
		private App.Controls.StyledLinkLabel 設定ファイル差分;
		private App.Controls.StyledLinkLabel 一覧更新;
	}
}
