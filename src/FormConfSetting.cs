/*
 * Edits the counter's settings: the caller fills the public fields, the Load handler copies them
 * into the text box and check boxes, and the OK handler copies the controls back into the same
 * fields. The fields are the only data passed in and out. They must be set before the form is
 * shown, because values set after Load do not reach the screen. Cancel has no handler, so the
 * fields keep what the caller set, and the caller tells the two cases apart by DialogResult.
 */
using System;
using System.Windows.Forms;

namespace SLCounter{
	/// <summary>
	/// 環境設定ダイアログ
	/// </summary>
	public class FormConfSetting : System.Windows.Forms.Form{

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelEditor;
		private System.Windows.Forms.TextBox textBoxEditor;
		private System.Windows.Forms.CheckBox checkBoxJava;
		private System.Windows.Forms.CheckBox checkBoxCCpl;
		private System.Windows.Forms.CheckBox checkBoxCS;
		private System.Windows.Forms.CheckBox checkBoxH;
		private System.Windows.Forms.CheckBox checkBoxJSP;
		private System.Windows.Forms.CheckBox checkBoxContainSubDir;
		private System.Windows.Forms.CheckBox checkBoxExecOnLoad;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.labelEditor = new System.Windows.Forms.Label();
			this.textBoxEditor = new System.Windows.Forms.TextBox();
			this.checkBoxJava = new System.Windows.Forms.CheckBox();
			this.checkBoxCCpl = new System.Windows.Forms.CheckBox();
			this.checkBoxCS = new System.Windows.Forms.CheckBox();
			this.checkBoxH = new System.Windows.Forms.CheckBox();
			this.checkBoxJSP = new System.Windows.Forms.CheckBox();
			this.checkBoxContainSubDir = new System.Windows.Forms.CheckBox();
			this.checkBoxExecOnLoad = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelEditor
			// 
			this.labelEditor.AutoSize = true;
			this.labelEditor.Location = new System.Drawing.Point(12, 15);
			this.labelEditor.Name = "labelEditor";
			this.labelEditor.Size = new System.Drawing.Size(41, 12);
			this.labelEditor.TabIndex = 0;
			this.labelEditor.Text = "エディタ";
			// 
			// textBoxEditor
			// 
			this.textBoxEditor.Location = new System.Drawing.Point(70, 12);
			this.textBoxEditor.Name = "textBoxEditor";
			this.textBoxEditor.Size = new System.Drawing.Size(380, 19);
			this.textBoxEditor.TabIndex = 1;
			// 
			// checkBoxJava
			// 
			this.checkBoxJava.AutoSize = true;
			this.checkBoxJava.Location = new System.Drawing.Point(14, 45);
			this.checkBoxJava.Name = "checkBoxJava";
			this.checkBoxJava.Size = new System.Drawing.Size(92, 16);
			this.checkBoxJava.TabIndex = 2;
			this.checkBoxJava.Text = "JAVA(*.java)";
			this.checkBoxJava.UseVisualStyleBackColor = true;
			// 
			// checkBoxCCpl
			// 
			this.checkBoxCCpl.AutoSize = true;
			this.checkBoxCCpl.Location = new System.Drawing.Point(112, 45);
			this.checkBoxCCpl.Name = "checkBoxCCpl";
			this.checkBoxCCpl.Size = new System.Drawing.Size(108, 16);
			this.checkBoxCCpl.TabIndex = 3;
			this.checkBoxCCpl.Text = "C/C++(*.c,*.cpp)";
			this.checkBoxCCpl.UseVisualStyleBackColor = true;
			// 
			// checkBoxCS
			// 
			this.checkBoxCS.AutoSize = true;
			this.checkBoxCS.Location = new System.Drawing.Point(226, 45);
			this.checkBoxCS.Name = "checkBoxCS";
			this.checkBoxCS.Size = new System.Drawing.Size(66, 16);
			this.checkBoxCS.TabIndex = 4;
			this.checkBoxCS.Text = "C#(*.cs)";
			this.checkBoxCS.UseVisualStyleBackColor = true;
			// 
			// checkBoxH
			// 
			this.checkBoxH.AutoSize = true;
			this.checkBoxH.Location = new System.Drawing.Point(298, 45);
			this.checkBoxH.Name = "checkBoxH";
			this.checkBoxH.Size = new System.Drawing.Size(72, 16);
			this.checkBoxH.TabIndex = 5;
			this.checkBoxH.Text = "ヘッダ(*.h)";
			this.checkBoxH.UseVisualStyleBackColor = true;
			// 
			// checkBoxJSP
			// 
			this.checkBoxJSP.AutoSize = true;
			this.checkBoxJSP.Location = new System.Drawing.Point(376, 45);
			this.checkBoxJSP.Name = "checkBoxJSP";
			this.checkBoxJSP.Size = new System.Drawing.Size(76, 16);
			this.checkBoxJSP.TabIndex = 6;
			this.checkBoxJSP.Text = "JSP(*.jsp)";
			this.checkBoxJSP.UseVisualStyleBackColor = true;
			// 
			// checkBoxContainSubDir
			// 
			this.checkBoxContainSubDir.AutoSize = true;
			this.checkBoxContainSubDir.Location = new System.Drawing.Point(14, 70);
			this.checkBoxContainSubDir.Name = "checkBoxContainSubDir";
			this.checkBoxContainSubDir.Size = new System.Drawing.Size(166, 16);
			this.checkBoxContainSubDir.TabIndex = 7;
			this.checkBoxContainSubDir.Text = "下位ディレクトリのソースも含む";
			this.checkBoxContainSubDir.UseVisualStyleBackColor = true;
			// 
			// checkBoxExecOnLoad
			// 
			this.checkBoxExecOnLoad.AutoSize = true;
			this.checkBoxExecOnLoad.Location = new System.Drawing.Point(14, 95);
			this.checkBoxExecOnLoad.Name = "checkBoxExecOnLoad";
			this.checkBoxExecOnLoad.Size = new System.Drawing.Size(196, 16);
			this.checkBoxExecOnLoad.TabIndex = 8;
			this.checkBoxExecOnLoad.Text = "起動時に前回のディレクトリを集計する";
			this.checkBoxExecOnLoad.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(294, 125);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(375, 125);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 25);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormConfSetting
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightYellow;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(464, 162);
			this.Controls.Add(this.labelEditor);
			this.Controls.Add(this.textBoxEditor);
			this.Controls.Add(this.checkBoxJava);
			this.Controls.Add(this.checkBoxCCpl);
			this.Controls.Add(this.checkBoxCS);
			this.Controls.Add(this.checkBoxH);
			this.Controls.Add(this.checkBoxJSP);
			this.Controls.Add(this.checkBoxContainSubDir);
			this.Controls.Add(this.checkBoxExecOnLoad);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "環境設定";
			this.Load += new System.EventHandler(this.FormConfSetting_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		// エディタのパス
		public string editorPath;
		// JAVAソースの集計実行
		public bool selJAVA;
		// C/C++ソースの集計実行
		public bool selCCPls;
		// C#ソースの集計実行
		public bool selCS;
		// ヘッダの集計実行
		public bool selH;
		// JSPファイルの集計実行
		public bool selJSP;
		// 起動時に前回のディレクトリを集計
		public bool selExecOnLoad;
		// 下位ディレクトリ有効フラグ
		public bool selContainsLowerDir;

		public FormConfSetting() {
			InitializeComponent();
		}

		/// <summary>
		/// ロード時：設定値を画面に表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormConfSetting_Load(object sender, System.EventArgs e) {
			// Runs once, when the form is first shown. A null editorPath leaves the text box
			// empty.
			this.textBoxEditor.Text = this.editorPath;
			this.checkBoxJava.Checked = this.selJAVA;
			this.checkBoxCCpl.Checked = this.selCCPls;
			this.checkBoxCS.Checked = this.selCS;
			this.checkBoxH.Checked = this.selH;
			this.checkBoxJSP.Checked = this.selJSP;
			this.checkBoxContainSubDir.Checked = this.selContainsLowerDir;
			this.checkBoxExecOnLoad.Checked = this.selExecOnLoad;
		}

		/// <summary>
		/// OKボタン：画面の値を設定値に反映（DialogResult.OKで閉じる）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, System.EventArgs e) {
			// This runs before the form closes with DialogResult.OK, which comes from the button's
			// DialogResult property. By the time the caller sees OK, the fields already hold the
			// edited values.
			this.editorPath = this.textBoxEditor.Text;
			this.selJAVA = this.checkBoxJava.Checked;
			this.selCCPls = this.checkBoxCCpl.Checked;
			this.selCS = this.checkBoxCS.Checked;
			this.selH = this.checkBoxH.Checked;
			this.selJSP = this.checkBoxJSP.Checked;
			this.selContainsLowerDir = this.checkBoxContainSubDir.Checked;
			this.selExecOnLoad = this.checkBoxExecOnLoad.Checked;
		}
	}
}
