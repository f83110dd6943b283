/*
 * Counts the lines of one source file as code, comment or blank. getSourceInfo reads the whole
 * file, picks an encoding from its bytes with getEncoding and isEucJp, and chooses the comment
 * marks by extension. It then classifies each line with getLineKind, which uses getBlockMark to
 * find block comment openings. The end mark of an unclosed block comment is passed by reference
 * from line to line, so a comment that spans lines is followed across them.
 */
using System;

namespace SLCounter{
	/// <summary>
	/// ソースファイル1本の行数集計
	/// </summary>
	public class SourceInfo {

		// ブロックコメントの開始記号と終了記号
		private static readonly string[][] BlockMarks = new string[][] {
			new string[]{"/*", "*/"}
		};
		// JSPのブロックコメントの開始記号と終了記号
		private static readonly string[][] JspBlockMarks = new string[][] {
			new string[]{"/*", "*/"},
			new string[]{"<%--", "--%>"},
			new string[]{"<!--", "-->"}
		};

		/// <summary>
		/// ソースファイルの行数集計
		/// </summary>
		/// <param name="fname"></param>
		/// <returns>[0] 全行数，[1] ソースコード行数，[2] コメント行数，[3] 空行数</returns>
		public static int[] getSourceInfo(string fname) {
			int[] sct = new int[4];
			System.IO.StreamReader reader = null;
			try {
				byte[] data = System.IO.File.ReadAllBytes(fname);
				reader = new System.IO.StreamReader(new System.IO.MemoryStream(data), getEncoding(data));
				string[][] marks = BlockMarks;
				if(fname.ToLower().EndsWith(".jsp")) {
					marks = JspBlockMarks;
				}
				// 閉じていないブロックコメントの終了記号（コメント外ならnull）
				string endMark = null;
				string strLine = null;
				while((strLine = reader.ReadLine()) != null) {
					sct[0]++;
					// getLineKind returns 1 to 3, the same indexes as the result array, so each
					// line adds to the total and to exactly one kind.
					sct[getLineKind(strLine, marks, ref endMark)]++;
				}
			} catch(System.Exception ex) {
				// Any read or decode failure is shown to the user, and all four counts come back
				// as zero instead of partial counts.
				System.Windows.Forms.MessageBox.Show(ex.Message);
				return new int[4];
			} finally {
				if(reader != null) {
					reader.Close();
				}
			}
			return sct;
		}

		/// <summary>
		/// 1行の種別判定
		/// </summary>
		/// <param name="line"></param>
		/// <param name="marks"></param>
		/// <param name="endMark">前の行から続くブロックコメントの終了記号。次の行へ引き継ぐ</param>
		/// <returns>1：ソースコード行，2：コメント行，3：空行</returns>
		private static int getLineKind(string line, string[][] marks, ref string endMark) {
			bool hasCode = false;
			bool hasComment = false;
			int pos = 0;
			while(pos < line.Length) {
				char c = line[pos];
				if(endMark != null) {
					// ブロックコメント中
					if(string.CompareOrdinal(line, pos, endMark, 0, endMark.Length) == 0) {
						pos += endMark.Length;
						endMark = null;
						hasComment = true;
						continue;
					}
					// Whitespace inside a block comment does not count, so a blank line in the
					// middle of a comment is counted as blank.
					if(!char.IsWhiteSpace(c)) {
						hasComment = true;
					}
					pos++;
					continue;
				}
				if(char.IsWhiteSpace(c)) {
					pos++;
					continue;
				}
				// 行コメントは行末まで
				if(string.CompareOrdinal(line, pos, "//", 0, 2) == 0) {
					hasComment = true;
					break;
				}
				string[] mark = getBlockMark(line, pos, marks);
				if(mark != null) {
					pos += mark[0].Length;
					endMark = mark[1];
					hasComment = true;
					continue;
				}
				hasCode = true;
				pos++;
				// Comment marks inside a literal are skipped. A backslash skips the next
				// character, and an unclosed literal runs to the line end, where pos may pass
				// Length and end the loop.
				if(c == '"' || c == '\'') {
					// 文字列・文字リテラルは閉じ引用符か行末まで
					while(pos < line.Length && line[pos] != c) {
						if(line[pos] == '\\') {
							pos++;
						}
						pos++;
					}
					pos++;
				}
			}
			if(hasCode) {
				return 1;
			}
			if(hasComment) {
				return 2;
			}
			return 3;
		}

		/// <summary>
		/// 指定位置から始まるブロックコメントの記号取得
		/// </summary>
		/// <param name="line"></param>
		/// <param name="pos"></param>
		/// <param name="marks"></param>
		/// <returns>開始記号と終了記号（ブロックコメントが始まらなければnull）</returns>
		private static string[] getBlockMark(string line, int pos, string[][] marks) {
			for(int i = 0; i < marks.Length; i++) {
				if(string.CompareOrdinal(line, pos, marks[i][0], 0, marks[i][0].Length) == 0) {
					return marks[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 文字コード判定（JIS，UTF-8，EUC，Shift_JISの順）
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static System.Text.Encoding getEncoding(byte[] data) {
			// Any ESC byte selects iso-2022-jp. The strict UTF-8 decoder throws on an invalid
			// sequence, so any file that decodes, including pure ASCII, is read as UTF-8.
			if(Array.IndexOf(data, (byte)0x1B) >= 0) {
				return System.Text.Encoding.GetEncoding("iso-2022-jp");
			}
			try {
				new System.Text.UTF8Encoding(false, true).GetCharCount(data);
				return System.Text.Encoding.UTF8;
			} catch(System.Text.DecoderFallbackException) {
			}
			if(isEucJp(data)) {
				return System.Text.Encoding.GetEncoding("euc-jp");
			}
			return System.Text.Encoding.GetEncoding("shift_jis");
		}

		/// <summary>
		/// 0x80以上のバイトがすべてEUC-JPの文字として正しいか？
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static bool isEucJp(byte[] data) {
			for(int i = 0; i < data.Length; i++) {
				int b = data[i];
				if(b < 0x80) {
					continue;
				}
				// 後続バイト数と後続バイトの上限
				int trail = 1;
				int max = 0xFE;
				if(b == 0x8E) {
					max = 0xDF;
				} else if(b == 0x8F) {
					trail = 2;
				} else if(b < 0xA1 || b > 0xFE) {
					return false;
				}
				for(int t = 0; t < trail; t++) {
					i++;
					if(i >= data.Length || data[i] < 0xA1 || data[i] > max) {
						return false;
					}
				}
			}
			return true;
		}
	}
}
