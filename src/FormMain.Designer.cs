namespace ElviTec
{
    partial class FormMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportAllRaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFile = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspbProcessProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsssStatusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslReload = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFilter = new System.Windows.Forms.TableLayoutPanel();
            this.lDate = new System.Windows.Forms.Label();
            this.cbDate = new System.Windows.Forms.ComboBox();
            this.lTrack = new System.Windows.Forms.Label();
            this.cbTracks = new System.Windows.Forms.ComboBox();
            this.lRace = new System.Windows.Forms.Label();
            this.cbRaces = new System.Windows.Forms.ComboBox();
            this.chbAllRaces = new System.Windows.Forms.CheckBox();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.ColumnTabNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFormLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHorse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJokey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast4Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast3Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast2Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastRating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAverageRating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTrack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGraph = new System.Windows.Forms.DataGridViewImageColumn();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(949, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportCSV,
            this.tsmiExportAllRaces,
            this.tssFile,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(37, 20);
            this.tsmiFile.Text = "File";
            // 
            // tsmiExportCSV
            // 
            this.tsmiExportCSV.Enabled = false;
            this.tsmiExportCSV.Name = "tsmiExportCSV";
            this.tsmiExportCSV.Size = new System.Drawing.Size(204, 22);
            this.tsmiExportCSV.Text = "Export Race to CSV...";
            this.tsmiExportCSV.Click += new System.EventHandler(this.tsmiExportCSV_Click);
            // 
            // tsmiExportAllRaces
            // 
            this.tsmiExportAllRaces.Enabled = false;
            this.tsmiExportAllRaces.Name = "tsmiExportAllRaces";
            this.tsmiExportAllRaces.Size = new System.Drawing.Size(204, 22);
            this.tsmiExportAllRaces.Text = "Export All Races to CSV...";
            this.tsmiExportAllRaces.Click += new System.EventHandler(this.tsmiExportAllRaces_Click);
            // 
            // tssFile
            // 
            this.tssFile.Name = "tssFile";
            this.tssFile.Size = new System.Drawing.Size(201, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(204, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(44, 20);
            this.tsmiHelp.Text = "Help";
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(107, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbProcessProgress,
            this.tsssStatusMessage,
            this.tsslReload});
            this.statusStrip1.Location = new System.Drawing.Point(0, 467);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(949, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tspbProcessProgress
            // 
            this.tspbProcessProgress.Name = "tspbProcessProgress";
            this.tspbProcessProgress.Size = new System.Drawing.Size(500, 18);
            this.tspbProcessProgress.Visible = false;
            // 
            // tsssStatusMessage
            // 
            this.tsssStatusMessage.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tsssStatusMessage.Name = "tsssStatusMessage";
            this.tsssStatusMessage.Size = new System.Drawing.Size(88, 17);
            this.tsssStatusMessage.Text = "Status Message";
            // 
            // tsslReload
            // 
            this.tsslReload.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslReload.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsslReload.Name = "tsslReload";
            this.tsslReload.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.tsslReload.Size = new System.Drawing.Size(62, 19);
            this.tsslReload.Text = "Reload";
            this.tsslReload.Visible = false;
            this.tsslReload.Click += new System.EventHandler(this.tsslReload_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpFilter, 0, 0);
            this.tlpMain.Controls.Add(this.dgvResults, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 24);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(949, 443);
            this.tlpMain.TabIndex = 2;
            // 
            // tlpFilter
            // 
            this.tlpFilter.ColumnCount = 7;
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFilter.Controls.Add(this.lDate, 0, 0);
            this.tlpFilter.Controls.Add(this.cbDate, 1, 0);
            this.tlpFilter.Controls.Add(this.lTrack, 2, 0);
            this.tlpFilter.Controls.Add(this.cbTracks, 3, 0);
            this.tlpFilter.Controls.Add(this.lRace, 4, 0);
            this.tlpFilter.Controls.Add(this.cbRaces, 5, 0);
            this.tlpFilter.Controls.Add(this.chbAllRaces, 6, 0);
            this.tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilter.Enabled = false;
            this.tlpFilter.Location = new System.Drawing.Point(3, 3);
            this.tlpFilter.Name = "tlpFilter";
            this.tlpFilter.RowCount = 1;
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFilter.Size = new System.Drawing.Size(943, 39);
            this.tlpFilter.TabIndex = 0;
            // 
            // lDate
            // 
            this.lDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lDate.AutoSize = true;
            this.lDate.Location = new System.Drawing.Point(3, 13);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(30, 13);
            this.lDate.TabIndex = 0;
            this.lDate.Text = "Date";
            // 
            // cbDate
            // 
            this.cbDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDate.FormattingEnabled = true;
            this.cbDate.Items.AddRange(new object[] {
            "Today",
            "Tomorrow"});
            this.cbDate.Location = new System.Drawing.Point(39, 9);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new System.Drawing.Size(95, 21);
            this.cbDate.TabIndex = 1;
            this.cbDate.SelectedIndexChanged += new System.EventHandler(this.cbDate_SelectedIndexChanged);
            // 
            // lTrack
            // 
            this.lTrack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lTrack.AutoSize = true;
            this.lTrack.Location = new System.Drawing.Point(157, 13);
            this.lTrack.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lTrack.Name = "lTrack";
            this.lTrack.Size = new System.Drawing.Size(35, 13);
            this.lTrack.TabIndex = 2;
            this.lTrack.Text = "Track";
            // 
            // cbTracks
            // 
            this.cbTracks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTracks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTracks.FormattingEnabled = true;
            this.cbTracks.Location = new System.Drawing.Point(198, 9);
            this.cbTracks.Name = "cbTracks";
            this.cbTracks.Size = new System.Drawing.Size(240, 21);
            this.cbTracks.TabIndex = 3;
            this.cbTracks.SelectedIndexChanged += new System.EventHandler(this.cbTracks_SelectedIndexChanged);
            // 
            // lRace
            // 
            this.lRace.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lRace.AutoSize = true;
            this.lRace.Location = new System.Drawing.Point(461, 13);
            this.lRace.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lRace.Name = "lRace";
            this.lRace.Size = new System.Drawing.Size(33, 13);
            this.lRace.TabIndex = 4;
            this.lRace.Text = "Race";
            // 
            // cbRaces
            // 
            this.cbRaces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRaces.FormattingEnabled = true;
            this.cbRaces.Location = new System.Drawing.Point(500, 9);
            this.cbRaces.Name = "cbRaces";
            this.cbRaces.Size = new System.Drawing.Size(363, 21);
            this.cbRaces.TabIndex = 5;
            this.cbRaces.SelectedIndexChanged += new System.EventHandler(this.cbRaces_SelectedIndexChanged);
            // 
            // chbAllRaces
            // 
            this.chbAllRaces.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chbAllRaces.AutoSize = true;
            this.chbAllRaces.Location = new System.Drawing.Point(869, 11);
            this.chbAllRaces.Name = "chbAllRaces";
            this.chbAllRaces.Size = new System.Drawing.Size(71, 17);
            this.chbAllRaces.TabIndex = 6;
            this.chbAllRaces.Text = "All Races";
            this.chbAllRaces.UseVisualStyleBackColor = true;
            this.chbAllRaces.Visible = false;
            this.chbAllRaces.CheckedChanged += new System.EventHandler(this.cbRaces_SelectedIndexChanged);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToResizeRows = false;
            this.dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTabNo,
            this.ColumnFormLine,
            this.ColumnHorse,
            this.ColumnType,
            this.ColumnJokey,
            this.ColumnLast4Rating,
            this.ColumnLast3Rating,
            this.ColumnLast2Rating,
            this.ColumnLastRating,
            this.ColumnAverageRating,
            this.ColumnDistance,
            this.ColumnTrack,
            this.ColumnGraph});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResults.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.Location = new System.Drawing.Point(3, 48);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(943, 392);
            this.dgvResults.TabIndex = 1;
            // 
            // ColumnTabNo
            // 
            this.ColumnTabNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnTabNo.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnTabNo.FillWeight = 10F;
            this.ColumnTabNo.HeaderText = "Tab No";
            this.ColumnTabNo.MinimumWidth = 10;
            this.ColumnTabNo.Name = "ColumnTabNo";
            this.ColumnTabNo.ReadOnly = true;
            this.ColumnTabNo.Width = 50;
            // 
            // ColumnFormLine
            // 
            this.ColumnFormLine.FillWeight = 10F;
            this.ColumnFormLine.HeaderText = "Form Line";
            this.ColumnFormLine.Name = "ColumnFormLine";
            this.ColumnFormLine.ReadOnly = true;
            // 
            // ColumnHorse
            // 
            this.ColumnHorse.FillWeight = 10F;
            this.ColumnHorse.HeaderText = "Horse Name";
            this.ColumnHorse.Name = "ColumnHorse";
            this.ColumnHorse.ReadOnly = true;
            // 
            // ColumnType
            // 
            this.ColumnType.FillWeight = 10F;
            this.ColumnType.HeaderText = "Type";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            // 
            // ColumnJokey
            // 
            this.ColumnJokey.FillWeight = 10F;
            this.ColumnJokey.HeaderText = "Jockey";
            this.ColumnJokey.Name = "ColumnJokey";
            this.ColumnJokey.ReadOnly = true;
            // 
            // ColumnLast4Rating
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N1";
            dataGridViewCellStyle4.NullValue = null;
            this.ColumnLast4Rating.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnLast4Rating.FillWeight = 10F;
            this.ColumnLast4Rating.HeaderText = "4th Last Start Rating";
            this.ColumnLast4Rating.Name = "ColumnLast4Rating";
            this.ColumnLast4Rating.ReadOnly = true;
            // 
            // ColumnLast3Rating
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N1";
            this.ColumnLast3Rating.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnLast3Rating.FillWeight = 10F;
            this.ColumnLast3Rating.HeaderText = "3rd Last Start Rating";
            this.ColumnLast3Rating.Name = "ColumnLast3Rating";
            this.ColumnLast3Rating.ReadOnly = true;
            // 
            // ColumnLast2Rating
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N1";
            this.ColumnLast2Rating.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnLast2Rating.FillWeight = 10F;
            this.ColumnLast2Rating.HeaderText = "2nd Last Start Rating";
            this.ColumnLast2Rating.Name = "ColumnLast2Rating";
            this.ColumnLast2Rating.ReadOnly = true;
            // 
            // ColumnLastRating
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N1";
            this.ColumnLastRating.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnLastRating.FillWeight = 10F;
            this.ColumnLastRating.HeaderText = "Last Start Rating";
            this.ColumnLastRating.Name = "ColumnLastRating";
            this.ColumnLastRating.ReadOnly = true;
            // 
            // ColumnAverageRating
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N1";
            this.ColumnAverageRating.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnAverageRating.FillWeight = 10F;
            this.ColumnAverageRating.HeaderText = "Average Rating";
            this.ColumnAverageRating.Name = "ColumnAverageRating";
            this.ColumnAverageRating.ReadOnly = true;
            // 
            // ColumnDistance
            // 
            this.ColumnDistance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnDistance.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnDistance.HeaderText = "Distance";
            this.ColumnDistance.Name = "ColumnDistance";
            this.ColumnDistance.ReadOnly = true;
            this.ColumnDistance.Width = 50;
            // 
            // ColumnTrack
            // 
            this.ColumnTrack.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnTrack.HeaderText = "Track";
            this.ColumnTrack.Name = "ColumnTrack";
            this.ColumnTrack.ReadOnly = true;
            this.ColumnTrack.Width = 50;
            // 
            // ColumnGraph
            // 
            this.ColumnGraph.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnGraph.FillWeight = 10F;
            this.ColumnGraph.HeaderText = "Trend";
            this.ColumnGraph.Name = "ColumnGraph";
            this.ColumnGraph.ReadOnly = true;
            this.ColumnGraph.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnGraph.Width = 80;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 489);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(700, 350);
            this.Name = "FormMain";
            this.Text = "ElviTec v.1.0";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpFilter.ResumeLayout(false);
            this.tlpFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportCSV;
        private System.Windows.Forms.ToolStripSeparator tssFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsssStatusMessage;
        private System.Windows.Forms.ToolStripProgressBar tspbProcessProgress;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.TableLayoutPanel tlpFilter;
        private System.Windows.Forms.Label lDate;
        private System.Windows.Forms.ComboBox cbDate;
        private System.Windows.Forms.Label lTrack;
        private System.Windows.Forms.ComboBox cbTracks;
        private System.Windows.Forms.Label lRace;
        private System.Windows.Forms.ComboBox cbRaces;
        private System.Windows.Forms.CheckBox chbAllRaces;
        private System.Windows.Forms.ToolStripStatusLabel tsslReload;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportAllRaces;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTabNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFormLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHorse;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnJokey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast4Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast3Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast2Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastRating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAverageRating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTrack;
        private System.Windows.Forms.DataGridViewImageColumn ColumnGraph;
    }
}
