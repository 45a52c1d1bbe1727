using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Interop;
using App.Strings;

namespace App.Editor;

[ToolboxItem(false)]
public class ItemSelectorBar : UserControl
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Color BackColor => Theme.BarBackColor();

    private MainForm controller;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainForm Controller
    {
        get => controller;
        internal set => controller = value;
    }

    Button[] buttons;
    Button btnE;
    Button btnD;
    Button btn1;
    Button btn2;
    Button btn3;
    Button btn4;
    Button btn5;
    Button btn6;
    Button btn7;
    Button btn8;
    Button btnP;
    Label lblNm;
    PictureBox lblPic;
    TableLayoutPanel pnlBottom;
    IContainer components = null;

    [Browsable(false)]
    public bool BarVisible
    {
        get => _BarVisible;
        set => _BarVisible = value;
    }
    bool _BarVisible = true;

    [Browsable(false)]
    public string Caption
    {
        get
        {
            return lblNm.Text;
        }
        set
        {
            lblNm.Text = value;
        }
    }
    
    [Browsable(false)]
    public Image Picture
    {
        get
        {
            return lblPic.Image;
        }
        set
        {
            lblPic.Image = value;
        }
    }

    public ItemSelectorBar()
    {
        InitializeComponent();
        ForeColor = Color.White;
        BackColor = Theme.BarBackColor();
        Font = LabelPalette.DefaultFont();
        pnlBottom.BackColor = LabelPalette.BackgroundColor();
        lblPic.BackColor = LabelPalette.BackgroundColor();
        lblNm.Font = LabelPalette.CaptionFont();
        lblNm.BackColor = LabelPalette.BackgroundColor();
        lblNm.Text = string.Empty;
        btnP.BackColor = LabelPalette.BackgroundColor();
        buttons = [btnE, btnD, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8];
    }

    public void AddItem(PageControl doc)
    {
        foreach (Button b in buttons)
        {
            if (b.Tag != null)
            {
                continue;
            }
            b.Tag = doc;
            b.Text = doc.TabText;
            b.Visible = true;
            return;
        }
        throw new Exception(StringTable.GetString339());
    }

    public void SelectItem(PageControl doc)
    {
        try
        {
            foreach (Button b in buttons)
            {
                bool selected = b.Tag == doc;
                b.BackColor = selected
                    ? LabelPalette.SelectedBackColor()
                    : LabelPalette.BackgroundColor()
                    ;
                b.ForeColor = selected
                    ? LabelPalette.SelectedTextColor()
                    : LabelPalette.TextColor()
                    ;
                b.Visible = BarVisible & b.Tag != null;
                b.Refresh();
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.Report(ex);
        }
    }

    void OnExit(object s, EventArgs e)
    {
        try
        {
            Controller.ToggleSidePanel();
        }
        catch (Exception ex)
        {
            ErrorReporter.Report(ex);
        }
    }

    void OnDocClick(object s, EventArgs e)
    {
        try
        {
            object tg = ((Button)s).Tag;
            Controller.ShowPage((PageControl)tg);
        }
        catch (Exception ex)
        {
            ErrorReporter.Report(ex);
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

    void InitItemButton(Button button, string name, string text, int x, int width, int tabIndex)
    {
        button.AutoSize = true;
        button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        button.Dock = DockStyle.Bottom;
        button.FlatAppearance.BorderSize = 0;
        button.FlatStyle = FlatStyle.Flat;
        button.Location = new Point(x, 7);
        button.Margin = new Padding(1, 0, 0, 1);
        button.Name = name;
        button.Size = new Size(width, 31);
        button.TabIndex = tabIndex;
        button.TabStop = false;
        button.Text = text;
        button.Visible = false;
        button.Click += new EventHandler(OnDocClick);
    }

    void InitializeComponent()
    {
        btnE = new Button();
        btnP = new Button();
        btnD = new Button();
        btn8 = new Button();
        btn1 = new Button();
        btn7 = new Button();
        btn2 = new Button();
        btn6 = new Button();
        btn3 = new Button();
        btn5 = new Button();
        btn4 = new Button();
        lblNm = new Label();
        lblPic = new PictureBox();
        pnlBottom = new TableLayoutPanel();
        ((ISupportInitialize)lblPic).BeginInit();
        pnlBottom.SuspendLayout();
        SuspendLayout();

        InitItemButton(btnE, StringTable.GetString340(), StringTable.GetString341(), 198, 62, 0);

        btnP.AutoSize = true;
        btnP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        btnP.FlatAppearance.BorderSize = 0;
        btnP.FlatStyle = FlatStyle.Flat;
        btnP.Image = (Image)Icons.SidePanelIcon();
        btnP.Location = new Point(1015, 0);
        btnP.Margin = new Padding(0);
        btnP.Name = StringTable.GetString342();
        btnP.Padding = new Padding(8, 0, 8, 1);
        btnP.Size = new Size(65, 39);
        btnP.TabIndex = 9;
        btnP.TabStop = false;
        btnP.TextAlign = ContentAlignment.TopCenter;
        btnP.UseVisualStyleBackColor = true;
        btnP.Click += new EventHandler(OnExit);

        InitItemButton(btnD, StringTable.GetString343(), StringTable.GetString344(), 261, 67, 1);
        InitItemButton(btn8, StringTable.GetString345(), StringTable.GetString346(), 805, 67, 10);
        InitItemButton(btn1, StringTable.GetString347(), StringTable.GetString348(), 329, 67, 2);
        InitItemButton(btn7, StringTable.GetString349(), StringTable.GetString350(), 737, 67, 8);
        InitItemButton(btn2, StringTable.GetString351(), StringTable.GetString352(), 397, 67, 3);
        InitItemButton(btn6, StringTable.GetString353(), StringTable.GetString354(), 669, 67, 7);
        InitItemButton(btn3, StringTable.GetString355(), StringTable.GetString356(), 465, 67, 4);
        InitItemButton(btn5, StringTable.GetString357(), StringTable.GetString358(), 601, 67, 6);
        InitItemButton(btn4, StringTable.GetString359(), StringTable.GetString360(), 533, 67, 5);

        lblNm.AutoSize = true;
        lblNm.Dock = DockStyle.Bottom;
        lblNm.Font = new Font(StringTable.GetString294(), 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblNm.Location = new Point(85, 5);
        lblNm.Margin = new Padding(3, 0, 3, 4);
        lblNm.Name = StringTable.GetString361();
        lblNm.Size = new Size(109, 30);
        lblNm.TabIndex = 11;
        lblNm.Text = StringTable.GetString362();

        lblPic.Dock = DockStyle.Bottom;
        lblPic.Image = (Image)Icons.LogoIcon();
        lblPic.Location = new Point(3, 9);
        lblPic.Margin = new Padding(3, 3, 3, 6);
        lblPic.Name = StringTable.GetString363();
        lblPic.Size = new Size(66, 24);
        lblPic.SizeMode = PictureBoxSizeMode.AutoSize;
        lblPic.TabIndex = 12;
        lblPic.TabStop = false;

        pnlBottom.AutoSize = true;
        pnlBottom.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        pnlBottom.ColumnCount = 15;
        pnlBottom.ColumnStyles.Add(new ColumnStyle());
        pnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
        for (int i = 0; i < 11; i++)
        {
            pnlBottom.ColumnStyles.Add(new ColumnStyle());
        }
        pnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        pnlBottom.ColumnStyles.Add(new ColumnStyle());
        pnlBottom.Controls.Add(btnP, 14, 0);
        pnlBottom.Controls.Add(btnE, 3, 0);
        pnlBottom.Controls.Add(btn8, 12, 0);
        pnlBottom.Controls.Add(btnD, 4, 0);
        pnlBottom.Controls.Add(btn7, 11, 0);
        pnlBottom.Controls.Add(btn1, 5, 0);
        pnlBottom.Controls.Add(btn6, 10, 0);
        pnlBottom.Controls.Add(btn2, 6, 0);
        pnlBottom.Controls.Add(btn5, 9, 0);
        pnlBottom.Controls.Add(btn3, 7, 0);
        pnlBottom.Controls.Add(btn4, 8, 0);
        pnlBottom.Controls.Add(lblPic, 0, 0);
        pnlBottom.Controls.Add(lblNm, 2, 0);
        pnlBottom.Dock = DockStyle.Top;
        pnlBottom.Location = new Point(8, 0);
        pnlBottom.Name = StringTable.GetString329();
        pnlBottom.RowCount = 1;
        pnlBottom.RowStyles.Add(new RowStyle());
        pnlBottom.Size = new Size(1080, 39);
        pnlBottom.TabIndex = 12;

        AutoScaleMode = AutoScaleMode.Inherit;
        BackColor = Color.DimGray;
        Controls.Add(pnlBottom);
        Font = new Font(StringTable.GetString294(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        Margin = new Padding(0);
        Name = StringTable.GetString364();
        Padding = new Padding(8, 0, 8, 2);
        Size = new Size(1096, 408);
        ((ISupportInitialize)lblPic).EndInit();
        pnlBottom.ResumeLayout(false);
        pnlBottom.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
