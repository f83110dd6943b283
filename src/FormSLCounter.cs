/*
 * A Windows Forms window that counts lines in source files under a chosen directory and shows the
 * results in a grid. On load it reads a Shift-JIS key=value config file next to the executable and
 * restores the last directory, the editor path and the file-type and subdirectory checkboxes. If
 * the config asks for it, it then runs a count at once. A count collects the matching paths into
 * flist, gets four counts per file from SourceInfo.getSourceInfo into finfoList in the same order,
 * and then renders a totals row followed by one row per file. The grid rebuild, the double-click
 * handler and the CSV export all rely on flist and finfoList staying index-aligned, and on the
 * full path being kept in each file row's name-cell tooltip.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace SLCounter{
	/// <summary>
	/// Main window: owns the designer controls plus the config-derived settings and the last
	/// count's file list and results, which later grid rebuilds and CSV export reuse.
	/// </summary>
	public class FormSLCounter : System.Windows.Forms.Form{

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonEnd;
		private System.Windows.Forms.CheckBox checkBoxH;
		private System.Windows.Forms.CheckBox checkBoxJSP;
		private System.Windows.Forms.CheckBox checkBoxCS;
		private System.Windows.Forms.CheckBox checkBoxCCpl;
		private System.Windows.Forms.CheckBox checkBoxJava;
		private System.Windows.Forms.Label labelSourceKind;
		private System.Windows.Forms.Label labelSumUpResult;
		/// <summary>
		/// Cell indexes 0 to 6 follow the column order added in InitializeComponent (No., name,
		/// timestamp, total, code, comment, blank); setListToGridView, the double-click handler and
		/// CSV export index cells by these numbers.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Button buttonExec;
		private System.Windows.Forms.CheckBox checkBoxContainSubDir;
		private System.Windows.Forms.Button buttonSelDir;
		private System.Windows.Forms.Label labelSourceDir;
		/// <summary>
		/// Read-only, so the directory changes only through the folder dialog or the value restored
		/// from the config at load.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxSourceDir;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.Label labelResizableComment;
		private System.Windows.Forms.Panel panelCond;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label labelEditorSetting;
		/// <summary>
		/// Shows the count state: red while a count runs, black when it ends.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxProgress;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSourceName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTimestamp;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSum;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSourceLines;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCommentLines;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmpLines;
		private System.Windows.Forms.PictureBox pictureBoxResizable;
		private System.Windows.Forms.Button buttonCSV;

		#region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
			// components holds the tooltip created with this.components, so disposing it releases
			// the tooltip along with the form's own resources.
			if(disposing) {
				if (components != null) {
					components.Dispose();
         		}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control and wires the handlers for the buttons, the grid
		/// double-click, the settings label and the form Load event. The order in which columns are
		/// added fixes the cell indexes used elsewhere in this class. Only the folder button and
		/// the subdirectory checkbox are children of panelCond; the five type checkboxes belong to
		/// the form itself and are drawn over the panel.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSLCounter));
			this.buttonEnd = new System.Windows.Forms.Button();
			this.checkBoxH = new System.Windows.Forms.CheckBox();
			this.checkBoxJSP = new System.Windows.Forms.CheckBox();
			this.checkBoxCS = new System.Windows.Forms.CheckBox();
			this.checkBoxCCpl = new System.Windows.Forms.CheckBox();
			this.checkBoxJava = new System.Windows.Forms.CheckBox();
			this.labelSourceKind = new System.Windows.Forms.Label();
			this.labelSumUpResult = new System.Windows.Forms.Label();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSourceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnTimestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSourceLines = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCommentLines = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnEmpLines = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelTop = new System.Windows.Forms.Label();
			this.buttonExec = new System.Windows.Forms.Button();
			this.checkBoxContainSubDir = new System.Windows.Forms.CheckBox();
			this.buttonSelDir = new System.Windows.Forms.Button();
			this.labelSourceDir = new System.Windows.Forms.Label();
			this.textBoxSourceDir = new System.Windows.Forms.TextBox();
			this.labelComment = new System.Windows.Forms.Label();
			this.labelResizableComment = new System.Windows.Forms.Label();
			this.panelCond = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelEditorSetting = new System.Windows.Forms.Label();
			this.buttonCSV = new System.Windows.Forms.Button();
			this.textBoxProgress = new System.Windows.Forms.TextBox();
			this.pictureBoxResizable = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.panelCond.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxResizable)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonEnd
			// 
			this.buttonEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEnd.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.buttonEnd.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.buttonEnd.Location = new System.Drawing.Point(611, 155);
			this.buttonEnd.Name = "buttonEnd";
			this.buttonEnd.Size = new System.Drawing.Size(75, 28);
			this.buttonEnd.TabIndex = 0;
			this.buttonEnd.Text = "終 了";
			this.toolTip1.SetToolTip(this.buttonEnd, "終了");
			this.buttonEnd.UseVisualStyleBackColor = false;
			this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
			// 
			// checkBoxH
			// 
			this.checkBoxH.AutoSize = true;
			this.checkBoxH.Checked = true;
			this.checkBoxH.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxH.Location = new System.Drawing.Point(412, 55);
			this.checkBoxH.Name = "checkBoxH";
			this.checkBoxH.Size = new System.Drawing.Size(72, 16);
			this.checkBoxH.TabIndex = 25;
			this.checkBoxH.Text = "ヘッダ(*.h)";
			this.checkBoxH.UseVisualStyleBackColor = true;
			// 
			// checkBoxJSP
			// 
			this.checkBoxJSP.AutoSize = true;
			this.checkBoxJSP.Checked = true;
			this.checkBoxJSP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxJSP.Location = new System.Drawing.Point(493, 55);
			this.checkBoxJSP.Name = "checkBoxJSP";
			this.checkBoxJSP.Size = new System.Drawing.Size(76, 16);
			this.checkBoxJSP.TabIndex = 24;
			this.checkBoxJSP.Text = "JSP(*.jsp)";
			this.checkBoxJSP.UseVisualStyleBackColor = true;
			// 
			// checkBoxCS
			// 
			this.checkBoxCS.AutoSize = true;
			this.checkBoxCS.Checked = true;
			this.checkBoxCS.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCS.Location = new System.Drawing.Point(340, 55);
			this.checkBoxCS.Name = "checkBoxCS";
			this.checkBoxCS.Size = new System.Drawing.Size(66, 16);
			this.checkBoxCS.TabIndex = 23;
			this.checkBoxCS.Text = "C#(*.cs)";
			this.checkBoxCS.UseVisualStyleBackColor = true;
			// 
			// checkBoxCCpl
			// 
			this.checkBoxCCpl.AutoSize = true;
			this.checkBoxCCpl.Checked = true;
			this.checkBoxCCpl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCCpl.Location = new System.Drawing.Point(221, 55);
			this.checkBoxCCpl.Name = "checkBoxCCpl";
			this.checkBoxCCpl.Size = new System.Drawing.Size(108, 16);
			this.checkBoxCCpl.TabIndex = 22;
			this.checkBoxCCpl.Text = "C/C++(*.c,*.cpp)";
			this.checkBoxCCpl.UseVisualStyleBackColor = true;
			// 
			// checkBoxJava
			// 
			this.checkBoxJava.AutoSize = true;
			this.checkBoxJava.Checked = true;
			this.checkBoxJava.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxJava.Location = new System.Drawing.Point(123, 55);
			this.checkBoxJava.Name = "checkBoxJava";
			this.checkBoxJava.Size = new System.Drawing.Size(92, 16);
			this.checkBoxJava.TabIndex = 21;
			this.checkBoxJava.Text = "JAVA(*.java)";
			this.checkBoxJava.UseVisualStyleBackColor = true;
			// 
			// labelSourceKind
			// 
			this.labelSourceKind.AutoSize = true;
			this.labelSourceKind.Location = new System.Drawing.Point(26, 57);
			this.labelSourceKind.Name = "labelSourceKind";
			this.labelSourceKind.Size = new System.Drawing.Size(81, 12);
			this.labelSourceKind.TabIndex = 20;
			this.labelSourceKind.Text = "対象ソース種別";
			// 
			// labelSumUpResult
			// 
			this.labelSumUpResult.AutoSize = true;
			this.labelSumUpResult.Location = new System.Drawing.Point(13, 191);
			this.labelSumUpResult.Name = "labelSumUpResult";
			this.labelSumUpResult.Size = new System.Drawing.Size(53, 12);
			this.labelSumUpResult.TabIndex = 27;
			this.labelSumUpResult.Text = "集計結果";
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNo,
            this.ColumnSourceName,
            this.ColumnTimestamp,
            this.ColumnSum,
            this.ColumnSourceLines,
            this.ColumnCommentLines,
            this.ColumnEmpLines});
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView.Location = new System.Drawing.Point(15, 206);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridView.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			this.dataGridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.dataGridView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView.RowTemplate.Height = 21;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView.Size = new System.Drawing.Size(670, 197);
			this.dataGridView.TabIndex = 26;
			this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
			// 
			// ColumnNo
			// 
			this.ColumnNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnNo.DefaultCellStyle = dataGridViewCellStyle6;
			this.ColumnNo.FillWeight = 15F;
			this.ColumnNo.HeaderText = "No.";
			this.ColumnNo.Name = "ColumnNo";
			this.ColumnNo.ReadOnly = true;
			// 
			// ColumnSourceName
			// 
			this.ColumnSourceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnSourceName.DefaultCellStyle = dataGridViewCellStyle7;
			this.ColumnSourceName.FillWeight = 80F;
			this.ColumnSourceName.HeaderText = "ソース名";
			this.ColumnSourceName.Name = "ColumnSourceName";
			this.ColumnSourceName.ReadOnly = true;
			this.ColumnSourceName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// ColumnTimestamp
			// 
			this.ColumnTimestamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnTimestamp.DefaultCellStyle = dataGridViewCellStyle8;
			this.ColumnTimestamp.FillWeight = 60F;
			this.ColumnTimestamp.HeaderText = "タイムスタンプ";
			this.ColumnTimestamp.Name = "ColumnTimestamp";
			this.ColumnTimestamp.ReadOnly = true;
			this.ColumnTimestamp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// ColumnSum
			// 
			this.ColumnSum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnSum.DefaultCellStyle = dataGridViewCellStyle9;
			this.ColumnSum.FillWeight = 30F;
			this.ColumnSum.HeaderText = "全行数";
			this.ColumnSum.Name = "ColumnSum";
			this.ColumnSum.ReadOnly = true;
			this.ColumnSum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// ColumnSourceLines
			// 
			this.ColumnSourceLines.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnSourceLines.DefaultCellStyle = dataGridViewCellStyle10;
			this.ColumnSourceLines.FillWeight = 30F;
			this.ColumnSourceLines.HeaderText = "ソース行数";
			this.ColumnSourceLines.Name = "ColumnSourceLines";
			this.ColumnSourceLines.ReadOnly = true;
			this.ColumnSourceLines.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// ColumnCommentLines
			// 
			this.ColumnCommentLines.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnCommentLines.DefaultCellStyle = dataGridViewCellStyle11;
			this.ColumnCommentLines.FillWeight = 30F;
			this.ColumnCommentLines.HeaderText = "コメント行数";
			this.ColumnCommentLines.Name = "ColumnCommentLines";
			this.ColumnCommentLines.ReadOnly = true;
			this.ColumnCommentLines.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// ColumnEmpLines
			// 
			this.ColumnEmpLines.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnEmpLines.FillWeight = 30F;
			this.ColumnEmpLines.HeaderText = "空白行数";
			this.ColumnEmpLines.Name = "ColumnEmpLines";
			this.ColumnEmpLines.ReadOnly = true;
			// 
			// labelTop
			// 
			this.labelTop.AutoSize = true;
			this.labelTop.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelTop.Location = new System.Drawing.Point(13, 9);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(471, 24);
			this.labelTop.TabIndex = 28;
			this.labelTop.Text = "SLCounterは、指定したディレクトリ内の全ファイルのソース行数とコメント行数を集計するツールです。\r\nソースの文字コード体系は、Shift-JIS、JIS、UTF-8、EUCのどれでもOKです。";
			// 
			// buttonExec
			// 
			this.buttonExec.BackColor = System.Drawing.Color.Gold;
			this.buttonExec.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.buttonExec.Location = new System.Drawing.Point(15, 155);
			this.buttonExec.Name = "buttonExec";
			this.buttonExec.Size = new System.Drawing.Size(75, 28);
			this.buttonExec.TabIndex = 29;
			this.buttonExec.Text = "集 計";
			this.toolTip1.SetToolTip(this.buttonExec, "指定したディレクトリまたは下位の全ファイルについて行数を計算します");
			this.buttonExec.UseVisualStyleBackColor = false;
			this.buttonExec.Click += new System.EventHandler(this.buttonExec_Click);
			// 
			// checkBoxContainSubDir
			// 
			this.checkBoxContainSubDir.AutoSize = true;
			this.checkBoxContainSubDir.Checked = true;
			this.checkBoxContainSubDir.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxContainSubDir.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxContainSubDir.Location = new System.Drawing.Point(108, 73);
			this.checkBoxContainSubDir.Name = "checkBoxContainSubDir";
			this.checkBoxContainSubDir.Size = new System.Drawing.Size(166, 16);
			this.checkBoxContainSubDir.TabIndex = 33;
			this.checkBoxContainSubDir.Text = "下位ディレクトリのソースも含む";
			this.checkBoxContainSubDir.UseVisualStyleBackColor = true;
			// 
			// buttonSelDir
			// 
			this.buttonSelDir.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.buttonSelDir.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonSelDir.Location = new System.Drawing.Point(532, 39);
			this.buttonSelDir.Name = "buttonSelDir";
			this.buttonSelDir.Size = new System.Drawing.Size(107, 25);
			this.buttonSelDir.TabIndex = 32;
			this.buttonSelDir.Text = "ディレクトリ選択";
			this.toolTip1.SetToolTip(this.buttonSelDir, "集計したいソースファイルが存在するディレクトリを選択します");
			this.buttonSelDir.UseVisualStyleBackColor = true;
			this.buttonSelDir.Click += new System.EventHandler(this.buttonSelDir_Click);
			// 
			// labelSourceDir
			// 
			this.labelSourceDir.AutoSize = true;
			this.labelSourceDir.Location = new System.Drawing.Point(26, 88);
			this.labelSourceDir.Name = "labelSourceDir";
			this.labelSourceDir.Size = new System.Drawing.Size(82, 12);
			this.labelSourceDir.TabIndex = 31;
			this.labelSourceDir.Text = "ソースディレクトリ";
			// 
			// textBoxSourceDir
			// 
			this.textBoxSourceDir.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxSourceDir.Location = new System.Drawing.Point(123, 84);
			this.textBoxSourceDir.Name = "textBoxSourceDir";
			this.textBoxSourceDir.ReadOnly = true;
			this.textBoxSourceDir.Size = new System.Drawing.Size(407, 19);
			this.textBoxSourceDir.TabIndex = 30;
			this.toolTip1.SetToolTip(this.textBoxSourceDir, "ディレクトリ選択ボタンで選択したディレクトリが表示されます。選択したディレクトリは記憶され、\r\n次回起動時に復元されます。");
			// 
			// labelComment
			// 
			this.labelComment.AutoSize = true;
			this.labelComment.Location = new System.Drawing.Point(99, 191);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(290, 12);
			this.labelComment.TabIndex = 34;
			this.labelComment.Text = "※ ソース名をダブルクリックすると設定したエディタで開けます。";
			// 
			// labelResizableComment
			// 
			this.labelResizableComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelResizableComment.AutoSize = true;
			this.labelResizableComment.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelResizableComment.Location = new System.Drawing.Point(409, 410);
			this.labelResizableComment.Name = "labelResizableComment";
			this.labelResizableComment.Size = new System.Drawing.Size(283, 12);
			this.labelResizableComment.TabIndex = 35;
			this.labelResizableComment.Text = "ダイアログの境界をドラッグすると表示サイズが変えられます。";
			// 
			// panelCond
			// 
			this.panelCond.BackColor = System.Drawing.Color.Transparent;
			this.panelCond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCond.Controls.Add(this.buttonSelDir);
			this.panelCond.Controls.Add(this.checkBoxContainSubDir);
			this.panelCond.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.panelCond.Location = new System.Drawing.Point(15, 42);
			this.panelCond.Name = "panelCond";
			this.panelCond.Size = new System.Drawing.Size(670, 99);
			this.panelCond.TabIndex = 36;
			// 
			// toolTip1
			// 
			this.toolTip1.ForeColor = System.Drawing.Color.Maroon;
			// 
			// labelEditorSetting
			// 
			this.labelEditorSetting.AutoSize = true;
			this.labelEditorSetting.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelEditorSetting.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelEditorSetting.Location = new System.Drawing.Point(628, 15);
			this.labelEditorSetting.Name = "labelEditorSetting";
			this.labelEditorSetting.Size = new System.Drawing.Size(57, 12);
			this.labelEditorSetting.TabIndex = 37;
			this.labelEditorSetting.Text = "環境設定";
			this.toolTip1.SetToolTip(this.labelEditorSetting, "環境設定ダイアログを表示します");
			this.labelEditorSetting.Click += new System.EventHandler(this.labelEditorSetting_Click);
			// 
			// buttonCSV
			// 
			this.buttonCSV.BackColor = System.Drawing.Color.GreenYellow;
			this.buttonCSV.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.buttonCSV.Location = new System.Drawing.Point(260, 155);
			this.buttonCSV.Name = "buttonCSV";
			this.buttonCSV.Size = new System.Drawing.Size(120, 28);
			this.buttonCSV.TabIndex = 40;
			this.buttonCSV.Text = "CSVファイル出力";
			this.toolTip1.SetToolTip(this.buttonCSV, "集計した結果をファイルに出力します");
			this.buttonCSV.UseVisualStyleBackColor = false;
			this.buttonCSV.Click += new System.EventHandler(this.buttonCSV_Click);
			// 
			// textBoxProgress
			// 
			this.textBoxProgress.BackColor = System.Drawing.Color.LightYellow;
			this.textBoxProgress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxProgress.Cursor = System.Windows.Forms.Cursors.Default;
			this.textBoxProgress.Location = new System.Drawing.Point(139, 160);
			this.textBoxProgress.Name = "textBoxProgress";
			this.textBoxProgress.ReadOnly = true;
			this.textBoxProgress.Size = new System.Drawing.Size(90, 19);
			this.textBoxProgress.TabIndex = 38;
			this.textBoxProgress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// pictureBoxResizable
			// 
			this.pictureBoxResizable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxResizable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxResizable.BackgroundImage")));
			this.pictureBoxResizable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxResizable.Location = new System.Drawing.Point(695, 414);
			this.pictureBoxResizable.Name = "pictureBoxResizable";
			this.pictureBoxResizable.Size = new System.Drawing.Size(16, 15);
			this.pictureBoxResizable.TabIndex = 39;
			this.pictureBoxResizable.TabStop = false;
			// 
			// FormSLCounter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(708, 426);
			this.Controls.Add(this.buttonCSV);
			this.Controls.Add(this.pictureBoxResizable);
			this.Controls.Add(this.textBoxProgress);
			this.Controls.Add(this.labelEditorSetting);
			this.Controls.Add(this.labelResizableComment);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.labelSourceDir);
			this.Controls.Add(this.textBoxSourceDir);
			this.Controls.Add(this.buttonExec);
			this.Controls.Add(this.labelTop);
			this.Controls.Add(this.labelSumUpResult);
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.checkBoxH);
			this.Controls.Add(this.checkBoxJSP);
			this.Controls.Add(this.checkBoxCS);
			this.Controls.Add(this.checkBoxCCpl);
			this.Controls.Add(this.checkBoxJava);
			this.Controls.Add(this.labelSourceKind);
			this.Controls.Add(this.buttonEnd);
			this.Controls.Add(this.panelCond);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormSLCounter";
			this.Text = "SLCounter";
			this.Load += new System.EventHandler(this.FormSLCounter_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.panelCond.ResumeLayout(false);
			this.panelCond.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxResizable)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		

		// コンフ
		private string ConfFileName = @"\SLCounter.conf";
		// プログラム名
		private string ProgramName = @"\SLCounter.exe";
		// 前回起動時のディレクトリ
		private string PrevPath;
		// ロード時自動集計フラグ
		private bool selExecOnLoad;
		// 下位ディレクトリ有効フラグ
		private bool selContainsLowerDir;
		// JAVAソースの集計実行
		private bool selJAVA;
		// C/C++ソースの集計実行
		private bool selCCPls;
		// C#ソースの集計実行
		private bool selCS;
		// ヘッダの集計実行
		private bool selH;
		// JSPファイルの集計実行
		private bool selJSP;
		// エディタの設定
		private string ExecEditor;
		// 集計対象ファイル一覧
		private string[] flist;
		// ファイル情報（日付＋集計結果）一覧
		private List<string[]> finfoList;

		/// <summary>
		/// All settings and checkbox states are applied later in FormSLCounter_Load, not here.
		/// </summary>
		public FormSLCounter() {
			InitializeComponent();
		}


		/// <summary>
		/// ロード時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormSLCounter_Load(object sender, System.EventArgs e) {
			// 多重起動チェック
			if(isAlreadyRunning()) {
				// Triggered when another process with the same name is found by isAlreadyRunning.
				System.Windows.Forms.MessageBox.Show("SLCounterは既に起動しています", "SLCounter二重起動チェック");
				// Exit alone does not stop this handler, so the return below is what keeps the
				// rest of the load from running.
				System.Windows.Forms.Application.Exit();
				return;
			}

			// コンフ読み込んで前回のパス取得
			string[][] confInfo = readConfig(System.Windows.Forms.Application.StartupPath + this.ConfFileName);
			// getConfInfo yields "" both when the config file is missing and when the key is
			// absent, so either case falls back to the working directory.
			this.PrevPath = getConfInfo(confInfo, "PrevPath");
			if(this.PrevPath == "") {
				this.PrevPath = System.IO.Directory.GetCurrentDirectory();
			}
			// The restored path is shown as-is and is not checked for existence here; a missing
			// directory only surfaces when a count runs.
			this.textBoxSourceDir.Text = this.PrevPath;

			// エディタのパス
			this.ExecEditor = getConfInfo(confInfo, "ExecEditor");
			// 起動時実行フラグ
			this.selExecOnLoad = getBoolFromConf(confInfo, "ExecPrevPath");
			// JAVAソース集計実行フラグ
			this.selJAVA = getBoolFromConf(confInfo, "JAVA");
			// Flags are true only for an exact "Y". With no config file, all five type boxes are
			// unchecked here even though the designer checks them, so a count then stops at the
			// "choose a source type" message.
			this.checkBoxJava.Checked = this.selJAVA;
			// C/C++ソース集計実行フラグ
			this.selCCPls = getBoolFromConf(confInfo, "CCPL");
			this.checkBoxCCpl.Checked = this.selCCPls;
			// C#ソース集計実行フラグ
			this.selCS = getBoolFromConf(confInfo, "CS");
			this.checkBoxCS.Checked = this.selCS;
			// ヘッダー集計実行フラグ
			this.selH = getBoolFromConf(confInfo, "H");
			this.checkBoxH.Checked = this.selH;
			// JSP集計実行フラグ
			this.selJSP = getBoolFromConf(confInfo, "JSP");
			this.checkBoxJSP.Checked = this.selJSP;
			// 下位ディレクトリ有効フラグ
			this.selContainsLowerDir = getBoolFromConf(confInfo, "ValidLowerDir");
			this.checkBoxContainSubDir.Checked = this.selContainsLowerDir;

			// バージョン情報の取得
			string verStr = this.getFileVersionInfo(System.Windows.Forms.Application.StartupPath + this.ProgramName);
			// getFileVersionInfo returns null only after an IOException; otherwise the title
			// becomes, for example, "SLCounter (Ver.1.2)" from the major and minor parts.
			if(verStr != null) {
				this.Text = this.Text + " (Ver." + verStr + ")";
			}

			// バージョン表示後に集計実行
			System.Windows.Forms.Application.DoEvents();
			// The DoEvents call above lets the updated title repaint before a possibly long count
			// blocks the UI thread.
			if(this.selExecOnLoad) {
				this.execSumUp();
			}
		}

		/// <summary>
		/// アプリケーションが複数起動していないか？
		/// ※基本起動するのは1つ
		/// </summary>
		/// <returns></returns>
		private bool isAlreadyRunning() {
			// 多重起動調査
			string curProcName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
			System.Diagnostics.Process[] procList = System.Diagnostics.Process.GetProcessesByName(curProcName);
			// The list includes this process itself, so a length above 1 means another process
			// with the same name is running, whatever its executable path.
			if ((procList == null) || (procList.Length > 1)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// boolをコンフから取り出す
		/// </summary>
		/// <param name="confInfo"></param>
		/// <param name="confName"></param>
		/// <returns></returns>
		private bool getBoolFromConf(string[][] confInfo, string confName) {
			// getConfInfo returns "" rather than null for missing keys, so a missing key also ends
			// at return false.
			string wk = getConfInfo(confInfo, confName);
			if(wk != null) {
				// The comparison is case-sensitive, so "y" or "Yes" in the config read as false.
				if(wk == "Y") {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// ディレクトリ選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSelDir_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.FolderBrowserDialog f = new FolderBrowserDialog();
			f.Description = "集計先のフォルダを指定してください";
			f.RootFolder = System.Environment.SpecialFolder.Desktop;
			// The dialog opens at the currently shown directory.
			f.SelectedPath = this.textBoxSourceDir.Text;
			f.ShowNewFolderButton = false;
			if(f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
				// The text box changes only on OK; the new path is saved to the config only when
				// the next count runs.
				this.textBoxSourceDir.Text = f.SelectedPath;
			}
		}

		/// <summary>
		/// 集計実行処理
		/// </summary>
		private void execSumUp() {
			// チェック
			if(!(this.checkBoxCCpl.Checked || this.checkBoxCS.Checked || this.checkBoxJava.Checked || this.checkBoxJSP.Checked || this.checkBoxH.Checked)) {
				// Checks the checkboxes rather than the sel fields, so ticking a box on screen
				// affects this count without being saved to the config.
				System.Windows.Forms.MessageBox.Show("対象のソース種別を指定してください");
				return;
			}

			// コンフに実行時パスを記憶しておく
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "PrevPath", this.textBoxSourceDir.Text);
			
			// 集計しなおす
			this.dataGridView.Rows.Clear();

			// The previous run's grid rows are cleared and the state shown in red. DoEvents lets
			// both changes paint before the blocking file scan.
			this.textBoxProgress.ForeColor = System.Drawing.Color.Red;
			this.textBoxProgress.Text = "集計中";
			System.Windows.Forms.Application.DoEvents();
			
			// 集計対象ファイルのファイル一覧取得
			this.flist = this.getFileList(this.textBoxSourceDir.Text, this.checkBoxContainSubDir.Checked);
			if(this.flist == null) {
				this.textBoxProgress.ForeColor = System.Drawing.Color.Black;
				this.textBoxProgress.Text = "集計終了";
				return;
			}
			
			// 各ファイルの更新日時＋全行数＋ソースコード行数＋コメント行数＋空白行数
			this.finfoList = new List<string[]>();
			// finfoList[i] describes flist[i]; setListToGridView pairs them by this shared index.
			for(int i = 0; i < this.flist.Length; i++){ 
				this.finfoList.Add(this.getFinfo(this.flist[i]));
			}

			// 集計結果の表示
			this.setListToGridView();
			
			// Reached once the grid has been rebuilt from the new lists.
			this.textBoxProgress.ForeColor = System.Drawing.Color.Black;
			this.textBoxProgress.Text = "集計終了";
		}

		/// <summary>
		/// 集計ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonExec_Click(object sender, System.EventArgs e) {
			this.execSumUp();
		}

		/// <summary>
		/// 終了ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonEnd_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Application.Exit();
		}
		
		
		/// <summary>
		/// 元ファイルの特定のソース部分をダブルクリックするとエディタで開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			// ヘッダーセルのダブルクリックの場合、中の値をソートする
			int columnIndex = e.ColumnIndex;
			int rowIndex = e.RowIndex;
			// A double-click on the No. column header (row index -1) rebuilds the grid in flist
			// order, which undoes any sort made by clicking column headers.
			if(columnIndex == 0 && rowIndex == -1) {
				this.setListToGridView();
				return;
			}

			// データ行・ファイル名セルのダブルクリックの場合エディタを起動する
			if(rowIndex >= 0 && columnIndex == 1) {
				// The cell shows only the file name, so the full path is read back from the
				// tooltip set in setListToGridView.
				string dtarowFileName = this.dataGridView.Rows[rowIndex].Cells[1].ToolTipText;
				this.displayFile(dtarowFileName);
			}

		}
		
		
		/// <summary>
		/// ファイルバージョン属性情報の取得
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns></returns>
		public string getFileVersionInfo(string fpath) {
			// Stays null unless GetVersionInfo succeeds; an IOException returns early, so the
			// final line never sees null from that path.
			System.Diagnostics.FileVersionInfo fileversion = null;
			try {
				fileversion = System.Diagnostics.FileVersionInfo.GetVersionInfo(fpath);
			} catch (System.IO.IOException ex) {
				System.Windows.Forms.MessageBox.Show(ex.ToString());
				return null;
			}
			// Builds only "major.minor", for example "1.2"; build and private parts are dropped.
			return fileversion.FileMajorPart.ToString() + "." + fileversion.FileMinorPart.ToString();
		}

		/// <summary>
		/// コンフ読込
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns></returns>
		public string[][] readConfig(string fpath) {
			// Splitting on the first '=' only is done with the count argument of Split below.
			char[] separator = new char[]{'='};

			System.Collections.ArrayList retList = new System.Collections.ArrayList();
			// ファイル無い場合は無視
			if(System.IO.File.Exists(fpath) != true) {
				// A null result is accepted by getConfInfo, which then returns "" for every key.
				return null;
			}
			// ファイルから読み込む
			System.IO.StreamReader reader = null;
			try {
				reader = new System.IO.StreamReader(fpath, System.Text.Encoding.GetEncoding("shift_jis"));
				string strLine = null;
				while (( strLine = reader.ReadLine()) != null) {
					if(strLine.Length > 0) {
						// A line counts as a comment only when '#' is its first character; a '#'
						// later in the line stays part of the key or value.
						int commentIndex = strLine.IndexOf("#");
						// 最初の文字が「#」の場合はコメント行なので無視
						if(commentIndex != 0) {
							// 「＝」２つ以上つながっている可能性も否めないので、先頭一個を条件に分割する
							string[] eqStr = strLine.Split(separator, 2);
							// Split with a count of 2 keeps any later '=' in the value:
							// "ExecEditor=a=b" gives ["ExecEditor", "a=b"]. A line with no '='
							// becomes a one-element array.
							retList.Add(eqStr);
						}
					}
				}
			} catch(System.Exception ex) {
				// On a read error a message is shown and the entries read before the error are
				// still returned.
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			} finally {
				if(reader != null) {
					reader.Close();
				}
			}

			// 多次元配列に詰め替える
			int strAryCnt = retList.Count;
			// Copies the ArrayList into a jagged array of [key, value] pairs, kept in file order.
			string[][] retStrAry = new string[strAryCnt][];
			for(int i = 0; i < strAryCnt; i++) {
				retStrAry[i] = (string[])retList[i];
			}
			return retStrAry;
		}

		/// <summary>
		/// コンフタグ指定でコンフ値取得
		/// </summary>
		/// <param name="label"></param>
		/// <param name="confInfo"></param>
		/// <returns></returns>
		public string getConfInfo(string[][] confInfo, string label) {

			// A null array comes from readConfig when the config file does not exist.
			if(confInfo == null) {
				return "";
			}

			int confcnt = confInfo.Length;
			for(int conf = 0; conf < confcnt; conf++) {
				string cname = confInfo[conf][0];
				// The match is exact and case-sensitive, and the first matching line wins when a
				// key appears more than once.
				if(cname == label) {
					return confInfo[conf][1];
				}
			}
			return "";
		}

		/// <summary>
		/// 集計対象ファイルのファイル一覧取得
		/// </summary>
		/// <param name="fpath"></param>
		/// <param name="includeSubDir"></param>
		/// <returns></returns>
		private string[] getFileList(string fpath, bool includeSubDir) {
			// The extension checks below run in a fixed order (java, cpp, c, cs, jsp, h), and that
			// order becomes the row order of the grid.
			List<string> flist = new List<string>();
			
			if(this.checkBoxJava.Checked) {
				this.getAndAddFileList(fpath, "*.java", includeSubDir, flist);
			}
			if(this.checkBoxCCpl.Checked) {
				// C/C++ is covered by two separate searches, one for .cpp and one for .c.
				this.getAndAddFileList(fpath, "*.cpp", includeSubDir, flist);
				this.getAndAddFileList(fpath, "*.c", includeSubDir, flist);
			}
			if(this.checkBoxCS.Checked) {
				this.getAndAddFileList(fpath, "*.cs", includeSubDir, flist);
			}
			if(this.checkBoxJSP.Checked) {
				this.getAndAddFileList(fpath, "*.jsp", includeSubDir, flist);
			}
			if(this.checkBoxH.Checked) {
				this.getAndAddFileList(fpath, "*.h", includeSubDir, flist);
			}
			
			// Returns an array even when nothing matched, so the count may finish with zero files.
			return flist.ToArray();
		}

		/// <summary>
		/// 条件に合致するファイル一覧を追加する
		/// </summary>
		/// <param name="fpath"></param>
		/// <param name="pattern"></param>
		/// <param name="includeSubDir"></param>
		/// <param name="flist"></param>
		private void getAndAddFileList(string fpath, string pattern, bool includeSubDir, List<string> flist) {
			// A null result from a failed search is skipped, so the remaining patterns still run.
			string[] newlist = this.getSpecificFileList(fpath, pattern, includeSubDir);
			if(newlist != null) {
				for(int ix = 0; ix < newlist.Length; ix++) {
					flist.Add(newlist[ix]);
				}
			}
		}
		
		
		/// <summary>
		/// ファイル一覧取得のコア部分
		/// </summary>
		/// <param name="fpath"></param>
		/// <param name="pattern"></param>
		/// <param name="includeSubDir"></param>
		/// <returns></returns>
		private string[] getSpecificFileList(string fpath, string pattern, bool includeSubDir) {
			string[] retList = null;
			try {
				if(includeSubDir) {
					// Each pattern searches on its own, so a missing directory with all five types
					// checked shows six error messages (java, cpp, c, cs, jsp, h).
					retList = System.IO.Directory.GetFiles(fpath, pattern, SearchOption.AllDirectories);
				} else {
					retList = System.IO.Directory.GetFiles(fpath, pattern, SearchOption.TopDirectoryOnly);
				}
			} catch (System.Exception ex) {
				// The exception is shown and swallowed, and null is returned for this pattern.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return retList;
		}
		/// <summary>
		/// コンフ：最新バージョン保存（なければ無視）
		/// </summary>
		/// <param name="fpath"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void saveConfInfo(string fpath, string name, string val) {
			// ファイルリスト取得
			string[] flist = this.getFileTextList(fpath);
			// With no config file nothing is saved; this method never creates the file.
			if(flist == null) {
				return;
			}
			int flistcnt = flist.Length;
			
			//検索する文字列のサイズ
			int searchLen = name.Length;
			bool contentchg = false;
			for(int flistFor = 0; flistFor < flistcnt; flistFor++) {
				// 該当行ならタグを除く
				if(flist[flistFor].Length > searchLen) {
					// The key is matched only at the start of the line and followed by '=', so "H"
					// updates "H=Y" but not "HX=Y" or a line where "H=" appears later.
					if(flist[flistFor].IndexOf(name + "=") == 0) {
						// 変更
						flist[flistFor] = name + "=" + val;
						// Only the first matching line is rewritten, then the loop stops.
						contentchg = true;
						break;
					}
				}
			}
			// A key missing from the file is never appended, so it cannot be saved until a line
			// for it exists.
			if(contentchg) {
				this.saveFileTextList(fpath, flist);
			}
		}

		/// <summary>
		/// テキストファイル読込
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns></returns>
		public string[] getFileTextList(string fpath) {
			// Returns the lines exactly as read, including comments and blank lines, so a rewrite
			// keeps them.
			List<string> retList = new List<string>();
			// ファイル無い場合は無視
			if(System.IO.File.Exists(fpath) != true) {
				return null;
			}
			// ファイルから読み込む
			System.IO.StreamReader reader = null;
			try {
				reader = new System.IO.StreamReader(fpath, System.Text.Encoding.GetEncoding("shift_jis"));
				string strLine = null;
				while (( strLine = reader.ReadLine()) != null) {
					retList.Add(strLine);
				}
			} catch(System.Exception ex) {
				// After a read error the lines read so far are returned, not null.
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			} finally {
				if(reader != null) {
					reader.Close();
				}
			}
			return retList.ToArray();
		}

		/// <summary>
		/// テキストファイル保存
		/// </summary>
		/// <param name="fpath"></param>
		/// <param name="data"></param>
		private void saveFileTextList(string fpath, string[] data) {
			System.IO.StreamWriter sw = null;
			try {
				// Overwrites the whole file in Shift-JIS; WriteLine ends every line, including the
				// last, with a newline.
				sw = new System.IO.StreamWriter(fpath, false, System.Text.Encoding.GetEncoding("shift_jis"));
				int dataLen = data.Length;
				for(int rec = 0; rec < dataLen; rec++) {
					sw.WriteLine(data[rec]);
				}
			} catch(System.Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			} finally {
				if(sw != null) {
					sw.Close();
				}
			}
		}

		/// <summary>
		/// ファイル情報（日付＋集計結果）の取得
		/// </summary>
		/// <param name="fname"></param>
		/// <returns></returns>
		private string[] getFinfo(string fname) {
			// Layout: [0] last write time as text, [1] to [4] total, code, comment and blank line
			// counts, the order used by the grid columns and the totals.
			string[] finfo = new string[5];
			//ファイルの最終書き込み時間
			System.DateTime dt = System.IO.File.GetLastWriteTime(fname);
			// Formatted with the current culture's default date and time pattern.
			finfo[0] = dt.ToString();
			// The counts are kept as strings and are parsed back with getIntVal when the totals
			// row is built.
			int[] sct = SourceInfo.getSourceInfo(fname);
			finfo[1] = sct[0].ToString();
			finfo[2] = sct[1].ToString();
			finfo[3] = sct[2].ToString();
			finfo[4] = sct[3].ToString();
			return finfo;
		}

		/// <summary>
		/// ファイル仕様表の通し番号サマリーのための空白埋め
		/// </summary>
		/// <param name="ival"></param>
		/// <param name="maxval"></param>
		/// <returns></returns>
		private string getSeqNoStr(int ival, int maxval) {
			
			// Left-pads ival with spaces to the digit width of maxval: ival 7 with maxval 120
			// gives "  7", so a text sort of No. follows numeric order.
			string ivalStr = ival.ToString();
			string maxValStr = maxval.ToString();
			string retSeqStr = ivalStr;
			int mvlen = maxValStr.Length;
			int ivalen = ivalStr.Length;
			int tgtlen = mvlen - ivalen;
			if(tgtlen > 0) {
				retSeqStr = new string(' ', tgtlen) + ivalStr;
			}
			return retSeqStr;
		}

		/// <summary>
		/// GridViewにリストを詰める
		/// </summary>
		private void setListToGridView() {
			
			// 表示をクリアする
			this.dataGridView.Rows.Clear();
			// With no files, the grid stays empty and no totals row is added.
			if(this.flist == null || this.flist.Length == 0) {
				return;
			}
			
			
			
			// 集計結果のレコード登録
			// 　合計用変数
			int[] swcounter = new int[4];
			// 　全行数，ソースコード行数，コメント行数，空行数
			int flistLen = this.flist.Length;
			// Sums each of the four counts over all files; a value that fails to parse adds 0
			// after getIntVal shows a message.
			for(int i = 0; i < flistLen; i++) {
				string[] finfo = this.finfoList[i];
				swcounter[0] = swcounter[0] + this.getIntVal(finfo[1]);
				swcounter[1] = swcounter[1] + this.getIntVal(finfo[2]);
				swcounter[2] = swcounter[2] + this.getIntVal(finfo[3]);
				swcounter[3] = swcounter[3] + this.getIntVal(finfo[4]);
			}

			// The totals row is added first, so it is row 0 and file rows start at index 1; the
			// tooltip loop below uses i-1 for that reason.
			this.dataGridView.Rows.Add(new object[] {"－", "合 計", "－", swcounter[0].ToString(), swcounter[1].ToString(), swcounter[2].ToString(), swcounter[3].ToString()});
			// Per-cell styles override the column defaults so the totals row is centred on its
			// labels, right-aligned on its numbers and gold.
			this.dataGridView.Rows[0].Cells[0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridView.Rows[0].Cells[1].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridView.Rows[0].Cells[2].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridView.Rows[0].Cells[3].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridView.Rows[0].Cells[4].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridView.Rows[0].Cells[5].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridView.Rows[0].Cells[6].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridView.Rows[0].Cells[0].Style.BackColor = Color.Gold;
			this.dataGridView.Rows[0].Cells[1].Style.BackColor = Color.Gold;
			this.dataGridView.Rows[0].Cells[2].Style.BackColor = Color.Gold;
			this.dataGridView.Rows[0].Cells[3].Style.BackColor = Color.Gold;
			this.dataGridView.Rows[0].Cells[4].Style.BackColor = Color.Gold;
			this.dataGridView.Rows[0].Cells[5].Style.BackColor = Color.Gold;
			this.dataGridView.Rows[0].Cells[6].Style.BackColor = Color.Gold;
			
			for(int i = 0; i < flistLen; i++) {
				
				string fname = this.getFileNameOnly(this.flist[i]);
				string[] finfo = this.finfoList[i];
				// addSpace pads the counts to 12 characters; because a space sorts before digits,
				// a header-click text sort then matches numeric order, and right-aligned digits
				// line up.
				this.dataGridView.Rows.Add(new object[] {
					this.getSeqNoStr(i+1, flistLen),	// 連番
					fname,								// ソースファイル名
					finfo[0],							// 最終更新日時
					this.addSpace(finfo[1]),			// 全行数
					this.addSpace(finfo[2]),			// ソースコード行数
					this.addSpace(finfo[3]),			// コメント行数
					this.addSpace(finfo[4])				// 空行数
				});
			}
			// ツールチップ情報と桁揃え処理
			for(int i = 1; i < flistLen + 1; i++) {
				// ファイル名にフルパス情報をもたせておく
				this.dataGridView.Rows[i].Cells[1].ToolTipText = this.flist[i-1];
				// No.は中央寄せ
				this.dataGridView.Rows[i].Cells[0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				// ファイル名は左寄せ
				this.dataGridView.Rows[i].Cells[1].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
				// 最終更新日時は中央寄せ
				this.dataGridView.Rows[i].Cells[2].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				// 集計部分は右寄せ
				this.dataGridView.Rows[i].Cells[3].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
				// The same right alignment is applied to the code, comment and blank columns of
				// every file row.
				this.dataGridView.Rows[i].Cells[4].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
				this.dataGridView.Rows[i].Cells[5].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
				this.dataGridView.Rows[i].Cells[6].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			}
		}

		/// <summary>
		/// ファイル名（フルパス）の表示名称取得
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns>パスのうちファイル名部分</returns>
		private string getFileNameOnly(string fpath) {
			// A path ending in a separator yields an empty last segment, so "C:\src\" produces "".
			char[] separators = new char[]{'\\', '/'};
			// The path is split on backslash and slash, and the last segment is the file name. A
			// path without either is returned whole.
			string[] fparts = fpath.Split(separators);
			if(fparts != null && fparts.Length > 0) {
				return fparts[fparts.Length -1];
			}
			return fpath;
		}

		/// <summary>
		/// 数字のカラム調整で先頭を空白パディング
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		private string addSpace(string val) {
			// Null is treated as empty, which becomes twelve spaces.
			if(val == null) {
				val = "";
			}
			// Twelve spaces: "345" keeps its last nine, giving nine spaces followed by "345", a
			// total width of 12.
			string padStr = "            ";
			int vallen = val.Length;
			// Values longer than twelve characters are returned unpadded.
			if(vallen > 12) {
				return val;
			}
			return padStr.Substring(vallen) + val;
		}
		
		/// <summary>
		/// 数字の文字列をIntに変換
		/// </summary>
		/// <param name="valStr"></param>
		/// <returns></returns>
		private int getIntVal(string valStr) {
			// Any parse failure, including null, which raises ArgumentNullException (a kind of
			// ArgumentException), shows a message and yields 0.
			int ret = 0;
			try {
				ret = int.Parse(valStr);
			} catch(System.ArgumentException ae) {
				System.Windows.Forms.MessageBox.Show(ae.Message);
			} catch(System.FormatException fe) {
				System.Windows.Forms.MessageBox.Show(fe.Message);
			} catch(System.OverflowException oe) {
				System.Windows.Forms.MessageBox.Show(oe.Message);
			}
			return ret;
		}

		/// <summary>
		/// エディタでファイルを開く
		/// </summary>
		/// <param name="fname"></param>
		private void displayFile(string fname) {
			System.Diagnostics.Process pc = null;
			// ファイルの存在チェック
			if(!System.IO.File.Exists(fname)) {
				System.Windows.Forms.MessageBox.Show("ファイルが見つかりません");
				return;
			}
			try {
				System.Windows.Forms.Application.DoEvents();
				// The path is quoted so that spaces in it reach the editor as one argument. An
				// empty or invalid editor path from the config ends in the catch below.
				pc = System.Diagnostics.Process.Start(ExecEditor, "\"" + fname + "\"");
				System.Windows.Forms.Application.DoEvents();
			} catch(System.Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message);
			} finally {
				if(pc != null) {
					// Close and Dispose release only this Process object; the launched editor
					// keeps running.
					pc.Close();
					pc.Dispose();
				}
			}
		}

		/// <summary>
		/// 環境設定メニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void labelEditorSetting_Click(object sender, System.EventArgs e) {
			// The dialog is seeded from the current settings fields, not from the on-screen
			// checkboxes.
			FormConfSetting confForm = new FormConfSetting();
			confForm.editorPath = this.ExecEditor;
			confForm.selJAVA = this.selJAVA;
			confForm.selCCPls = this.selCCPls;
			confForm.selCS = this.selCS;
			confForm.selH = this.selH;
			confForm.selJSP = this.selJSP;
			confForm.selExecOnLoad = this.selExecOnLoad;
			confForm.selContainsLowerDir = this.selContainsLowerDir;
			DialogResult dr = confForm.ShowDialog(this);
			// 結果は項目に残るので、ここで画面を破棄する
			confForm.Dispose();
			// Only Cancel discards the changes; any other dialog result is treated as acceptance.
			if(dr == System.Windows.Forms.DialogResult.Cancel) {
				return;
			}
			// 決定時
			// フォーム上のデータ反映
			this.ExecEditor = confForm.editorPath;
			// The values are read after Dispose, so they rely on the dialog keeping them in its
			// own members.
			this.selJAVA = confForm.selJAVA;
			this.selCCPls = confForm.selCCPls;
			this.selCS = confForm.selCS;
			this.selH = confForm.selH;
			this.selJSP = confForm.selJSP;
			this.selExecOnLoad = confForm.selExecOnLoad;
			this.selContainsLowerDir = confForm.selContainsLowerDir;
			
			// GUI反映
			this.checkBoxJava.Checked = this.selJAVA;
			this.checkBoxCCpl.Checked = this.selCCPls;
			this.checkBoxCS.Checked = this.selCS;
			this.checkBoxH.Checked = this.selH;
			this.checkBoxJSP.Checked = this.selJSP;
			this.checkBoxContainSubDir.Checked = this.selContainsLowerDir;
			
			// コンフへの反映
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "ExecEditor", this.ExecEditor);
			// The "ExecPrevPath" key stores the run-on-load flag, the same key FormSLCounter_Load
			// reads. Each saveConfInfo call re-reads and rewrites the whole config file.
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "ExecPrevPath", convBoolToYN(this.selExecOnLoad));
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "ValidLowerDir", convBoolToYN(this.selContainsLowerDir));
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "JAVA", convBoolToYN(this.selJAVA));
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "CCPL", convBoolToYN(this.selCCPls));
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "CS", convBoolToYN(this.selCS));
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "H", convBoolToYN(this.selH));
			this.saveConfInfo(System.Windows.Forms.Application.StartupPath + this.ConfFileName, "JSP", convBoolToYN(this.selJSP));
		}
		
		/// <summary>
		/// boolをYNで返却
		/// </summary>
		/// <param name="bval"></param>
		/// <returns></returns>
		private string convBoolToYN(bool bval) {
			// Produces the only value getBoolFromConf reads as true.
			if(bval) {
				return "Y";
			}
			return "N";
		}

		/// <summary>
		/// CSVボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCSV_Click(object sender, System.EventArgs e) {
			// 集計結果を画面から確認してCSVファイルとして保存する
			string initFileName = System.IO.Directory.GetCurrentDirectory() + @"\ソース集計結果_" + this.getCurTimeStr() + ".csv";
			
			// SaveFileDialogクラスのインスタンスを作成
			System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
			
			// はじめのファイル名を指定する
			// はじめに表示されるフォルダを指定する
			sfd.Title = "CSVファイル保存";
			sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath;
			// [ファイルの種類]に表示される選択肢を指定する
			// 指定しないとすべてのファイルが表示される
			sfd.Filter = "CSVファイル(*.csv)|*.csv";
			// The default name is a full path in the working directory with a 14-digit timestamp
			// from getCurTimeStr.
			sfd.FileName = initFileName;
			
			// ダイアログを表示する
			DialogResult res = sfd.ShowDialog();
			
			// OKボタンがクリックされたとき
			if(res != System.Windows.Forms.DialogResult.OK) {
				// On cancel nothing is written.
				sfd.Dispose();
				return;
			}
			string exportPath = sfd.FileName;
			sfd.Dispose();
			
			//// CSVファイルに出力する
			// StringBuilderでCSVの出力内容を作る
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// ヘッダを書き込む
			sb.Append("No.,ソース名,タイムスタンプ,全行数,ソース行数,コメント行数,空白行数,パス情報\r\n");

			// カンマ区切りで1行書き込む
			int getrowcnt = this.dataGridView.Rows.Count;
			// Every grid row is exported in its current display order, including the totals row
			// wherever a sort has put it.
			for(int row = 0; row < getrowcnt; row++) {
				int getColumnsCnt = this.dataGridView.Rows[row].Cells.Count;
				for(int colum = 0; colum < getColumnsCnt; colum++) {
					// Trimming below removes the addSpace and getSeqNoStr padding, so the CSV
					// holds plain numbers.
					string dispStr = this.dataGridView.Rows[row].Cells[colum].Value.ToString();
					sb.Append(dispStr.Trim());
					sb.Append(",");
				}
				// 1行が終わったら、ツールチップ情報をつける
				sb.Append(this.dataGridView.Rows[row].Cells[1].ToolTipText);
				sb.Append("\r\n");
			}

			// 無駄な改行を消す
			sb.Replace("\r\n\r\n", "\r\n");
			// 最後に文字列を一つにして渡す
			this.saveFileText(exportPath, sb.ToString());
			// Shown even if saveFileText hit an error, because that method reports failures itself
			// and returns normally.
			System.Windows.Forms.MessageBox.Show("集計結果を" + exportPath + "に保存しました", "CSVファイル保存完了");
			
			return;
		}

		/// <summary>
		/// CSVファイル名取得用現在時刻文字列
		/// </summary>
		/// <returns></returns>
		private string getCurTimeStr(){
			// Local time as 14 digits (year, month, day, hour, minute, second), used only for the
			// default CSV name.
			return DateTime.Now.ToString("yyyyMMddHHmmss");
		}
		
		/// <summary>
		/// テキストファイル保存
		/// </summary>
		/// <param name="fpath"></param>
		/// <param name="str"></param>
		private void saveFileText(string fpath, string str) {
			System.IO.StreamWriter sw = null;
			try {
				// Overwrites any existing file and writes it in Shift-JIS.
				sw = new System.IO.StreamWriter(fpath, false, System.Text.Encoding.GetEncoding("shift_jis"));
				sw.Write(str);
				// The finally block still runs after this return, closing and flushing the writer.
				return;
			} catch(System.Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.ToString());
				return;
			} finally {
				if(sw != null) {
					sw.Close();
				}
			}
		}
	}
}
