using System.Drawing;
using System.Windows.Forms;
using App.Strings;

namespace App.Editor
{

    partial class SplashForm
    {
        private System.Windows.Forms.TableLayoutPanel headerLayoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Panel contentPanel;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            headerLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            logoPictureBox = new System.Windows.Forms.PictureBox();
            titleLabel = new System.Windows.Forms.Label();
            contentPanel = new System.Windows.Forms.Panel();
            headerLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            headerLayoutPanel.AutoSize = true;
            headerLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            headerLayoutPanel.ColumnCount = 2;
            headerLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            headerLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            headerLayoutPanel.Controls.Add(logoPictureBox, 0, 0);
            headerLayoutPanel.Controls.Add(titleLabel, 1, 0);
            headerLayoutPanel.Dock = DockStyle.Top;
            headerLayoutPanel.Location = new System.Drawing.Point(0, 0);
            headerLayoutPanel.Name = StringTable.GetString415();
            headerLayoutPanel.RowCount = 1;
            headerLayoutPanel.RowStyles.Add(new RowStyle());
            headerLayoutPanel.Size = new System.Drawing.Size(711, 38);
            headerLayoutPanel.TabIndex = 0;
            logoPictureBox.Image = Icons.LogoIcon();
            logoPictureBox.Location = new System.Drawing.Point(3, 3);
            logoPictureBox.Name = StringTable.GetString416();
            logoPictureBox.Size = new System.Drawing.Size(88, 32);
            logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            logoPictureBox.TabIndex = 1;
            logoPictureBox.TabStop = false;
            titleLabel.AutoSize = true;
            titleLabel.Location = new System.Drawing.Point(97, 0);
            titleLabel.Name = StringTable.GetString417();
            titleLabel.Size = new System.Drawing.Size(62, 13);
            titleLabel.TabIndex = 0;
            titleLabel.Text = StringTable.GetString418();
            contentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            contentPanel.Controls.Add(headerLayoutPanel);
            contentPanel.Dock = DockStyle.Top;
            contentPanel.Location = new System.Drawing.Point(0, 0);
            contentPanel.Name = StringTable.GetString330();
            contentPanel.Size = new System.Drawing.Size(711, 392);
            contentPanel.TabIndex = 2;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(711, 444);
            Controls.Add(contentPanel);
            Name = StringTable.GetString419();
            Text = StringTable.GetString419();
            headerLayoutPanel.ResumeLayout(false);
            headerLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).EndInit();
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
