namespace App.Views
{
    public partial class SamplingForm
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain_;
        private App.Controls.StyledLabel2 labelTargetID_;
        private App.Controls.StyledLabel2 labelTargetName_;
        private App.Controls.StyledLabel2 labelTargetK_;
        private App.Controls.StyledLabel2 labelTargetCarryover_;
        private App.Controls.StyledLabel2 labelTargetSystem_;
        private App.Controls.StyledLabel2 labelTargetMethod_;
        private App.Controls.StyledLabel2 labelTargetSampleID_;
        private App.Controls.StyledLabel2 labelTargetSystemFlow_;
        private App.Controls.StyledLabel2 labelTargetElution_;
        private App.Controls.StyledLabel2 labelTargetLoop_;
        private App.Controls.StyledLabel2 labelTargetFlowRate_;
        private App.Controls.StyledLabel2 labelTargetK2_;
        private App.Controls.StyledLabel2 labelTargetK3_;
        private App.Controls.StyledLabel2 labelTargetK4_;
        private App.Controls.StyledLabel2 labelTargetK5_;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOption_;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus_;
        private App.Controls.StyledLabel2 labelSystemID_;
        private App.Controls.StyledLabel2 labelSystemName_;
        private App.Controls.StyledLabel2 labelSystemElution_;
        private App.Controls.StyledLabel2 labelSystemMethod_;
        private App.Controls.StyledLabel2 labelSystemFlow_;
        private App.Controls.StyledLabel2 labelSystemFlush_;
        private App.Controls.StyledLabel2 labelSystemVolume_;
        private App.Controls.StyledLabel2 labelSystemCarryover_;
        private App.Controls.StyledLabel2 labelLimit_;
        private App.Controls.StyledProgressBar progressBar_;
        private App.Controls.StyledLabel2 labelRealX_;
        private App.Controls.StyledLabel2 labelRealY_;
        private App.Controls.StyledLabel2 labelRealElution_;
        private App.Controls.StyledLabel2 labelRealMethodVol_;
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutMain_ = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelOption_ = new System.Windows.Forms.TableLayoutPanel();
            labelTargetID_ = new App.Controls.StyledLabel2();
            labelTargetName_ = new App.Controls.StyledLabel2();
            labelTargetK_ = new App.Controls.StyledLabel2();
            labelTargetCarryover_ = new App.Controls.StyledLabel2();
            labelTargetSystem_ = new App.Controls.StyledLabel2();
            labelTargetMethod_ = new App.Controls.StyledLabel2();
            labelTargetSampleID_ = new App.Controls.StyledLabel2();
            labelTargetSystemFlow_ = new App.Controls.StyledLabel2();
            labelTargetElution_ = new App.Controls.StyledLabel2();
            labelTargetLoop_ = new App.Controls.StyledLabel2();
            labelTargetFlowRate_ = new App.Controls.StyledLabel2();
            labelTargetK2_ = new App.Controls.StyledLabel2();
            labelTargetK3_ = new App.Controls.StyledLabel2();
            labelTargetK4_ = new App.Controls.StyledLabel2();
            labelTargetK5_ = new App.Controls.StyledLabel2();
            tableLayoutPanelStatus_ = new System.Windows.Forms.TableLayoutPanel();
            labelSystemID_ = new App.Controls.StyledLabel2();
            labelSystemName_ = new App.Controls.StyledLabel2();
            labelSystemElution_ = new App.Controls.StyledLabel2();
            labelSystemMethod_ = new App.Controls.StyledLabel2();
            labelSystemFlow_ = new App.Controls.StyledLabel2();
            labelSystemFlush_ = new App.Controls.StyledLabel2();
            labelSystemVolume_ = new App.Controls.StyledLabel2();
            labelSystemCarryover_ = new App.Controls.StyledLabel2();
            labelLimit_ = new App.Controls.StyledLabel2();
            progressBar_ = new App.Controls.StyledProgressBar();
            labelRealX_ = new App.Controls.StyledLabel2();
            labelRealY_ = new App.Controls.StyledLabel2();
            labelRealElution_ = new App.Controls.StyledLabel2();
            labelRealMethodVol_ = new App.Controls.StyledLabel2();
            timer = new System.Windows.Forms.Timer(components);
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            tableLayoutMain_.SuspendLayout();
            tableLayoutPanelOption_.SuspendLayout();
            tableLayoutPanelStatus_.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutMain
            // 
            tableLayoutMain_.AutoSize = true;
            tableLayoutMain_.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutMain_.ColumnCount = 4;
            tableLayoutMain_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutMain_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutMain_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutMain_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutMain_.Controls.Add(tableLayoutPanelOption_, 3, 1);
            tableLayoutMain_.Controls.Add(tableLayoutPanelStatus_, 1, 1);
            tableLayoutMain_.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutMain_.Location = new System.Drawing.Point(8, 78);
            tableLayoutMain_.Name = "tableLayoutMain";
            tableLayoutMain_.RowCount = 3;
            tableLayoutMain_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutMain_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutMain_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutMain_.Size = new System.Drawing.Size(934, 514);
            tableLayoutMain_.TabIndex = 5;
            // 
            // tableLayoutPanelOption
            // 
            tableLayoutPanelOption_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanelOption_.AutoSize = true;
            tableLayoutPanelOption_.ColumnCount = 3;
            tableLayoutPanelOption_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelOption_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelOption_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanelOption_.Controls.Add(labelTargetID_, 0, 0);
            tableLayoutPanelOption_.Controls.Add(labelTargetName_, 0, 1);
            tableLayoutPanelOption_.Controls.Add(labelTargetK_, 1, 0);
            tableLayoutPanelOption_.Controls.Add(labelTargetCarryover_, 2, 0);
            tableLayoutPanelOption_.Controls.Add(labelTargetSystem_, 0, 2);
            tableLayoutPanelOption_.Controls.Add(labelTargetMethod_, 0, 3);
            tableLayoutPanelOption_.Controls.Add(labelTargetSampleID_, 0, 4);
            tableLayoutPanelOption_.Controls.Add(labelTargetSystemFlow_, 2, 1);
            tableLayoutPanelOption_.Controls.Add(labelTargetElution_, 2, 2);
            tableLayoutPanelOption_.Controls.Add(labelTargetLoop_, 2, 3);
            tableLayoutPanelOption_.Controls.Add(labelTargetFlowRate_, 2, 4);
            tableLayoutPanelOption_.Controls.Add(labelTargetK2_, 1, 1);
            tableLayoutPanelOption_.Controls.Add(labelTargetK3_, 1, 2);
            tableLayoutPanelOption_.Controls.Add(labelTargetK4_, 1, 3);
            tableLayoutPanelOption_.Controls.Add(labelTargetK5_, 1, 4);
            tableLayoutPanelOption_.Location = new System.Drawing.Point(691, 23);
            tableLayoutPanelOption_.Name = "tableLayoutPanelOption";
            tableLayoutPanelOption_.RowCount = 10;
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelOption_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelOption_.Size = new System.Drawing.Size(240, 165);
            tableLayoutPanelOption_.TabIndex = 0;
            // 
            // labelTargetID
            // 
            labelTargetID_.AutoSize = true;
            labelTargetID_.Location = new System.Drawing.Point(3, 3);
            labelTargetID_.Name = "labelTargetID";
            labelTargetID_.Size = new System.Drawing.Size(89, 17);
            labelTargetID_.TabIndex = 0;
            labelTargetID_.Text = "Target method id";
            labelTargetID_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetName
            // 
            labelTargetName_.AutoSize = true;
            labelTargetName_.Location = new System.Drawing.Point(3, 24);
            labelTargetName_.Name = "labelTargetName";
            labelTargetName_.Size = new System.Drawing.Size(51, 17);
            labelTargetName_.TabIndex = 0;
            labelTargetName_.Text = "Method";
            labelTargetName_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetK
            // 
            labelTargetK_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelTargetK_.AutoSize = true;
            labelTargetK_.Location = new System.Drawing.Point(154, 3);
            labelTargetK_.Name = "labelTargetK";
            labelTargetK_.Size = new System.Drawing.Size(33, 17);
            labelTargetK_.TabIndex = 0;
            labelTargetK_.Text = "None";
            labelTargetK_.FontSize = App.Editor.ProcessStep.Large;
            labelTargetK_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetCarryover
            // 
            labelTargetCarryover_.AutoSize = true;
            labelTargetCarryover_.Location = new System.Drawing.Point(193, 3);
            labelTargetCarryover_.Name = "labelTargetCarryover";
            labelTargetCarryover_.Size = new System.Drawing.Size(35, 17);
            labelTargetCarryover_.TabIndex = 0;
            labelTargetCarryover_.Text = "(ml/t)";
            labelTargetCarryover_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetSystem
            // 
            labelTargetSystem_.AutoSize = true;
            labelTargetSystem_.Location = new System.Drawing.Point(3, 45);
            labelTargetSystem_.Name = "labelTargetSystem";
            labelTargetSystem_.Size = new System.Drawing.Size(89, 17);
            labelTargetSystem_.TabIndex = 0;
            labelTargetSystem_.Text = "Target system";
            labelTargetSystem_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetMethod
            // 
            labelTargetMethod_.AutoSize = true;
            labelTargetMethod_.Location = new System.Drawing.Point(3, 66);
            labelTargetMethod_.Name = "labelTargetMethod";
            labelTargetMethod_.Size = new System.Drawing.Size(82, 17);
            labelTargetMethod_.TabIndex = 0;
            labelTargetMethod_.Text = "Target method";
            labelTargetMethod_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetSampleID
            // 
            labelTargetSampleID_.AutoSize = true;
            labelTargetSampleID_.Location = new System.Drawing.Point(3, 87);
            labelTargetSampleID_.Name = "labelTargetSampleID";
            labelTargetSampleID_.Size = new System.Drawing.Size(59, 17);
            labelTargetSampleID_.TabIndex = 0;
            labelTargetSampleID_.Text = "Sample ID";
            labelTargetSampleID_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetSystemFlow
            // 
            labelTargetSystemFlow_.AutoSize = true;
            labelTargetSystemFlow_.Location = new System.Drawing.Point(193, 24);
            labelTargetSystemFlow_.Name = "labelTargetSystemFlow";
            labelTargetSystemFlow_.Size = new System.Drawing.Size(24, 17);
            labelTargetSystemFlow_.TabIndex = 0;
            labelTargetSystemFlow_.Text = "%B";
            labelTargetSystemFlow_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetElution
            // 
            labelTargetElution_.AutoSize = true;
            labelTargetElution_.Location = new System.Drawing.Point(193, 45);
            labelTargetElution_.Name = "labelTargetElution";
            labelTargetElution_.Size = new System.Drawing.Size(19, 17);
            labelTargetElution_.TabIndex = 0;
            labelTargetElution_.Text = "ml";
            labelTargetElution_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetLoop
            // 
            labelTargetLoop_.AutoSize = true;
            labelTargetLoop_.Location = new System.Drawing.Point(193, 66);
            labelTargetLoop_.Name = "labelTargetLoop";
            labelTargetLoop_.Size = new System.Drawing.Size(21, 17);
            labelTargetLoop_.TabIndex = 0;
            labelTargetLoop_.Text = "ml";
            labelTargetLoop_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetFlowRate
            // 
            labelTargetFlowRate_.AutoSize = true;
            labelTargetFlowRate_.Location = new System.Drawing.Point(193, 87);
            labelTargetFlowRate_.Name = "labelTargetFlowRate";
            labelTargetFlowRate_.Size = new System.Drawing.Size(39, 17);
            labelTargetFlowRate_.TabIndex = 0;
            labelTargetFlowRate_.Text = "ml/min";
            labelTargetFlowRate_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetK2
            // 
            labelTargetK2_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelTargetK2_.AutoSize = true;
            labelTargetK2_.Location = new System.Drawing.Point(154, 24);
            labelTargetK2_.Name = "labelTargetK2";
            labelTargetK2_.Size = new System.Drawing.Size(33, 17);
            labelTargetK2_.TabIndex = 0;
            labelTargetK2_.Text = "None";
            labelTargetK2_.FontSize = App.Editor.ProcessStep.Large;
            labelTargetK2_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetK3
            // 
            labelTargetK3_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelTargetK3_.AutoSize = true;
            labelTargetK3_.Location = new System.Drawing.Point(154, 45);
            labelTargetK3_.Name = "labelTargetK3";
            labelTargetK3_.Size = new System.Drawing.Size(33, 17);
            labelTargetK3_.TabIndex = 0;
            labelTargetK3_.Text = "None";
            labelTargetK3_.FontSize = App.Editor.ProcessStep.Large;
            labelTargetK3_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetK4
            // 
            labelTargetK4_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelTargetK4_.AutoSize = true;
            labelTargetK4_.Location = new System.Drawing.Point(154, 66);
            labelTargetK4_.Name = "labelTargetK4";
            labelTargetK4_.Size = new System.Drawing.Size(33, 17);
            labelTargetK4_.TabIndex = 0;
            labelTargetK4_.Text = "None";
            labelTargetK4_.FontSize = App.Editor.ProcessStep.Large;
            labelTargetK4_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelTargetK5
            // 
            labelTargetK5_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelTargetK5_.AutoSize = true;
            labelTargetK5_.Location = new System.Drawing.Point(154, 87);
            labelTargetK5_.Name = "labelTargetK5";
            labelTargetK5_.Size = new System.Drawing.Size(33, 17);
            labelTargetK5_.TabIndex = 0;
            labelTargetK5_.Text = "None";
            labelTargetK5_.FontSize = App.Editor.ProcessStep.Large;
            labelTargetK5_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // tableLayoutPanelStatus
            // 
            tableLayoutPanelStatus_.ColumnCount = 4;
            tableLayoutPanelStatus_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelStatus_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.57143F));
            tableLayoutPanelStatus_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.57143F));
            tableLayoutPanelStatus_.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.85714F));
            tableLayoutPanelStatus_.Controls.Add(labelSystemID_, 0, 0);
            tableLayoutPanelStatus_.Controls.Add(labelSystemName_, 0, 1);
            tableLayoutPanelStatus_.Controls.Add(labelSystemElution_, 0, 3);
            tableLayoutPanelStatus_.Controls.Add(labelSystemMethod_, 0, 2);
            tableLayoutPanelStatus_.Controls.Add(labelSystemFlow_, 2, 0);
            tableLayoutPanelStatus_.Controls.Add(labelSystemFlush_, 2, 2);
            tableLayoutPanelStatus_.Controls.Add(labelSystemVolume_, 2, 1);
            tableLayoutPanelStatus_.Controls.Add(labelSystemCarryover_, 2, 3);
            tableLayoutPanelStatus_.Controls.Add(labelLimit_, 0, 5);
            tableLayoutPanelStatus_.Controls.Add(progressBar_, 0, 6);
            tableLayoutPanelStatus_.Controls.Add(labelRealX_, 1, 0);
            tableLayoutPanelStatus_.Controls.Add(labelRealY_, 1, 1);
            tableLayoutPanelStatus_.Controls.Add(labelRealElution_, 1, 2);
            tableLayoutPanelStatus_.Controls.Add(labelRealMethodVol_, 1, 3);
            tableLayoutPanelStatus_.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanelStatus_.Location = new System.Drawing.Point(13, 23);
            tableLayoutPanelStatus_.Name = "tableLayoutPanelStatus";
            tableLayoutPanelStatus_.RowCount = 8;
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelStatus_.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelStatus_.Size = new System.Drawing.Size(662, 285);
            tableLayoutPanelStatus_.TabIndex = 1;
            // 
            // labelSystemID
            // 
            labelSystemID_.AutoSize = true;
            labelSystemID_.Location = new System.Drawing.Point(3, 3);
            labelSystemID_.Name = "labelSystemID";
            labelSystemID_.Size = new System.Drawing.Size(143, 17);
            labelSystemID_.TabIndex = 0;
            labelSystemID_.Text = "Used Flush method id";
            labelSystemID_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemName
            // 
            labelSystemName_.AutoSize = true;
            labelSystemName_.Location = new System.Drawing.Point(3, 24);
            labelSystemName_.Name = "labelSystemName";
            labelSystemName_.Size = new System.Drawing.Size(105, 17);
            labelSystemName_.TabIndex = 0;
            labelSystemName_.Text = "Used Flush method";
            labelSystemName_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemElution
            // 
            labelSystemElution_.AutoSize = true;
            labelSystemElution_.Location = new System.Drawing.Point(3, 66);
            labelSystemElution_.Name = "labelSystemElution";
            labelSystemElution_.Size = new System.Drawing.Size(107, 17);
            labelSystemElution_.TabIndex = 0;
            labelSystemElution_.Text = "Used flush volume";
            labelSystemElution_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemMethod
            // 
            labelSystemMethod_.AutoSize = true;
            labelSystemMethod_.Location = new System.Drawing.Point(3, 45);
            labelSystemMethod_.Name = "labelSystemMethod";
            labelSystemMethod_.Size = new System.Drawing.Size(145, 17);
            labelSystemMethod_.TabIndex = 0;
            labelSystemMethod_.Text = "Used System Flush method";
            labelSystemMethod_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemFlow
            // 
            labelSystemFlow_.AutoSize = true;
            labelSystemFlow_.Location = new System.Drawing.Point(300, 3);
            labelSystemFlow_.Name = "labelSystemFlow";
            labelSystemFlow_.Size = new System.Drawing.Size(35, 17);
            labelSystemFlow_.TabIndex = 0;
            labelSystemFlow_.Text = "(ml/t)";
            labelSystemFlow_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemFlush
            // 
            labelSystemFlush_.AutoSize = true;
            labelSystemFlush_.Location = new System.Drawing.Point(300, 45);
            labelSystemFlush_.Name = "labelSystemFlush";
            labelSystemFlush_.Size = new System.Drawing.Size(35, 17);
            labelSystemFlush_.TabIndex = 0;
            labelSystemFlush_.Text = "(ml/t)";
            labelSystemFlush_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemVolume
            // 
            labelSystemVolume_.AutoSize = true;
            labelSystemVolume_.Location = new System.Drawing.Point(300, 24);
            labelSystemVolume_.Name = "labelSystemVolume";
            labelSystemVolume_.Size = new System.Drawing.Size(24, 17);
            labelSystemVolume_.TabIndex = 0;
            labelSystemVolume_.Text = "%B";
            labelSystemVolume_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelSystemCarryover
            // 
            labelSystemCarryover_.AutoSize = true;
            labelSystemCarryover_.Location = new System.Drawing.Point(300, 66);
            labelSystemCarryover_.Name = "labelSystemCarryover";
            labelSystemCarryover_.Size = new System.Drawing.Size(24, 17);
            labelSystemCarryover_.TabIndex = 0;
            labelSystemCarryover_.Text = "%B";
            labelSystemCarryover_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelLimit
            // 
            labelLimit_.AutoSize = true;
            tableLayoutPanelStatus_.SetColumnSpan(labelLimit_, 4);
            labelLimit_.Location = new System.Drawing.Point(3, 107);
            labelLimit_.Name = "labelLimit";
            labelLimit_.Size = new System.Drawing.Size(50, 17);
            labelLimit_.TabIndex = 0;
            labelLimit_.Text = "Progress";
            labelLimit_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // progressBarLimit
            // 
            tableLayoutPanelStatus_.SetColumnSpan(progressBar_, 3);
            progressBar_.Dock = System.Windows.Forms.DockStyle.Fill;
            progressBar_.Location = new System.Drawing.Point(3, 128);
            progressBar_.Name = "progressBarLimit";
            progressBar_.Size = new System.Drawing.Size(437, 14);
            progressBar_.TabIndex = 1;
            progressBar_.Visible = false;
            // 
            // labelRealX
            // 
            labelRealX_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelRealX_.AutoSize = true;
            labelRealX_.Location = new System.Drawing.Point(268, 3);
            labelRealX_.Name = "labelRealX";
            labelRealX_.Size = new System.Drawing.Size(26, 17);
            labelRealX_.TabIndex = 0;
            labelRealX_.Text = "0.00";
            labelRealX_.FontSize = App.Editor.ProcessStep.Large;
            labelRealX_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelRealY
            // 
            labelRealY_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelRealY_.AutoSize = true;
            labelRealY_.Location = new System.Drawing.Point(268, 24);
            labelRealY_.Name = "labelRealY";
            labelRealY_.Size = new System.Drawing.Size(26, 17);
            labelRealY_.TabIndex = 0;
            labelRealY_.Text = "0.00";
            labelRealY_.FontSize = App.Editor.ProcessStep.Large;
            labelRealY_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelRealElution
            // 
            labelRealElution_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelRealElution_.AutoSize = true;
            labelRealElution_.Location = new System.Drawing.Point(254, 45);
            labelRealElution_.Name = "labelRealElution";
            labelRealElution_.Size = new System.Drawing.Size(40, 17);
            labelRealElution_.TabIndex = 0;
            labelRealElution_.Text = "NaN ml";
            labelRealElution_.FontSize = App.Editor.ProcessStep.Large;
            labelRealElution_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // labelRealMethodVol
            // 
            labelRealMethodVol_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            labelRealMethodVol_.AutoSize = true;
            labelRealMethodVol_.Location = new System.Drawing.Point(247, 66);
            labelRealMethodVol_.Name = "labelRealSystemVol";
            labelRealMethodVol_.Size = new System.Drawing.Size(47, 17);
            labelRealMethodVol_.TabIndex = 0;
            labelRealMethodVol_.Text = "NaN %B";
            labelRealMethodVol_.FontSize = App.Editor.ProcessStep.Large;
            labelRealMethodVol_.ForeColorScheme = App.Editor.ItemKind.Status;
            // 
            // timer
            // 
            timer.Interval = 1000;
            timer.Tick += OnTimerTick;
            // 
            // backgroundWorker
            // 
            backgroundWorker.WorkerSupportsCancellation = true;
            // 
            // SamplingForm
            // 
            Controls.Add(tableLayoutMain_);
            Name = "MachIIMonitorControl";
            TabText = "Mach II Monitor";
            Controls.SetChildIndex(tableLayoutMain_, 0);
            tableLayoutMain_.ResumeLayout(false);
            tableLayoutMain_.PerformLayout();
            tableLayoutPanelOption_.ResumeLayout(false);
            tableLayoutPanelOption_.PerformLayout();
            tableLayoutPanelStatus_.ResumeLayout(false);
            tableLayoutPanelStatus_.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
