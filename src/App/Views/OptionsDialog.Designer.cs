using System.Windows.Forms;
using App.Controls;
using App.Strings;

namespace App.Views
{

    partial class OptionsDialog
    {
        private StyledCheckBox firstOptionCheckBox;
        private TitledGroupBox generalGroupBox;
        private StyledCheckBox secondOptionCheckBox;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            firstOptionCheckBox = new StyledCheckBox();
            generalGroupBox = new TitledGroupBox();
            secondOptionCheckBox = new StyledCheckBox();
            generalGroupBox.SuspendLayout();
            SuspendLayout();

            firstOptionCheckBox.AutoSize = true;
            firstOptionCheckBox.Location = new System.Drawing.Point(16, 40);
            firstOptionCheckBox.Name = StringTable.omi();
            firstOptionCheckBox.Size = new System.Drawing.Size(293, 21);
            firstOptionCheckBox.TabIndex = 0;
            firstOptionCheckBox.Text = StringTable.omj();
            firstOptionCheckBox.UseVisualStyleBackColor = false;

            generalGroupBox.Controls.Add(secondOptionCheckBox);
            generalGroupBox.Controls.Add(firstOptionCheckBox);
            generalGroupBox.Location = new System.Drawing.Point(0, 0);
            generalGroupBox.Name = StringTable.omk();
            generalGroupBox.Size = new System.Drawing.Size(568, 105);
            generalGroupBox.TabIndex = 1;
            generalGroupBox.TabStop = false;
            generalGroupBox.Title = StringTable.oml();

            secondOptionCheckBox.AutoSize = true;
            secondOptionCheckBox.Location = new System.Drawing.Point(16, 67);
            secondOptionCheckBox.Name = StringTable.omm();
            secondOptionCheckBox.Size = new System.Drawing.Size(344, 21);
            secondOptionCheckBox.TabIndex = 0;
            secondOptionCheckBox.Text = StringTable.omn();
            secondOptionCheckBox.UseVisualStyleBackColor = false;
            Controls.Add(generalGroupBox);
            Name = StringTable.omo();
            PageTitle = StringTable.omp();
            TabText = StringTable.GetString398();
            generalGroupBox.ResumeLayout(false);
            generalGroupBox.PerformLayout();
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
