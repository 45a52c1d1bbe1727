using System;
using Allocation;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Xml;

namespace App.Views
{
	/// <summary>データ項目の一覧と内容の編集</summary>
	public partial class ItemEditorForm : SessionSettingsForm
	{
		/// <summary>選択中の項目</summary>
		private DataTag 選択項目 { get; set; }

		#region 内容出力

		/// <summary>選択中の項目の内容をファイルに出力して開く</summary>
		void 項目内容出力()
		{
			try
			{
				if (this.選択項目 == null) return;
				var diffDir = AppHost.LogsFolder();
				var ext = this.選択項目.GetCacheKey();
				string diffPath = System.IO.Path.Combine(diffDir, ext + StringTable.moh());

				System.IO.File.AppendAllText(diffPath, this.選択項目.GetEncodedText());
				ShellLauncher.OpenFile(diffPath);
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
		}

		/// <summary>接続先全体の内容をファイルに出力して開く</summary>
		void 全体内容出力()
		{
			try
			{
				if (GetActiveSession() == null) return;

				var diffDir = AppHost.LogsFolder();
				var ext = GetActiveSession().Variables().FileName();
				string diffPath = System.IO.Path.Combine(diffDir, ext + StringTable.moh());

				System.IO.File.AppendAllText(diffPath, GetActiveSession().Variables().Digest());
				ShellLauncher.OpenFile(diffPath);
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
		}
		#endregion

		#region 内部処理
		protected internal override void OnItemsUpdated(System.Collections.ObjectModel.Collection<ToolbarItem> commands)
		{
			base.OnItemsUpdated(commands);

			var command = new ToolbarItem();
			commands.Add(command);
			command.SetText(StringTable.onl());
			command.SetClickHandler(new EventHandler<EventArgs>(this.読出しツール_Click));
		}
		#endregion

		#region ボタンイベント
		void 全読出し()
		{
			try
			{
				var tick = new ElapsedTimer();
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				一覧読込();

				if (GetActiveSession().Variables().Entries().Count == 0) return;
				foreach (var item in GetActiveSession().Variables().Entries())
				{
					item.Load();
				}
				this.選択項目 = GetActiveSession().Variables().Entries()[0];

				一覧.SelectedItem = GetActiveSession().Variables().Entries()[0];
				this.内容表示();

				this.ShowInfo(string.Format(StringTable.onm(), tick.Elapsed.ToDisplayString()));
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void 一覧読込()
		{
			try
			{
				var tick = new ElapsedTimer();
				if (!GetActiveSession().IsConnected()) GetActiveSession().Start();

				this.選択項目 = null;
				内容エディタ.EditorText = string.Empty;
				GetActiveSession().Variables().Load();
				一覧.DataSource = GetActiveSession().Variables().EntryKeys();

				this.ShowInfo(string.Format(StringTable.onn(), tick.Elapsed.ToDisplayString()));
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
		}

		/// <summary>選択中の項目を読み出す</summary>
		private void 項目読出し()
		{
			try
			{
				var tick = new ElapsedTimer();
				if (!GetActiveSession().IsConnected()) GetActiveSession().Start();

				this.選択項目.Load();
				this.内容表示();

				this.ShowInfo(string.Format(StringTable.ono(), this.選択項目.GetTagName(), tick.Elapsed.ToDisplayString()));
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
		}

		private void 項目保存()
		{
			uint swapTime = 1000;
			try
			{
				var tick = new ElapsedTimer();
				if (!GetActiveSession().IsConnected()) GetActiveSession().Start();
				swapTime = GetActiveSession().Interval;

				this.選択項目.SetTextValue(内容エディタ.EditorText);
				GetActiveSession().Interval = 10000;
				this.選択項目.Save();

				this.選択項目.Load();

				this.ShowInfo(string.Format(StringTable.onp(), this.選択項目.GetTagName(), tick.Elapsed.ToDisplayString()));
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
			finally
			{
				GetActiveSession().Interval = swapTime;
			}
		}
		#endregion

		#region 削除
		private void 項目削除()
		{
			uint swapTime = 1000;
			try
			{
				var tick = new ElapsedTimer();
				if (this.選択項目 == null) return;
				if (!GetActiveSession().IsConnected()) GetActiveSession().Start();

				GetActiveSession().Interval = 10000;
				this.選択項目.Delete();

				this.内容表示();

				this.ShowInfo(string.Format(StringTable.onq(), this.選択項目.GetTagName(), tick.Elapsed.ToDisplayString()));
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
			finally
			{
				GetActiveSession().Interval = swapTime;
			}
		}
		#endregion

		#region 内容表示
		private void 内容表示()
		{
			try
			{
				if (this.選択項目 == null) return;
				内容エディタ.EditorText = null;

				var st = this.選択項目.GetFieldName();
				if (st == StringTable.CachedText922())
				{
					内容エディタ.Language = CodeEditor.EditorLanguage.Json;
				}
				else if (st == StringTable.CachedText921())
				{
					内容エディタ.Language = CodeEditor.EditorLanguage.Xml;
				}
				else
				{
					内容エディタ.Language = CodeEditor.EditorLanguage.Text;
				}
				内容エディタ.EditorText = this.選択項目.GetTextValue();
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
		}

		private void 内容整形()
		{
			try
			{
				if (this.選択項目 == null) return;
				if (StringTable.CachedText921() != this.選択項目.GetFieldName()) return;

				this.選択項目.SetTextValue(XmlFormatter.FormatIndented(this.選択項目.GetTextValue()));

				this.内容表示();
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
				ErrorReporter.Report(ex);
			}
		}
		#endregion

		#region リスト

		private void 一覧_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			try
			{
				e.ItemHeight = this.Font.Height + 8;
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		private void 一覧_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			try
			{
				var lb = (System.Windows.Forms.ListBox)sender;
				var item = (DataTag)lb.Items[e.Index];
				var fnt = this.Font;

				if ((e.State & System.Windows.Forms.DrawItemState.Selected) ==
					System.Windows.Forms.DrawItemState.Selected)
					e.Graphics.FillRectangle(
						new System.Drawing.SolidBrush(ColorMapper.GetColor(ItemKind.SelectedBackground)),
						e.Bounds);
				else
					e.DrawBackground();

				var foreBrush = new System.Drawing.SolidBrush(e.ForeColor);
				var fmt = new System.Drawing.StringFormat();

				fmt.Alignment = System.Drawing.StringAlignment.Near;
				fmt.LineAlignment = System.Drawing.StringAlignment.Center;
				fmt.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
				var rect = System.Drawing.Rectangle.Inflate(e.Bounds, -8, -4);

				var text = item.GetTagName();
				e.Graphics.DrawString(text, fnt, foreBrush, rect, fmt);

				if (item.HasChanged())
				{
					fmt.Alignment = System.Drawing.StringAlignment.Far;
					e.Graphics.DrawString(StringTable.onr(), fnt, foreBrush, rect, fmt);
				}
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}
		#endregion

		protected override void SyncSettings(XmlSettingsStore settings, bool initial, string key)
		{
			base.SyncSettings(settings, initial, key);
		}

		/// <summary>選択中の項目に合わせて表示を更新する</summary>
		protected override void OnRefresh()
		{
			base.OnRefresh();
			this.全体出力.Enabled = 一覧.DataSource != null;

			if (this.選択項目 == null)
			{
				名称値.Text = string.Empty;
				種別値.Text = string.Empty;
				基本名値.Text = string.Empty;
				最大長値.Text = string.Empty;
				元サイズ値.Text = string.Empty;
				内容サイズ値.Text = string.Empty;
				内容サイズ値.ForeColor = System.Drawing.Color.Black;

				this.変更無し.Enabled = false;
				this.全変更.Enabled = false;
				this.削除ボタン.Enabled = false;
				this.設定ファイル差分.Enabled = false;
			}
			else
			{
				var item = this.選択項目;

				var bCanWrite = item.GetCanWrite();
				var bDeleteItem = item.GetIsSecure();
				var bLoaded = item.GetIsLoaded();
				var bWithinLimit = SizeFormatter.GetSize(item.GetTextValue()) < (long)item.GetMaxLength();

				名称値.Text = item.GetTagName();
				種別値.Text = item.GetFieldName();
				基本名値.Text = item.GetBaseName();
				最大長値.Text = string.Format(StringTable.ons(), item.GetMaxLength());
				元サイズ値.Text = string.Format(StringTable.ons(), SizeFormatter.GetSize(item.GetRawValue()));
				内容サイズ値.Text = string.Format(StringTable.ons(), SizeFormatter.GetSize(item.GetTextValue()));
				内容サイズ値.ForeColor = bWithinLimit ?
					System.Drawing.Color.Black : System.Drawing.Color.Red;
				最大長値.Visible = bLoaded & bCanWrite;
				元サイズ値.Visible = bLoaded;
				内容サイズ値.Visible = bLoaded & bCanWrite;

				this.変更無し.Enabled = true;
				全変更.Enabled = bCanWrite;
				削除ボタン.Enabled = bDeleteItem;
				this.設定ファイル差分.Enabled = true;

				this.内容エディタ.SetEditorReadOnly(!bCanWrite);
				this.注記.Visible = !this.内容エディタ.IsValid;
			}
		}

		#region  イベント通知先
		public ItemEditorForm()
		{
			InitializeComponent();
		}

		private void 読出し_ボタン_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.全読出し();
		}

		private void 一覧_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				var item = (string)一覧.SelectedItem;
				this.選択項目 = GetActiveSession().Variables()[item];
				this.内容表示();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		private void 一覧_DoubleClick(object sender, EventArgs e)
		{
			this.変更無し_Click(sender, e);
		}

		private void 変更無し_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.項目読出し();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void 全変更_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.項目保存();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void 削除ボタン_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				this.項目削除();
				this.項目読出し();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void 全差分表示_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				項目内容出力();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>編集内容を選択中の項目に反映する</summary>
		private void 内容エディタ_ContentChanged(object sender, EventArgs e)
		{
			try
			{
				this.選択項目.SetTextValue(内容エディタ.EditorText);
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		private void 整形_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.内容整形();
		}

		private void 全体出力_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.全体内容出力();
		}

		private void 一覧更新_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.一覧読込();
		}

		private void 読出しツール_Click(object sender, EventArgs e)
		{
			this.全読出し();
		}
		#endregion
	}
}
