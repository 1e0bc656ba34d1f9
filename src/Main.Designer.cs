namespace TalviNor
{
    partial class Main
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.users = new System.Windows.Forms.ComboBox();
            this.btn_fit = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.pointInTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distanceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.speedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.powerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rPMDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Energy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.recordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.l_stravastatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_getStravaToken = new System.Windows.Forms.Button();
            this.gb_strava = new System.Windows.Forms.GroupBox();
            this.tb_activityDesc = new System.Windows.Forms.ComboBox();
            this.tb_activityName = new System.Windows.Forms.ComboBox();
            this.btn_vars = new System.Windows.Forms.Button();
            this.activityPrivate = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_expfit = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pg_stats = new System.Windows.Forms.PropertyGrid();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.l_dataBasePath = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadInfosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trainingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distanceDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.durationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTimeStringDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Uploaded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gb_strava.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainingBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // users
            // 
            this.users.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.users.FormattingEnabled = true;
            this.users.Location = new System.Drawing.Point(91, 66);
            this.users.Name = "users";
            this.users.Size = new System.Drawing.Size(113, 21);
            this.users.TabIndex = 0;
            this.users.SelectedIndexChanged += new System.EventHandler(this.users_SelectedIndexChanged);
            this.users.SelectedValueChanged += new System.EventHandler(this.users_SelectedValueChanged);
            // 
            // btn_fit
            // 
            this.btn_fit.Image = global::TalviNor.Properties.Resources.upload;
            this.btn_fit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_fit.Location = new System.Drawing.Point(404, 96);
            this.btn_fit.Name = "btn_fit";
            this.btn_fit.Size = new System.Drawing.Size(110, 23);
            this.btn_fit.TabIndex = 3;
            this.btn_fit.Text = "Upload to strava";
            this.btn_fit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_fit.UseVisualStyleBackColor = true;
            this.btn_fit.Click += new System.EventHandler(this.btn_fit_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pointInTimeDataGridViewTextBoxColumn,
            this.distanceDataGridViewTextBoxColumn,
            this.speedDataGridViewTextBoxColumn,
            this.powerDataGridViewTextBoxColumn,
            this.rPMDataGridViewTextBoxColumn,
            this.MDistance,
            this.Energy});
            this.dataGridView1.DataSource = this.recordBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(632, 354);
            this.dataGridView1.TabIndex = 4;
            // 
            // pointInTimeDataGridViewTextBoxColumn
            // 
            this.pointInTimeDataGridViewTextBoxColumn.DataPropertyName = "PointInTime";
            this.pointInTimeDataGridViewTextBoxColumn.HeaderText = "PointInTime";
            this.pointInTimeDataGridViewTextBoxColumn.Name = "pointInTimeDataGridViewTextBoxColumn";
            this.pointInTimeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // distanceDataGridViewTextBoxColumn
            // 
            this.distanceDataGridViewTextBoxColumn.DataPropertyName = "Distance";
            this.distanceDataGridViewTextBoxColumn.HeaderText = "Distance";
            this.distanceDataGridViewTextBoxColumn.Name = "distanceDataGridViewTextBoxColumn";
            this.distanceDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // speedDataGridViewTextBoxColumn
            // 
            this.speedDataGridViewTextBoxColumn.DataPropertyName = "Speed";
            this.speedDataGridViewTextBoxColumn.HeaderText = "Speed";
            this.speedDataGridViewTextBoxColumn.Name = "speedDataGridViewTextBoxColumn";
            this.speedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // powerDataGridViewTextBoxColumn
            // 
            this.powerDataGridViewTextBoxColumn.DataPropertyName = "Power";
            this.powerDataGridViewTextBoxColumn.HeaderText = "Power";
            this.powerDataGridViewTextBoxColumn.Name = "powerDataGridViewTextBoxColumn";
            this.powerDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // rPMDataGridViewTextBoxColumn
            // 
            this.rPMDataGridViewTextBoxColumn.DataPropertyName = "RPM";
            this.rPMDataGridViewTextBoxColumn.HeaderText = "RPM";
            this.rPMDataGridViewTextBoxColumn.Name = "rPMDataGridViewTextBoxColumn";
            this.rPMDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // MDistance
            // 
            this.MDistance.DataPropertyName = "MDistance";
            this.MDistance.HeaderText = "MDistance";
            this.MDistance.Name = "MDistance";
            this.MDistance.ReadOnly = true;
            // 
            // Energy
            // 
            this.Energy.DataPropertyName = "Energy";
            this.Energy.HeaderText = "Energy";
            this.Energy.Name = "Energy";
            this.Energy.ReadOnly = true;
            // 
            // recordBindingSource
            // 
            this.recordBindingSource.DataSource = typeof(TalviNor.Classes.Training.Record);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AutoGenerateColumns = false;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.distanceDataGridViewTextBoxColumn1,
            this.durationDataGridViewTextBoxColumn,
            this.startTimeStringDataGridViewTextBoxColumn,
            this.Uploaded});
            this.dataGridView2.DataSource = this.trainingBindingSource;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(3, 16);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(453, 340);
            this.dataGridView2.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Image = global::TalviNor.Properties.Resources.user;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(33, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "User :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Image = global::TalviNor.Properties.Resources.database;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(35, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 22);
            this.label2.TabIndex = 7;
            this.label2.Text = "Used database :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.dataGridView2);
            this.groupBox1.Location = new System.Drawing.Point(25, 94);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(459, 359);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trainings";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(504, 67);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(646, 386);
            this.tabControl1.TabIndex = 9;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.l_stravastatus);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.btn_getStravaToken);
            this.tabPage2.Controls.Add(this.gb_strava);
            this.tabPage2.Controls.Add(this.btn_expfit);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(638, 360);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Conversion";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // l_stravastatus
            // 
            this.l_stravastatus.AutoSize = true;
            this.l_stravastatus.ForeColor = System.Drawing.Color.DarkRed;
            this.l_stravastatus.Location = new System.Drawing.Point(273, 78);
            this.l_stravastatus.Name = "l_stravastatus";
            this.l_stravastatus.Size = new System.Drawing.Size(56, 13);
            this.l_stravastatus.TabIndex = 8;
            this.l_stravastatus.Text = "no access";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(188, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Access status :";
            // 
            // btn_getStravaToken
            // 
            this.btn_getStravaToken.Image = global::TalviNor.Properties.Resources.key;
            this.btn_getStravaToken.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_getStravaToken.Location = new System.Drawing.Point(51, 72);
            this.btn_getStravaToken.Name = "btn_getStravaToken";
            this.btn_getStravaToken.Size = new System.Drawing.Size(127, 23);
            this.btn_getStravaToken.TabIndex = 6;
            this.btn_getStravaToken.Text = "Get Strava Access";
            this.btn_getStravaToken.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_getStravaToken.UseVisualStyleBackColor = true;
            this.btn_getStravaToken.Click += new System.EventHandler(this.btn_getStravaToken_Click);
            // 
            // gb_strava
            // 
            this.gb_strava.Controls.Add(this.tb_activityDesc);
            this.gb_strava.Controls.Add(this.tb_activityName);
            this.gb_strava.Controls.Add(this.btn_vars);
            this.gb_strava.Controls.Add(this.activityPrivate);
            this.gb_strava.Controls.Add(this.label5);
            this.gb_strava.Controls.Add(this.label4);
            this.gb_strava.Controls.Add(this.btn_fit);
            this.gb_strava.Enabled = false;
            this.gb_strava.Location = new System.Drawing.Point(51, 101);
            this.gb_strava.Name = "gb_strava";
            this.gb_strava.Size = new System.Drawing.Size(534, 136);
            this.gb_strava.TabIndex = 5;
            this.gb_strava.TabStop = false;
            this.gb_strava.Text = "Strava upload";
            // 
            // tb_activityDesc
            // 
            this.tb_activityDesc.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::TalviNor.Properties.Settings.Default, "LastActivityDesc", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_activityDesc.FormattingEnabled = true;
            this.tb_activityDesc.Location = new System.Drawing.Point(121, 50);
            this.tb_activityDesc.Name = "tb_activityDesc";
            this.tb_activityDesc.Size = new System.Drawing.Size(393, 21);
            this.tb_activityDesc.TabIndex = 11;
            this.tb_activityDesc.Text = global::TalviNor.Properties.Settings.Default.LastActivityDesc;
            this.tb_activityDesc.DropDown += new System.EventHandler(this.tb_activityDesc_DropDown);
            // 
            // tb_activityName
            // 
            this.tb_activityName.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::TalviNor.Properties.Settings.Default, "LastActivityName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_activityName.FormattingEnabled = true;
            this.tb_activityName.Location = new System.Drawing.Point(121, 22);
            this.tb_activityName.Name = "tb_activityName";
            this.tb_activityName.Size = new System.Drawing.Size(393, 21);
            this.tb_activityName.TabIndex = 10;
            this.tb_activityName.Text = global::TalviNor.Properties.Settings.Default.LastActivityName;
            this.tb_activityName.DropDown += new System.EventHandler(this.tb_activityName_DropDown);
            // 
            // btn_vars
            // 
            this.btn_vars.Image = global::TalviNor.Properties.Resources.variables;
            this.btn_vars.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_vars.Location = new System.Drawing.Point(18, 96);
            this.btn_vars.Name = "btn_vars";
            this.btn_vars.Size = new System.Drawing.Size(78, 23);
            this.btn_vars.TabIndex = 9;
            this.btn_vars.Text = "Variables";
            this.btn_vars.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_vars.UseVisualStyleBackColor = true;
            this.btn_vars.Click += new System.EventHandler(this.btn_vars_Click);
            // 
            // activityPrivate
            // 
            this.activityPrivate.AutoSize = true;
            this.activityPrivate.Checked = global::TalviNor.Properties.Settings.Default.LastActivityPrivate;
            this.activityPrivate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::TalviNor.Properties.Settings.Default, "LastActivityPrivate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.activityPrivate.Location = new System.Drawing.Point(336, 100);
            this.activityPrivate.Name = "activityPrivate";
            this.activityPrivate.Size = new System.Drawing.Size(59, 17);
            this.activityPrivate.TabIndex = 8;
            this.activityPrivate.Text = "Private";
            this.activityPrivate.UseVisualStyleBackColor = true;
            this.activityPrivate.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Activity description :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Activity name :";
            // 
            // btn_expfit
            // 
            this.btn_expfit.Image = global::TalviNor.Properties.Resources.export;
            this.btn_expfit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_expfit.Location = new System.Drawing.Point(51, 24);
            this.btn_expfit.Name = "btn_expfit";
            this.btn_expfit.Size = new System.Drawing.Size(91, 23);
            this.btn_expfit.TabIndex = 4;
            this.btn_expfit.Text = "Export to fit";
            this.btn_expfit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_expfit.UseVisualStyleBackColor = true;
            this.btn_expfit.Click += new System.EventHandler(this.btn_expfit_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pg_stats);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(638, 360);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Stats";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pg_stats
            // 
            this.pg_stats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pg_stats.HelpVisible = false;
            this.pg_stats.Location = new System.Drawing.Point(0, 0);
            this.pg_stats.Name = "pg_stats";
            this.pg_stats.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pg_stats.Size = new System.Drawing.Size(638, 360);
            this.pg_stats.TabIndex = 0;
            this.pg_stats.ToolbarVisible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(638, 360);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Records";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // l_dataBasePath
            // 
            this.l_dataBasePath.AutoSize = true;
            this.l_dataBasePath.Location = new System.Drawing.Point(150, 40);
            this.l_dataBasePath.Name = "l_dataBasePath";
            this.l_dataBasePath.Size = new System.Drawing.Size(10, 13);
            this.l_dataBasePath.TabIndex = 10;
            this.l_dataBasePath.Text = "-";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1159, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mainToolStripMenuItem
            // 
            this.mainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeDatabaseToolStripMenuItem,
            this.reloadInfosToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.mainToolStripMenuItem.Name = "mainToolStripMenuItem";
            this.mainToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.mainToolStripMenuItem.Text = "Main";
            // 
            // changeDatabaseToolStripMenuItem
            // 
            this.changeDatabaseToolStripMenuItem.Name = "changeDatabaseToolStripMenuItem";
            this.changeDatabaseToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.changeDatabaseToolStripMenuItem.Text = "Change database...";
            this.changeDatabaseToolStripMenuItem.Click += new System.EventHandler(this.changeDatabaseToolStripMenuItem_Click);
            // 
            // reloadInfosToolStripMenuItem
            // 
            this.reloadInfosToolStripMenuItem.Name = "reloadInfosToolStripMenuItem";
            this.reloadInfosToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.reloadInfosToolStripMenuItem.Text = "Reload infos";
            this.reloadInfosToolStripMenuItem.Click += new System.EventHandler(this.reloadInfosToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // trainingBindingSource
            // 
            this.trainingBindingSource.DataSource = typeof(TalviNor.Classes.Training);
            this.trainingBindingSource.CurrentChanged += new System.EventHandler(this.trainingBindingSource_CurrentChanged);
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // distanceDataGridViewTextBoxColumn1
            // 
            this.distanceDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.distanceDataGridViewTextBoxColumn1.DataPropertyName = "Distance";
            this.distanceDataGridViewTextBoxColumn1.HeaderText = "Distance";
            this.distanceDataGridViewTextBoxColumn1.Name = "distanceDataGridViewTextBoxColumn1";
            this.distanceDataGridViewTextBoxColumn1.ReadOnly = true;
            this.distanceDataGridViewTextBoxColumn1.Width = 75;
            // 
            // durationDataGridViewTextBoxColumn
            // 
            this.durationDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.durationDataGridViewTextBoxColumn.DataPropertyName = "Duration";
            this.durationDataGridViewTextBoxColumn.HeaderText = "Duration";
            this.durationDataGridViewTextBoxColumn.Name = "durationDataGridViewTextBoxColumn";
            this.durationDataGridViewTextBoxColumn.ReadOnly = true;
            this.durationDataGridViewTextBoxColumn.Width = 75;
            // 
            // startTimeStringDataGridViewTextBoxColumn
            // 
            this.startTimeStringDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.startTimeStringDataGridViewTextBoxColumn.DataPropertyName = "StartTimeString";
            this.startTimeStringDataGridViewTextBoxColumn.HeaderText = "StartTimeString";
            this.startTimeStringDataGridViewTextBoxColumn.Name = "startTimeStringDataGridViewTextBoxColumn";
            this.startTimeStringDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Uploaded
            // 
            this.Uploaded.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Uploaded.DataPropertyName = "Uploaded";
            this.Uploaded.HeaderText = "Uploaded";
            this.Uploaded.Name = "Uploaded";
            this.Uploaded.ReadOnly = true;
            this.Uploaded.Width = 60;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1159, 465);
            this.Controls.Add(this.l_dataBasePath);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.users);
            this.Controls.Add(this.menuStrip1);
            this.Icon = global::TalviNor.Properties.Resources.app;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.Text = "TalviNor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.gb_strava.ResumeLayout(false);
            this.gb_strava.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trainingBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox users;
        private System.Windows.Forms.Button btn_fit;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource recordBindingSource;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.BindingSource trainingBindingSource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label l_dataBasePath;
        private System.Windows.Forms.Button btn_expfit;
        private System.Windows.Forms.DataGridViewTextBoxColumn pointInTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn distanceDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn speedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn powerDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rPMDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDistance;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.PropertyGrid pg_stats;
        private System.Windows.Forms.DataGridViewTextBoxColumn Energy;
        private System.Windows.Forms.Button btn_getStravaToken;
        private System.Windows.Forms.GroupBox gb_strava;
        private System.Windows.Forms.Label l_stravastatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox activityPrivate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_vars;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadInfosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ComboBox tb_activityDesc;
        private System.Windows.Forms.ComboBox tb_activityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn distanceDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn durationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeStringDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Uploaded;
    }
}
