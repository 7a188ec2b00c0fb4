/*
 * Shows trade offers for a currency pair picked in two drop-down lists, first from cache and then
 * from a background refresh. Changing either list calls setOldValues, which reads OfferCache
 * straight away on the UI thread. goButton, the refresh menu item and the Enter key start
 * mBackgroundWorker. It refreshes RateCache, loads the pair's offers and returns them to
 * RunWorkerCompleted, which fills the grid through setValues. While the worker runs, mTimer cycles
 * the progress bar and the input controls stay disabled. The language items swap the thread
 * culture and re-localize the form, and five menu or grid actions open the same AdvertisingForm
 * dialog.
 */
namespace Exchanger
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The debugger treats the whole class as non-user code, so by default it steps over these
    /// methods rather than breaking inside them.
    /// </summary>
    [DebuggerNonUserCode]
    internal class MainForm : Form
    {
        private IContainer components;
        private MenuStrip mMenuStrip;
        private StatusStrip mStatusStrip;
        private Panel rightPanel;
        private ToolStripMenuItem sessionToolStripMenuItem;
        private TableLayoutPanel rightTableLayoutPanel;
        private ToolStripSeparator sep1ToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private DataGridView mDataGridView;
        private GroupBox rGroupBox;
        private ComboBox rComboBox;
        private Button goButton;
        private Label sLabel;
        private Label rLabel;
        private ComboBox sComboBox;
        private BackgroundWorker mBackgroundWorker;
        private ToolStripProgressBar mToolStripProgressBar;
        private System.Windows.Forms.Timer mTimer;
        private ToolStripMenuItem langToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem russianToolStripMenuItem;
        private ToolStripMenuItem refreshtoolStripMenuItem;
        private ToolStripMenuItem registertToolStripMenuItem;
        private ToolStripSeparator sep2ToolStripSeparator;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripSeparator sep3ToolStripSeparator;
        private ToolStripMenuItem supportToolStripMenuItem;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn amountin;
        private DataGridViewTextBoxColumn amountout;
        private DataGridViewTextBoxColumn inoutrate;
        private DataGridViewTextBoxColumn outinrate;
        private DataGridViewTextBoxColumn procentbankrate;
        private DataGridViewTextBoxColumn allamountin;
        private DataGridViewTextBoxColumn querydate;
        private ToolStripMenuItem createToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem securityToolStripMenuItem;
        private ContextMenuStrip dContextMenuStrip;
        private ToolStripMenuItem c2ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem buyThisBidToolStripMenuItem;
        /// <summary>
        /// enCulture and ruCulture are fixed at construction, and _curCulture always points at the
        /// culture the form is currently shown in.
        /// </summary>
        private readonly CultureInfo enCulture;
        private readonly CultureInfo ruCulture;
        private CultureInfo _curCulture;
        /// <summary>
        /// Stays false until the constructor ends, so the SelectedIndexChanged events raised by
        /// setting SelectedIndex below do not touch the caches or the grid.
        /// </summary>
        private bool _isInit;
        private Panel advertisingPanel;
        private Label infLabel;
        
        internal MainForm()
        {
            this.enCulture = new CultureInfo(Strings.SLANG_EN);
            this.ruCulture = new CultureInfo(Strings.SLANG_RU);
            this._curCulture = CultureHelper.GetCulture();
            // The thread cultures are set before InitializeComponent because ApplyResources reads
            // CurrentUICulture when it picks the localized texts and layout.
            Thread.CurrentThread.CurrentCulture = this._curCulture;
            Thread.CurrentThread.CurrentUICulture = this._curCulture;

            this.InitializeComponent();

            // Indices 0 and 1 differ, so the start-up pair is never the identical pair that
            // setOldValues rejects.
            this.sComboBox.SelectedIndex = 0;
            this.rComboBox.SelectedIndex = 1;

            this._isInit = true;
        }
        
        /// <summary>
        /// components owns mTimer and dContextMenuStrip, which were created with it, so disposing
        /// it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and combo items come from the resource file through ApplyResources. The
        /// grid columns are added in the order id to querydate, and setValues passes its cell
        /// values in that same order. Adding, removing or reordering a column here means changing
        /// CreateCells there too. mTimer gets no Interval, so it ticks at the Forms timer default
        /// of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            mMenuStrip = new MenuStrip();
            sessionToolStripMenuItem = new ToolStripMenuItem();
            createToolStripMenuItem = new ToolStripMenuItem();
            refreshtoolStripMenuItem = new ToolStripMenuItem();
            sep1ToolStripMenuItem = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            langToolStripMenuItem = new ToolStripMenuItem();
            englishToolStripMenuItem = new ToolStripMenuItem();
            russianToolStripMenuItem = new ToolStripMenuItem();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            securityToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            contentsToolStripMenuItem = new ToolStripMenuItem();
            supportToolStripMenuItem = new ToolStripMenuItem();
            sep3ToolStripSeparator = new ToolStripSeparator();
            registertToolStripMenuItem = new ToolStripMenuItem();
            sep2ToolStripSeparator = new ToolStripSeparator();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            mStatusStrip = new StatusStrip();
            mToolStripProgressBar = new ToolStripProgressBar();
            rightPanel = new Panel();
            rightTableLayoutPanel = new TableLayoutPanel();
            rGroupBox = new GroupBox();
            rComboBox = new ComboBox();
            goButton = new Button();
            sLabel = new Label();
            rLabel = new Label();
            sComboBox = new ComboBox();
            advertisingPanel = new Panel();
            infLabel = new Label();
            mDataGridView = new DataGridView();
            id = new DataGridViewTextBoxColumn();
            amountin = new DataGridViewTextBoxColumn();
            amountout = new DataGridViewTextBoxColumn();
            inoutrate = new DataGridViewTextBoxColumn();
            outinrate = new DataGridViewTextBoxColumn();
            procentbankrate = new DataGridViewTextBoxColumn();
            allamountin = new DataGridViewTextBoxColumn();
            querydate = new DataGridViewTextBoxColumn();
            mBackgroundWorker = new BackgroundWorker();
            mTimer = new System.Windows.Forms.Timer(components);
            dContextMenuStrip = new ContextMenuStrip(components);
            c2ToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            buyThisBidToolStripMenuItem = new ToolStripMenuItem();
            mMenuStrip.SuspendLayout();
            mStatusStrip.SuspendLayout();
            rightPanel.SuspendLayout();
            rightTableLayoutPanel.SuspendLayout();
            rGroupBox.SuspendLayout();
            advertisingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridView)).BeginInit();
            this.dContextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            // 
            // mMenuStrip
            // 
            mMenuStrip.AccessibleDescription = null;
            mMenuStrip.AccessibleName = null;
            resources.ApplyResources(mMenuStrip, "mMenuStrip");
            mMenuStrip.BackgroundImage = null;
            mMenuStrip.Font = null;
            mMenuStrip.Items.AddRange(new ToolStripItem[] {
								sessionToolStripMenuItem,
								langToolStripMenuItem,
								settingsToolStripMenuItem,
								helpToolStripMenuItem});
            mMenuStrip.Name = "mMenuStrip";
            // 
            // sessionToolStripMenuItem
            // 
            sessionToolStripMenuItem.AccessibleDescription = null;
            sessionToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(sessionToolStripMenuItem, "sessionToolStripMenuItem");
            sessionToolStripMenuItem.BackgroundImage = null;
            sessionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
								createToolStripMenuItem,
								refreshtoolStripMenuItem,
								sep1ToolStripMenuItem,
								exitToolStripMenuItem});
            sessionToolStripMenuItem.Name = "sessionToolStripMenuItem";
            sessionToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // createToolStripMenuItem
            // 
            createToolStripMenuItem.AccessibleDescription = null;
            createToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(createToolStripMenuItem, "createToolStripMenuItem");
            createToolStripMenuItem.BackgroundImage = null;
            createToolStripMenuItem.Name = "createToolStripMenuItem";
            createToolStripMenuItem.ShortcutKeyDisplayString = null;
            createToolStripMenuItem.Click += new EventHandler(createToolStripMenuItem_Click);
            // 
            // refreshtoolStripMenuItem
            // 
            refreshtoolStripMenuItem.AccessibleDescription = null;
            refreshtoolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(refreshtoolStripMenuItem, "refreshtoolStripMenuItem");
            refreshtoolStripMenuItem.BackgroundImage = null;
            refreshtoolStripMenuItem.Name = "refreshtoolStripMenuItem";
            refreshtoolStripMenuItem.ShortcutKeyDisplayString = null;
            refreshtoolStripMenuItem.Click += new EventHandler(refreshtoolStripMenuItem_Click);
            // 
            // sep1ToolStripMenuItem
            // 
            sep1ToolStripMenuItem.AccessibleDescription = null;
            sep1ToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(sep1ToolStripMenuItem, "sep1ToolStripMenuItem");
            sep1ToolStripMenuItem.Name = "sep1ToolStripMenuItem";
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.AccessibleDescription = null;
            exitToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(exitToolStripMenuItem, "exitToolStripMenuItem");
            exitToolStripMenuItem.BackgroundImage = null;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeyDisplayString = null;
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            // 
            // langToolStripMenuItem
            // 
            langToolStripMenuItem.AccessibleDescription = null;
            langToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(langToolStripMenuItem, "langToolStripMenuItem");
            langToolStripMenuItem.BackgroundImage = null;
            langToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
								englishToolStripMenuItem,
								russianToolStripMenuItem});
            langToolStripMenuItem.Name = "langToolStripMenuItem";
            langToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // englishToolStripMenuItem
            // 
            englishToolStripMenuItem.AccessibleDescription = null;
            englishToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(englishToolStripMenuItem, "englishToolStripMenuItem");
            englishToolStripMenuItem.BackgroundImage = null;
            englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            englishToolStripMenuItem.ShortcutKeyDisplayString = null;
            englishToolStripMenuItem.Click += new EventHandler(englishToolStripMenuItem_Click);
            // 
            // russianToolStripMenuItem
            // 
            russianToolStripMenuItem.AccessibleDescription = null;
            russianToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(russianToolStripMenuItem, "russianToolStripMenuItem");
            russianToolStripMenuItem.BackgroundImage = null;
            russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            russianToolStripMenuItem.ShortcutKeyDisplayString = null;
            russianToolStripMenuItem.Click += new EventHandler(russianToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.AccessibleDescription = null;
            settingsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(settingsToolStripMenuItem, "settingsToolStripMenuItem");
            settingsToolStripMenuItem.BackgroundImage = null;
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
								securityToolStripMenuItem});
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // securityToolStripMenuItem
            // 
            securityToolStripMenuItem.AccessibleDescription = null;
            securityToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(securityToolStripMenuItem, "securityToolStripMenuItem");
            securityToolStripMenuItem.BackgroundImage = null;
            securityToolStripMenuItem.Name = "securityToolStripMenuItem";
            securityToolStripMenuItem.ShortcutKeyDisplayString = null;
            securityToolStripMenuItem.Click += new EventHandler(securityToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.AccessibleDescription = null;
            helpToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
            helpToolStripMenuItem.BackgroundImage = null;
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
								contentsToolStripMenuItem,
								supportToolStripMenuItem,
								sep3ToolStripSeparator,
								registertToolStripMenuItem,
								sep2ToolStripSeparator,
								aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // contentsToolStripMenuItem
            // 
            contentsToolStripMenuItem.AccessibleDescription = null;
            contentsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(contentsToolStripMenuItem, "contentsToolStripMenuItem");
            contentsToolStripMenuItem.BackgroundImage = null;
            contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            contentsToolStripMenuItem.ShortcutKeyDisplayString = null;
            contentsToolStripMenuItem.Click += new EventHandler(contentsToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            supportToolStripMenuItem.AccessibleDescription = null;
            supportToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(supportToolStripMenuItem, "supportToolStripMenuItem");
            supportToolStripMenuItem.BackgroundImage = null;
            supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            supportToolStripMenuItem.ShortcutKeyDisplayString = null;
            supportToolStripMenuItem.Click += new EventHandler(supportToolStripMenuItem_Click);
            // 
            // sep3ToolStripSeparator
            // 
            sep3ToolStripSeparator.AccessibleDescription = null;
            sep3ToolStripSeparator.AccessibleName = null;
            resources.ApplyResources(sep3ToolStripSeparator, "sep3ToolStripSeparator");
            sep3ToolStripSeparator.Name = "sep3ToolStripSeparator";
            // 
            // registertToolStripMenuItem
            // 
            registertToolStripMenuItem.AccessibleDescription = null;
            registertToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(registertToolStripMenuItem, "registertToolStripMenuItem");
            registertToolStripMenuItem.BackgroundImage = null;
            registertToolStripMenuItem.Name = "registertToolStripMenuItem";
            registertToolStripMenuItem.ShortcutKeyDisplayString = null;
            registertToolStripMenuItem.Click += new EventHandler(registerMenuItem_Click);
            // 
            // sep2ToolStripSeparator
            // 
            sep2ToolStripSeparator.AccessibleDescription = null;
            sep2ToolStripSeparator.AccessibleName = null;
            resources.ApplyResources(sep2ToolStripSeparator, "sep2ToolStripSeparator");
            sep2ToolStripSeparator.Name = "sep2ToolStripSeparator";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.AccessibleDescription = null;
            aboutToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(aboutToolStripMenuItem, "aboutToolStripMenuItem");
            aboutToolStripMenuItem.BackgroundImage = null;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.ShortcutKeyDisplayString = null;
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // mStatusStrip
            // 
            mStatusStrip.AccessibleDescription = null;
            mStatusStrip.AccessibleName = null;
            resources.ApplyResources(mStatusStrip, "mStatusStrip");
            mStatusStrip.BackgroundImage = null;
            mStatusStrip.Font = null;
            mStatusStrip.Items.AddRange(new ToolStripItem[] {
								mToolStripProgressBar});
            mStatusStrip.Name = "mStatusStrip";
            // 
            // mToolStripProgressBar
            // 
            mToolStripProgressBar.AccessibleDescription = null;
            mToolStripProgressBar.AccessibleName = null;
            resources.ApplyResources(mToolStripProgressBar, "mToolStripProgressBar");
            mToolStripProgressBar.MarqueeAnimationSpeed = 10;
            mToolStripProgressBar.Name = "mToolStripProgressBar";
            // 
            // rightPanel
            // 
            rightPanel.AccessibleDescription = null;
            rightPanel.AccessibleName = null;
            resources.ApplyResources(rightPanel, "rightPanel");
            rightPanel.BackgroundImage = null;
            rightPanel.Controls.Add(rightTableLayoutPanel);
            rightPanel.Font = null;
            rightPanel.Name = "rightPanel";
            // 
            // rightTableLayoutPanel
            // 
            rightTableLayoutPanel.AccessibleDescription = null;
            rightTableLayoutPanel.AccessibleName = null;
            resources.ApplyResources(rightTableLayoutPanel, "rightTableLayoutPanel");
            rightTableLayoutPanel.BackgroundImage = null;
            rightTableLayoutPanel.Controls.Add(rGroupBox, 0, 0);
            rightTableLayoutPanel.Controls.Add(this.advertisingPanel, 0, 1);
            rightTableLayoutPanel.Font = null;
            rightTableLayoutPanel.Name = "rightTableLayoutPanel";
            // 
            // rGroupBox
            // 
            rGroupBox.AccessibleDescription = null;
            rGroupBox.AccessibleName = null;
            resources.ApplyResources(rGroupBox, "rGroupBox");
            rGroupBox.BackgroundImage = null;
            rightTableLayoutPanel.SetColumnSpan(rGroupBox, 2);
            rGroupBox.Controls.Add(rComboBox);
            rGroupBox.Controls.Add(goButton);
            rGroupBox.Controls.Add(sLabel);
            rGroupBox.Controls.Add(rLabel);
            rGroupBox.Controls.Add(sComboBox);
            rGroupBox.ForeColor = Color.DodgerBlue;
            rGroupBox.Name = "rGroupBox";
            rGroupBox.TabStop = false;
            // 
            // rComboBox
            // 
            rComboBox.AccessibleDescription = null;
            rComboBox.AccessibleName = null;
            resources.ApplyResources(rComboBox, "rComboBox");
            rComboBox.BackgroundImage = null;
            rComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            rComboBox.ForeColor = SystemColors.ControlText;
            rComboBox.FormattingEnabled = true;
            rComboBox.Items.AddRange(new object[] {
								resources.GetString("rComboBox.Items"),
								resources.GetString("rComboBox.Items1"),
								resources.GetString("rComboBox.Items2"),
								resources.GetString("rComboBox.Items3"),
								resources.GetString("rComboBox.Items4"),
								resources.GetString("rComboBox.Items5"),
								resources.GetString("rComboBox.Items6")});
            rComboBox.Name = "rComboBox";
            rComboBox.SelectedIndexChanged += new EventHandler(rComboBox_SelectedIndexChanged);
            // 
            // goButton
            // 
            goButton.AccessibleDescription = null;
            goButton.AccessibleName = null;
            resources.ApplyResources(goButton, "goButton");
            goButton.BackgroundImage = null;
            goButton.ForeColor = SystemColors.ControlText;
            goButton.Name = "goButton";
            goButton.UseVisualStyleBackColor = true;
            goButton.Click += new EventHandler(goButton_Click);
            // 
            // sLabel
            // 
            sLabel.AccessibleDescription = null;
            sLabel.AccessibleName = null;
            resources.ApplyResources(sLabel, "sLabel");
            sLabel.ForeColor = SystemColors.ControlText;
            sLabel.Name = "sLabel";
            // 
            // rLabel
            // 
            rLabel.AccessibleDescription = null;
            rLabel.AccessibleName = null;
            resources.ApplyResources(rLabel, "rLabel");
            rLabel.ForeColor = SystemColors.ControlText;
            rLabel.Name = "rLabel";
            // 
            // sComboBox
            // 
            sComboBox.AccessibleDescription = null;
            sComboBox.AccessibleName = null;
            resources.ApplyResources(sComboBox, "sComboBox");
            sComboBox.BackgroundImage = null;
            sComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            sComboBox.ForeColor = SystemColors.ControlText;
            sComboBox.FormattingEnabled = true;
            sComboBox.Items.AddRange(new object[] {
								resources.GetString("sComboBox.Items"),
								resources.GetString("sComboBox.Items1"),
								resources.GetString("sComboBox.Items2"),
								resources.GetString("sComboBox.Items3"),
								resources.GetString("sComboBox.Items4"),
								resources.GetString("sComboBox.Items5"),
								resources.GetString("sComboBox.Items6")});
            sComboBox.Name = "sComboBox";
            sComboBox.SelectedIndexChanged += new EventHandler(sComboBox_SelectedIndexChanged);
            // 
            // advertisingPanel
            // 
            this.advertisingPanel.AccessibleDescription = null;
            this.advertisingPanel.AccessibleName = null;
            resources.ApplyResources(this.advertisingPanel, "advertisingPanel");
            this.advertisingPanel.BackgroundImage = null;
            rightTableLayoutPanel.SetColumnSpan(this.advertisingPanel, 2);
            this.advertisingPanel.Controls.Add(this.infLabel);
            this.advertisingPanel.Font = null;
            this.advertisingPanel.Name = "advertisingPanel";
            // 
            // infLabel
            // 
            this.infLabel.AccessibleDescription = null;
            this.infLabel.AccessibleName = null;
            resources.ApplyResources(this.infLabel, "infLabel");
            this.infLabel.Font = null;
            this.infLabel.Name = "infLabel";
            // 
            // mDataGridView
            // 
            mDataGridView.AccessibleDescription = null;
            mDataGridView.AccessibleName = null;
            mDataGridView.AllowUserToAddRows = false;
            mDataGridView.AllowUserToDeleteRows = false;
            mDataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(mDataGridView, "mDataGridView");
            mDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            mDataGridView.BackgroundImage = null;
            mDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            mDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = Color.FromArgb(255, 192, 128);
            dataGridViewCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
            dataGridViewCellStyle.ForeColor = Color.Navy;
            dataGridViewCellStyle.Padding = new Padding(3);
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            mDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            mDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            mDataGridView.ColumnHeadersVisible = false;
            mDataGridView.Columns.AddRange(new DataGridViewColumn[] {
								id,
								amountin,
								amountout,
								inoutrate,
								outinrate,
								procentbankrate,
								allamountin,
								querydate});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            mDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            mDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            mDataGridView.EnableHeadersVisualStyles = false;
            mDataGridView.Font = null;
            mDataGridView.GridColor = Color.MediumBlue;
            mDataGridView.MultiSelect = false;
            mDataGridView.Name = "mDataGridView";
            mDataGridView.ReadOnly = true;
            mDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            mDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            mDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle3.ForeColor = Color.MediumBlue;
            dataGridViewCellStyle3.SelectionBackColor = Color.AntiqueWhite;
            dataGridViewCellStyle3.SelectionForeColor = Color.MediumBlue;
            mDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            mDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mDataGridView.MouseDown += new MouseEventHandler(mDataGridView_MouseDown);
            mDataGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(mDataGridView_CellMouseDoubleClick);
            // 
            // id
            // 
            id.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(id, "id");
            id.Name = "id";
            id.ReadOnly = true;
            id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // amountin
            // 
            amountin.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(amountin, "amountin");
            amountin.Name = "amountin";
            amountin.ReadOnly = true;
            amountin.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // amountout
            // 
            amountout.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(amountout, "amountout");
            amountout.Name = "amountout";
            amountout.ReadOnly = true;
            amountout.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // inoutrate
            // 
            inoutrate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(inoutrate, "inoutrate");
            inoutrate.Name = "inoutrate";
            inoutrate.ReadOnly = true;
            inoutrate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // outinrate
            // 
            outinrate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(outinrate, "outinrate");
            outinrate.Name = "outinrate";
            outinrate.ReadOnly = true;
            outinrate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // procentbankrate
            // 
            procentbankrate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(procentbankrate, "procentbankrate");
            procentbankrate.Name = "procentbankrate";
            procentbankrate.ReadOnly = true;
            procentbankrate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // allamountin
            // 
            allamountin.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(allamountin, "allamountin");
            allamountin.Name = "allamountin";
            allamountin.ReadOnly = true;
            allamountin.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // querydate
            // 
            querydate.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(querydate, "querydate");
            querydate.Name = "querydate";
            querydate.ReadOnly = true;
            querydate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // mBackgroundWorker
            // 
            mBackgroundWorker.DoWork += new DoWorkEventHandler(mBackgroundWorker_DoWork);
            mBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mBackgroundWorker_RunWorkerCompleted);
            // 
            // mTimer
            // 
            mTimer.Tick += new EventHandler(mTimer_Tick);
            // 
            // dContextMenuStrip
            // 
            dContextMenuStrip.AccessibleDescription = null;
            dContextMenuStrip.AccessibleName = null;
            resources.ApplyResources(dContextMenuStrip, "dContextMenuStrip");
            dContextMenuStrip.BackgroundImage = null;
            dContextMenuStrip.Font = null;
            dContextMenuStrip.Items.AddRange(new ToolStripItem[] {
								c2ToolStripMenuItem,
								toolStripSeparator2,
								buyThisBidToolStripMenuItem});
            dContextMenuStrip.Name = "dContextMenuStrip";
            // 
            // c2ToolStripMenuItem
            // 
            c2ToolStripMenuItem.AccessibleDescription = null;
            c2ToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(c2ToolStripMenuItem, "c2ToolStripMenuItem");
            c2ToolStripMenuItem.BackgroundImage = null;
            c2ToolStripMenuItem.Name = "c2ToolStripMenuItem";
            c2ToolStripMenuItem.ShortcutKeyDisplayString = null;
            c2ToolStripMenuItem.Click += new EventHandler(c2ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.AccessibleDescription = null;
            toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // buyThisBidToolStripMenuItem
            // 
            buyThisBidToolStripMenuItem.AccessibleDescription = null;
            buyThisBidToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(buyThisBidToolStripMenuItem, "buyThisBidToolStripMenuItem");
            buyThisBidToolStripMenuItem.BackgroundImage = null;
            buyThisBidToolStripMenuItem.Name = "buyThisBidToolStripMenuItem";
            buyThisBidToolStripMenuItem.ShortcutKeyDisplayString = null;
            buyThisBidToolStripMenuItem.Click += new EventHandler(buyThisBidToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = goButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(mDataGridView);
            this.Controls.Add(rightPanel);
            this.Controls.Add(mStatusStrip);
            this.Controls.Add(mMenuStrip);
            this.Font = null;
            this.ForeColor = Color.DodgerBlue;
            this.MainMenuStrip = mMenuStrip;
            this.Name = "MainForm";
            this.Load += new EventHandler(this.MainForm_Load);
            mMenuStrip.ResumeLayout(false);
            mMenuStrip.PerformLayout();
            mStatusStrip.ResumeLayout(false);
            mStatusStrip.PerformLayout();
            rightPanel.ResumeLayout(false);
            rightTableLayoutPanel.ResumeLayout(false);
            rGroupBox.ResumeLayout(false);
            rGroupBox.PerformLayout();
            this.advertisingPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridView)).EndInit();
            this.dContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #region Events

        /// <summary>
        /// Puts the checkmark on the language item that matches the culture chosen in the
        /// constructor.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.setLangSwitcher();
        }


        private void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AdvertisingForm window = new AdvertisingForm())
            {
                window.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reuses the go button's handler, which ignores both arguments, so passing nulls is
        /// enough.
        /// </summary>
        private void refreshtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.goButton_Click(null, null);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutForm window = new AboutForm())
            {
                window.ShowDialog(this);
            }
        }


        private void sComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.setOldValues();
        }

        private void rComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.setOldValues();
        }

        /// <summary>
        /// Shows only what OfferCache already holds for the selected pair, without refreshing
        /// RateCache or calling LoadOffers. The grid is always cleared first. If both lists have
        /// the same index selected, the go button is disabled and the grid stays empty. If
        /// RateCache does not know the pair, the grid stays empty but the button is still enabled.
        /// </summary>
        private void setOldValues()
        {
            if (!this._isInit)
            {
                return;
            }

            this.mDataGridView.ColumnHeadersVisible = false;
            this.mDataGridView.Rows.Clear();

            // проверяем не идентичны ли выбранные значения обмена
            if (this.rComboBox.SelectedIndex == this.sComboBox.SelectedIndex)
            {
                this.goButton.Enabled = false;
                return;
            }

            // The lookup uses the displayed (localized) item texts, receive side first, which is
            // the same argument order DoWork uses.
            int? pairID = RateCache.FindRateIdByName(this.rComboBox.Text, this.sComboBox.Text);
            if (pairID != null)
            {
                List<TradeOffer> queries = OfferCache.GetOffers(pairID.Value);
                this.setValues(queries);
            }

            this.goButton.Enabled = true;
        }

        /// <summary>
        /// The combo texts are read here on the UI thread because the worker thread must not touch
        /// controls. rGroupBox contains goButton, so disabling it together with the refresh item
        /// keeps a second RunWorkerAsync from starting while the worker is busy. That second call
        /// would throw.
        /// </summary>
        private void goButton_Click(object sender, EventArgs e)
        {
            this.mDataGridView.ColumnHeadersVisible = false;
            this.mDataGridView.Rows.Clear();
            this.mBackgroundWorker.RunWorkerAsync(new object[] { this.rComboBox.Text, this.sComboBox.Text });

            this.mToolStripProgressBar.Visible = true;
            this.mTimer.Enabled = true;
            this.rGroupBox.Enabled = false;
            this.refreshtoolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread, where args[0] is the receive text and args[1] the send
        /// text. Any exception ends up in e.Error. If the pair is not found, e.Result stays null.
        /// </summary>
        private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            RateCache.Refresh();
            int? pairID = RateCache.FindRateIdByName((string)args[0], (string)args[1]);
            if (pairID == null)
            {
                return;
            }

            OfferCache.LoadOffers(pairID.Value);
            List<TradeOffer> queries = OfferCache.GetOffers(pairID.Value);

            // возвращаем результат
            e.Result = new object[] { queries };
        }

        /// <summary>
        /// The controls are restored before the error check so the form is usable again even after
        /// a failure. e.Error must be tested before reading e.Result, because Result throws when an
        /// error is set.
        /// </summary>
        private void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.mToolStripProgressBar.Visible = false;
            this.mTimer.Enabled = false;
            this.rGroupBox.Enabled = true;
            this.refreshtoolStripMenuItem.Enabled = true;

            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, ResourceText.TitleError(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            object[] results = (object[])e.Result;
            if (results == null)
            {
                this.setValues(null);
                return;
            }

            this.setValues((List<TradeOffer>)results[0]);
        }


        /// <summary>
        /// Does not clear the grid itself, so its callers clear it first. A null or empty list
        /// leaves the column headers hidden and sets only the button caption. Otherwise the headers
        /// are shown and each offer becomes a read-only row that carries the context menu.
        /// </summary>
        private void setValues(List<TradeOffer> queries)
        {
            if (queries == null || queries.Count == 0)
            {
                this.goButton.Text = ResourceText.Refresh();
                return;
            }

            this.goButton.Text = ResourceText.RefreshTitle();
            this.mDataGridView.ColumnHeadersVisible = true;

            foreach (TradeOffer query in queries)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.mDataGridView, query.GetId(),
                    query.GetAmountIn(),
                    query.GetAmountOut(),
                    query.GetInOutRate(),
                    query.GetOutInRate(),
                    query.GetBankRatePercent(),
                    query.GetAllAmountIn(),
                    query.GetQueryDate()
                    );

                row.ContextMenuStrip = this.dContextMenuStrip;
                this.mDataGridView.Rows.Add(row);
            }
        }

        /// <summary>
        /// Fakes continuous progress. With Minimum 0, Maximum 100 and Step 10, the bar goes 0, 10,
        /// and so on up to 100, then jumps back to 0 on the next tick.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            if (this.mToolStripProgressBar.Value < this.mToolStripProgressBar.Maximum)
            {
                this.mToolStripProgressBar.Value += this.mToolStripProgressBar.Step;
            }
            else
            {
                this.mToolStripProgressBar.Value = this.mToolStripProgressBar.Minimum;
            }
        }


        /// <summary>
        /// Only records the choice. setCulture applies it to the thread, the form and the menu
        /// checkmarks.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._curCulture = this.enCulture;
            this.setCulture();
        }

        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._curCulture = this.ruCulture;
            this.setCulture();
        }


        private void securityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AdvertisingForm window = new AdvertisingForm())
            {
                window.ShowDialog(this);
            }
        }

        /// <summary>
        /// The main form closes only when the registration dialog returns OK. The finally block
        /// disposes the dialog even if ShowDialog throws.
        /// </summary>
        private void registerMenuItem_Click(object sender, EventArgs e)
        {
            RegForm window = null;

            try
            {
                window = new RegForm();

                if (DialogResult.OK == window.ShowDialog(this))
                {
                    Close();
                }
            }
            finally
            {
                if (window != null) { window.Dispose(); }
            }
        }

        /// <summary>
        /// Process.Start with a URL opens it in the system's default handler.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Strings.HELP_URL);
        }

        /// <summary>
        /// The user must confirm before the support address is opened.
        /// </summary>
        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(this, ResourceText.QuestionOpenSite(), ResourceText.TitleOpenSite(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                Process.Start(Strings.TECH_SUPPORT_URL);
            }
        }

        private void c2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AdvertisingForm window = new AdvertisingForm())
            {
                window.ShowDialog(this);
            }
        }

        private void buyThisBidToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AdvertisingForm window = new AdvertisingForm())
            {
                window.ShowDialog(this);
            }
        }

        /// <summary>
        /// Selects the row under the pointer for any mouse button, so a right-click opens the
        /// context menu on the clicked row. Because MultiSelect is false, this replaces the
        /// previous selection. Clicks on empty grid space leave the selection as it was.
        /// </summary>
        private void mDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView == null)
            {
                return;
            }

            DataGridView.HitTestInfo hi = dataGridView.HitTest(e.X, e.Y);
            if (hi.Type == DataGridViewHitTestType.Cell)
            {
                dataGridView.Rows[hi.RowIndex].Selected = true;
            }
        }

        private void mDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative RowIndex means the double-click hit the column header, so nothing opens.
            if (e.RowIndex < 0)
            {
                return;
            }

            this.buyThisBidToolStripMenuItem_Click(null, null);
        }
        #endregion


        /// <summary>
        /// The thread cultures change before LocalizeForm runs on this form, and the language
        /// checkmarks are updated last.
        /// </summary>
        private void setCulture()
        {
            Thread.CurrentThread.CurrentCulture = this._curCulture;
            Thread.CurrentThread.CurrentUICulture = this._curCulture;

            CultureHelper.LocalizeForm(this);
            CultureHelper.SetCulture(this._curCulture);

            this.setLangSwitcher();
        }

        /// <summary>
        /// Only the SLANG_RU culture name checks the Russian item. Every other culture name,
        /// including one that matches neither constant, checks English.
        /// </summary>
        private void setLangSwitcher()
        {
            String cultureName = this._curCulture.ToString();

            switch (cultureName)
            {
                case Strings.SLANG_RU:
                    this.englishToolStripMenuItem.Checked = false;
                    this.russianToolStripMenuItem.Checked = true;
                    break;
                default:
                    this.russianToolStripMenuItem.Checked = false;
                    this.englishToolStripMenuItem.Checked = true;
                    break;
            }
        }
    }
}
