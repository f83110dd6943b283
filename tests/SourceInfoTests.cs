/*
 * Checks the line counts of SourceInfo on small files, where the extension picks the comment marks
 * and the bytes pick the encoding.
 */
using System.IO;
using System.Text;
using SLCounter;
using Xunit;

public class SourceInfoTests {

	// [0] 全行数，[1] ソースコード行数，[2] コメント行数，[3] 空行数
	private static int[] Count(string name, byte[] data) {
		string path = Path.Combine(FormSLCounterTests.TempDir(), name);
		File.WriteAllBytes(path, data);
		return SourceInfo.getSourceInfo(path);
	}

	[Fact]
	public void EachLineIsCodeCommentOrBlank() {
		string src = "int a = 1; /* start\n"
			+ "   middle\n"
			+ "\t\n"
			+ "end */ int b = 2;\n"
			+ "s = \"a\\\"/*b//\";\n"
			+ "// line\n"
			+ "\n"
			+ "y = 2;";
		Assert.Equal(new[] { 8, 4, 2, 2 }, Count("A.java", Encoding.ASCII.GetBytes(src)));
	}

	[Fact]
	public void JspCommentsCountOnlyInJspFiles() {
		byte[] src = Encoding.ASCII.GetBytes("<%-- a\n\n--%>\n<!-- c --> <p>x</p>\n<!-- d -->\n");
		Assert.Equal(new[] { 5, 1, 3, 1 }, Count("A.jsp", src));
		Assert.Equal(new[] { 5, 4, 0, 1 }, Count("A.java", src));
	}

	[Fact]
	public void EncodingIsDetectedBeforeTheLinesAreRead() {
		Encoding sjis = Encoding.GetEncoding("shift_jis");
		Assert.Equal(new[] { 3, 2, 1, 0 }, Count("S.java", sjis.GetBytes("String s = \"表\"; /* a\nb */\nx = 1;\n")));
		Encoding jis = Encoding.GetEncoding("iso-2022-jp");
		Assert.Equal(new[] { 2, 2, 0, 0 }, Count("J.c", jis.GetBytes("s = \"◆/*\";\nt = 1;\n")));
		// The BOM leaves the first line empty, so it is counted as blank, not code.
		Assert.Equal(new[] { 2, 1, 0, 1 }, Count("U.cs", new byte[] { 0xEF, 0xBB, 0xBF, (byte)'\n', (byte)'x', (byte)';', (byte)'\n' }));
	}
}
