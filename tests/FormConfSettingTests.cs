/*
 * Checks that the settings dialog copies its controls back into the public fields on OK and leaves
 * them as set on Cancel.
 */
using System.Windows.Forms;
using SLCounter;
using Xunit;

public class FormConfSettingTests {

	// 呼び出し元と同じく項目を設定して表示し、画面を変えてからボタンを押す
	private static FormConfSetting ShowEditAndClick(string buttonName) {
		// Show raises Load, which copies these fields into the controls. Each edit below differs
		// from the field that was set, so each assertion shows which side its value came from.
		FormConfSetting dialog = new FormConfSetting();
		dialog.editorPath = "vi";
		dialog.selJAVA = true;
		dialog.selExecOnLoad = false;
		dialog.Show();
		((TextBox)dialog.Controls.Find("textBoxEditor", true)[0]).Text = "emacs";
		((CheckBox)dialog.Controls.Find("checkBoxJava", true)[0]).Checked = false;
		((CheckBox)dialog.Controls.Find("checkBoxExecOnLoad", true)[0]).Checked = true;
		FormSLCounterTests.Click(dialog.Controls.Find(buttonName, true)[0]);
		return dialog;
	}

	[Fact]
	public void OkTakesTheEditedValues() {
		using(FormConfSetting dialog = ShowEditAndClick("buttonOK")) {
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal("emacs", dialog.editorPath);
			Assert.False(dialog.selJAVA);
			Assert.True(dialog.selExecOnLoad);
		}
	}

	[Fact]
	public void CancelKeepsTheValuesSetBefore() {
		using(FormConfSetting dialog = ShowEditAndClick("buttonCancel")) {
			Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
			Assert.Equal("vi", dialog.editorPath);
			Assert.True(dialog.selJAVA);
			Assert.False(dialog.selExecOnLoad);
		}
	}
}
