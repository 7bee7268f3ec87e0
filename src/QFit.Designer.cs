namespace QFit
{
    partial class QFit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QFit));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.lblFileName = new System.Windows.Forms.Label();
            this.List1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboPT = new System.Windows.Forms.ComboBox();
            this.cboPP = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboTT = new System.Windows.Forms.ComboBox();
            this.cboTP = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.optStdFit = new System.Windows.Forms.RadioButton();
            this.optDigFit = new System.Windows.Forms.RadioButton();
            this.optRefFit = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.optTempF = new System.Windows.Forms.RadioButton();
            this.optTempC = new System.Windows.Forms.RadioButton();
            this.btnFitData = new System.Windows.Forms.Button();
            this.btnSaveData = new System.Windows.Forms.Button();
            this.btnLoadFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuClear});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLoadFile,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuLoadFile
            // 
            this.mnuLoadFile.Name = "mnuLoadFile";
            this.mnuLoadFile.Size = new System.Drawing.Size(152, 22);
            this.mnuLoadFile.Text = "Load File";
            this.mnuLoadFile.Click += new System.EventHandler(this.mnuLoadFile_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(152, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuClear
            // 
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Size = new System.Drawing.Size(87, 20);
            this.mnuClear.Text = "Clear Display";
            this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(6, 16);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFileName.Size = new System.Drawing.Size(61, 13);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "lblFileName";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // List1
            // 
            this.List1.FormattingEnabled = true;
            this.List1.Location = new System.Drawing.Point(12, 71);
            this.List1.Name = "List1";
            this.List1.Size = new System.Drawing.Size(310, 251);
            this.List1.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFileName);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 38);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data File";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboPT);
            this.groupBox2.Controls.Add(this.cboPP);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(331, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(134, 86);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pressure Fit";
            // 
            // cboPT
            // 
            this.cboPT.FormattingEnabled = true;
            this.cboPT.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cboPT.Location = new System.Drawing.Point(88, 53);
            this.cboPT.Name = "cboPT";
            this.cboPT.Size = new System.Drawing.Size(31, 21);
            this.cboPT.TabIndex = 3;
            // 
            // cboPP
            // 
            this.cboPP.FormattingEnabled = true;
            this.cboPP.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cboPP.Location = new System.Drawing.Point(88, 22);
            this.cboPP.Name = "cboPP";
            this.cboPP.Size = new System.Drawing.Size(31, 21);
            this.cboPP.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Temperature";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pressure";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboTT);
            this.groupBox3.Controls.Add(this.cboTP);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(331, 131);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(134, 86);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Temperature Fit";
            // 
            // cboTT
            // 
            this.cboTT.FormattingEnabled = true;
            this.cboTT.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cboTT.Location = new System.Drawing.Point(90, 24);
            this.cboTT.Name = "cboTT";
            this.cboTT.Size = new System.Drawing.Size(31, 21);
            this.cboTT.TabIndex = 3;
            // 
            // cboTP
            // 
            this.cboTP.FormattingEnabled = true;
            this.cboTP.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cboTP.Location = new System.Drawing.Point(90, 53);
            this.cboTP.Name = "cboTP";
            this.cboTP.Size = new System.Drawing.Size(31, 21);
            this.cboTP.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "Temperature";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "Pressure";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.optStdFit);
            this.groupBox4.Controls.Add(this.optDigFit);
            this.groupBox4.Controls.Add(this.optRefFit);
            this.groupBox4.Location = new System.Drawing.Point(478, 31);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(150, 94);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Fit Type";
            // 
            // optStdFit
            // 
            this.optStdFit.AutoSize = true;
            this.optStdFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optStdFit.Location = new System.Drawing.Point(10, 67);
            this.optStdFit.Name = "optStdFit";
            this.optStdFit.Size = new System.Drawing.Size(134, 19);
            this.optStdFit.TabIndex = 2;
            this.optStdFit.TabStop = true;
            this.optStdFit.Text = "Standard fit (no Ref)";
            this.optStdFit.UseVisualStyleBackColor = true;
            // 
            // optDigFit
            // 
            this.optDigFit.AutoSize = true;
            this.optDigFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optDigFit.Location = new System.Drawing.Point(10, 44);
            this.optDigFit.Name = "optDigFit";
            this.optDigFit.Size = new System.Drawing.Size(72, 19);
            this.optDigFit.TabIndex = 1;
            this.optDigFit.TabStop = true;
            this.optDigFit.Text = "Digital fit";
            this.optDigFit.UseVisualStyleBackColor = true;
            // 
            // optRefFit
            // 
            this.optRefFit.AutoSize = true;
            this.optRefFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optRefFit.Location = new System.Drawing.Point(10, 21);
            this.optRefFit.Name = "optRefFit";
            this.optRefFit.Size = new System.Drawing.Size(94, 19);
            this.optRefFit.TabIndex = 0;
            this.optRefFit.TabStop = true;
            this.optRefFit.Text = "Reference fit";
            this.optRefFit.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.optTempF);
            this.groupBox5.Controls.Add(this.optTempC);
            this.groupBox5.Location = new System.Drawing.Point(478, 141);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(150, 76);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Temperature Units";
            // 
            // optTempF
            // 
            this.optTempF.AutoSize = true;
            this.optTempF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optTempF.Location = new System.Drawing.Point(11, 44);
            this.optTempF.Name = "optTempF";
            this.optTempF.Size = new System.Drawing.Size(99, 19);
            this.optTempF.TabIndex = 1;
            this.optTempF.TabStop = true;
            this.optTempF.Text = "Fahrenheit °F";
            this.optTempF.UseVisualStyleBackColor = true;
            // 
            // optTempC
            // 
            this.optTempC.AutoSize = true;
            this.optTempC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optTempC.Location = new System.Drawing.Point(11, 21);
            this.optTempC.Name = "optTempC";
            this.optTempC.Size = new System.Drawing.Size(81, 19);
            this.optTempC.TabIndex = 0;
            this.optTempC.TabStop = true;
            this.optTempC.Text = "Celsius °C";
            this.optTempC.UseVisualStyleBackColor = true;
            // 
            // btnFitData
            // 
            this.btnFitData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFitData.Location = new System.Drawing.Point(503, 240);
            this.btnFitData.Name = "btnFitData";
            this.btnFitData.Size = new System.Drawing.Size(108, 30);
            this.btnFitData.TabIndex = 8;
            this.btnFitData.Text = "Fit Data";
            this.btnFitData.UseVisualStyleBackColor = true;
            this.btnFitData.Click += new System.EventHandler(this.btnFitData_Click);
            // 
            // btnSaveData
            // 
            this.btnSaveData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveData.Location = new System.Drawing.Point(503, 284);
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Size = new System.Drawing.Size(108, 31);
            this.btnSaveData.TabIndex = 9;
            this.btnSaveData.Text = "Save Data";
            this.btnSaveData.UseVisualStyleBackColor = true;
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadFile.Location = new System.Drawing.Point(357, 259);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new System.Drawing.Size(108, 30);
            this.btnLoadFile.TabIndex = 0;
            this.btnLoadFile.Text = "Load File";
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // QFit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 338);
            this.Controls.Add(this.btnLoadFile);
            this.Controls.Add(this.btnSaveData);
            this.Controls.Add(this.btnFitData);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.List1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QFit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QFit - Lorvarix Inc.";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuLoadFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuClear;
        public System.Windows.Forms.Label lblFileName;
        public System.Windows.Forms.ListBox List1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ComboBox cboPP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cboPT;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.ComboBox cboTT;
        public System.Windows.Forms.ComboBox cboTP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.RadioButton optStdFit;
        public System.Windows.Forms.RadioButton optDigFit;
        public System.Windows.Forms.RadioButton optRefFit;
        private System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.RadioButton optTempF;
        public System.Windows.Forms.RadioButton optTempC;
        private System.Windows.Forms.Button btnFitData;
        private System.Windows.Forms.Button btnSaveData;
        private System.Windows.Forms.Button btnLoadFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
