using System;
using System.Linq;
using System.Windows.Forms;
using Allocation;
using App.Controls;
using App.Editor;
using App.Interop;

namespace App.Xml
{
    /// <summary>
    /// The settings of a device session: every value the device lists (its TagCache), with the values that the
    /// user changes written back to the device by Save.
    /// </summary>
    public class SettingsForm : BaseForm
    {
        private readonly Controller session;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly ExtendedButton saveButton = new ExtendedButton { Text = "Save", Dock = DockStyle.Right };

        public SettingsForm(Controller session)
        {
            this.session = session;
            Text = AppHost.AssemblyTitle;
            HeaderText = session.Identity().GetDescription();
            ShowHeader = true;
            ClientSize = new System.Drawing.Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("value", "Value");
            grid.Columns.Add("unit", "Unit");
            grid.Columns[0].ReadOnly = grid.Columns[2].ReadOnly = true;
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(saveButton);
            saveButton.Click += (sender, e) => Save();
            Controls.Add(grid);
            Controls.Add(buttons);
            grid.BringToFront();
        }

        protected override void OnStartup()
        {
            try
            {
                session.Cache().Invalidate();
                foreach (var setting in session.Cache().ReadByPrefix())
                    grid.Rows.Add(setting.Name(), setting.ValueAsString(), setting.Unit());
                ShowStatus(grid.Rows.Count + " settings");
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
                ShowError(ex.Message);
            }
        }

        /// <summary>Writes every changed value to the device.</summary>
        public void Save()
        {
            try
            {
                var values = session.Cache().Values;
                int written = 0;
                foreach (DataGridViewRow row in grid.Rows)
                {
                    var name = (string)row.Cells[0].Value;
                    var text = Convert.ToString(row.Cells[1].Value);
                    if (!values.Any(v => v.Name() == name && v.ValueAsString() != text)) continue;
                    session.WriteText(name, text, 3);
                    written++;
                }
                session.Cache().Invalidate();
                ShowStatus(written + " settings written");
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
                ShowError(ex.Message);
            }
        }
    }
}
