/*
 * Drives the main counter form through its private controls by reflection: it fills the source
 * folder, clicks the run button and reads the grid. It also checks how the settings file is read
 * and saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SLCounter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormSLCounterTests {

	internal static string TempDir() {
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>
	/// Reads only non-public instance fields. A wrong name or a public field makes GetField return
	/// null, and the call throws.
	/// </summary>
	internal static T Field<T>(object owner, string name) {
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	// PerformClick does nothing on a window that is not shown, so the protected OnClick is raised.
	internal static void Click(Control control) {
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
	}

	private static string[][] Rows(DataGridView grid) {
		// Takes cells 1 and 3 to 6 of each row, trimmed, which the assertions read as name, total,
		// code, comment and blank.
		return grid.Rows.Cast<DataGridViewRow>()
			.Select(r => new[] { 1, 3, 4, 5, 6 }.Select(c => r.Cells[c].Value.ToString().Trim()).ToArray())
			.ToArray();
	}

	[Fact]
	public void ExecCountsTheFolderIntoTheGridWithTheTotalRowFirst() {
		string dir = TempDir();
		File.WriteAllText(Path.Combine(dir, "A.java"), "int a; // x\n\n/* c */\n");
		Directory.CreateDirectory(Path.Combine(dir, "sub"));
		File.WriteAllText(Path.Combine(dir, "sub", "B.c"), "x = 1;\ny = 2;\n");
		using(FormSLCounter form = new FormSLCounter()) {
			Field<TextBox>(form, "textBoxSourceDir").Text = dir;
			DataGridView grid = Field<DataGridView>(form, "dataGridView");

			Click(Field<Button>(form, "buttonExec"));
			// A.java has one code, one blank and one comment line, and B.c has two code lines, so
			// the total row is 5, 3, 1, 1.
			Assert.Equal(new[] {
				new[] { "合 計", "5", "3", "1", "1" },
				new[] { "A.java", "3", "1", "1", "1" },
				new[] { "B.c", "2", "2", "0", "0" } }, Rows(grid));
			Assert.Equal(Path.Combine(dir, "sub", "B.c"), grid.Rows[2].Cells[1].ToolTipText);

			Field<CheckBox>(form, "checkBoxContainSubDir").Checked = false;
			Click(Field<Button>(form, "buttonExec"));
			Assert.Equal(new[] {
				new[] { "合 計", "3", "1", "1", "1" },
				new[] { "A.java", "3", "1", "1", "1" } }, Rows(grid));
		}
	}

	[Fact]
	public void ConfIsReadByKeyAndSavedOnlyIntoKeysAlreadyThere() {
		string conf = Path.Combine(TempDir(), "SLCounter.conf");
		File.WriteAllText(conf, "# ExecEditor=no\nExecEditor=vi a=b\nJAVA=Y\n");
		using(FormSLCounter form = new FormSLCounter()) {
			string[][] confInfo = form.readConfig(conf);
			Assert.Equal("vi a=b", form.getConfInfo(confInfo, "ExecEditor"));
			Assert.Equal("", form.getConfInfo(confInfo, "CS"));
			// A missing file also gives an empty value instead of an error.
			Assert.Equal("", form.getConfInfo(form.readConfig(conf + ".none"), "JAVA"));

			// JAVA exists and is rewritten in place. CS is absent and is not appended, and the
			// other lines stay unchanged.
			form.saveConfInfo(conf, "JAVA", "N");
			form.saveConfInfo(conf, "CS", "Y");
			Assert.Equal(new[] { "# ExecEditor=no", "ExecEditor=vi a=b", "JAVA=N" }, File.ReadAllLines(conf));
		}
	}
}
