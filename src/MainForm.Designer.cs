namespace TextGenerator
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rtbPattern = new System.Windows.Forms.RichTextBox();
            this.rtbResults = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslVariables = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPermutations = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslGeneratedIn = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslStatistics = new System.Windows.Forms.ToolStripStatusLabel();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savepatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelOngoingGenerationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.clearresultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyResultsToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instructionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Location = new System.Drawing.Point(30, 41);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.rtbPattern);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.rtbResults);
            this.splitContainer1.Size = new System.Drawing.Size(707, 296);
            this.splitContainer1.SplitterDistance = 117;
            this.splitContainer1.TabIndex = 1;
            // 
            // rtbPattern
            // 
            this.rtbPattern.DetectUrls = false;
            this.rtbPattern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbPattern.HideSelection = false;
            this.rtbPattern.Location = new System.Drawing.Point(0, 0);
            this.rtbPattern.Name = "rtbPattern";
            this.rtbPattern.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.rtbPattern.ShowSelectionMargin = true;
            this.rtbPattern.Size = new System.Drawing.Size(707, 117);
            this.rtbPattern.TabIndex = 0;
            this.rtbPattern.Text = "";
            this.rtbPattern.WordWrap = false;
            this.rtbPattern.TextChanged += new System.EventHandler(this.rtbPattern_TextChanged);
            this.rtbPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbPattern_KeyDown);
            // 
            // rtbResults
            // 
            this.rtbResults.BackColor = System.Drawing.SystemColors.Window;
            this.rtbResults.DetectUrls = false;
            this.rtbResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbResults.Location = new System.Drawing.Point(0, 0);
            this.rtbResults.Name = "rtbResults";
            this.rtbResults.ReadOnly = true;
            this.rtbResults.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.rtbResults.ShowSelectionMargin = true;
            this.rtbResults.Size = new System.Drawing.Size(707, 175);
            this.rtbResults.TabIndex = 3;
            this.rtbResults.Text = "";
            this.rtbResults.WordWrap = false;
            this.rtbResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbResults_KeyDown);
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslVariables,
            this.tsslPermutations,
            this.tsslGeneratedIn,
            this.toolStripProgressBar1,
            this.tsslStatistics});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 365);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(846, 24);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslVariables
            // 
            this.tsslVariables.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslVariables.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslVariables.Name = "tsslVariables";
            this.tsslVariables.Size = new System.Drawing.Size(58, 19);
            this.tsslVariables.Text = "Variables";
            // 
            // tsslPermutations
            // 
            this.tsslPermutations.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslPermutations.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslPermutations.Name = "tsslPermutations";
            this.tsslPermutations.Size = new System.Drawing.Size(82, 19);
            this.tsslPermutations.Text = "Permutations";
            // 
            // tsslGeneratedIn
            // 
            this.tsslGeneratedIn.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslGeneratedIn.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslGeneratedIn.Name = "tsslGeneratedIn";
            this.tsslGeneratedIn.Size = new System.Drawing.Size(78, 19);
            this.tsslGeneratedIn.Text = "Generated in";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 18);
            // 
            // tsslStatistics
            // 
            this.tsslStatistics.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslStatistics.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslStatistics.Name = "tsslStatistics";
            this.tsslStatistics.Size = new System.Drawing.Size(57, 19);
            this.tsslStatistics.Text = "Statistics";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPatternToolStripMenuItem,
            this.savepatternToolStripMenuItem,
            this.saveResultsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openPatternToolStripMenuItem
            // 
            this.openPatternToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.folder_16;
            this.openPatternToolStripMenuItem.Name = "openPatternToolStripMenuItem";
            this.openPatternToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openPatternToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.openPatternToolStripMenuItem.Text = "&Open pattern...";
            this.openPatternToolStripMenuItem.Click += new System.EventHandler(this.openPatternToolStripMenuItem_Click);
            // 
            // savepatternToolStripMenuItem
            // 
            this.savepatternToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.page_save_16;
            this.savepatternToolStripMenuItem.Name = "savepatternToolStripMenuItem";
            this.savepatternToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S;
            this.savepatternToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.savepatternToolStripMenuItem.Text = "Save &pattern...";
            this.savepatternToolStripMenuItem.Click += new System.EventHandler(this.savePatternToolStripMenuItem_Click);
            // 
            // saveResultsToolStripMenuItem
            // 
            this.saveResultsToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.table_save_16;
            this.saveResultsToolStripMenuItem.Name = "saveResultsToolStripMenuItem";
            this.saveResultsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveResultsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.saveResultsToolStripMenuItem.Text = "&Save results...";
            this.saveResultsToolStripMenuItem.Click += new System.EventHandler(this.saveResultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q;
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // generatorToolStripMenuItem
            // 
            this.generatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateToolStripMenuItem,
            this.cancelOngoingGenerationToolStripMenuItem,
            this.toolStripSeparator3,
            this.clearresultsToolStripMenuItem,
            this.copyResultsToClipboardToolStripMenuItem});
            this.generatorToolStripMenuItem.Name = "generatorToolStripMenuItem";
            this.generatorToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.generatorToolStripMenuItem.Text = "&Generator";
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.table_go_16;
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.generateToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.generateToolStripMenuItem.Text = "&Generate";
            this.generateToolStripMenuItem.Click += new System.EventHandler(this.generateToolStripMenuItem_Click);
            // 
            // cancelOngoingGenerationToolStripMenuItem
            // 
            this.cancelOngoingGenerationToolStripMenuItem.Enabled = false;
            this.cancelOngoingGenerationToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.table_delete_16;
            this.cancelOngoingGenerationToolStripMenuItem.Name = "cancelOngoingGenerationToolStripMenuItem";
            this.cancelOngoingGenerationToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.cancelOngoingGenerationToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.cancelOngoingGenerationToolStripMenuItem.Text = "&Cancel ongoing generation";
            this.cancelOngoingGenerationToolStripMenuItem.Click += new System.EventHandler(this.cancelOngoingGenerationToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(234, 6);
            // 
            // clearresultsToolStripMenuItem
            // 
            this.clearresultsToolStripMenuItem.Enabled = false;
            this.clearresultsToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.table_16;
            this.clearresultsToolStripMenuItem.Name = "clearresultsToolStripMenuItem";
            this.clearresultsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.clearresultsToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.clearresultsToolStripMenuItem.Text = "Clear &results";
            this.clearresultsToolStripMenuItem.Click += new System.EventHandler(this.clearResultsToolStripMenuItem_Click);
            // 
            // copyResultsToClipboardToolStripMenuItem
            // 
            this.copyResultsToClipboardToolStripMenuItem.Enabled = false;
            this.copyResultsToClipboardToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.paste_plain_16;
            this.copyResultsToClipboardToolStripMenuItem.Name = "copyResultsToClipboardToolStripMenuItem";
            this.copyResultsToClipboardToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.copyResultsToClipboardToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.copyResultsToClipboardToolStripMenuItem.Text = "Copy results to clipboard";
            this.copyResultsToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyResultsToClipboardToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.instructionsToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // instructionsToolStripMenuItem
            // 
            this.instructionsToolStripMenuItem.Image = global::TextGenerator.Properties.Resources.information_16;
            this.instructionsToolStripMenuItem.Name = "instructionsToolStripMenuItem";
            this.instructionsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I;
            this.instructionsToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.instructionsToolStripMenuItem.Text = "&Instructions...";
            this.instructionsToolStripMenuItem.Click += new System.EventHandler(this.instructionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.generatorToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(846, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Title = "Open pattern";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 389);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "Text Generator Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox rtbPattern;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslVariables;
        private System.Windows.Forms.ToolStripStatusLabel tsslPermutations;
        private System.Windows.Forms.RichTextBox rtbResults;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instructionsToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savepatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveResultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem clearresultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel tsslGeneratedIn;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripMenuItem cancelOngoingGenerationToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatistics;
        private System.Windows.Forms.ToolStripMenuItem copyResultsToClipboardToolStripMenuItem;
    }
}
