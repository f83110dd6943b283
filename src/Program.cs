/*
 * Starts the application with visual styles enabled and runs the main counter form.
 */
using System;
using System.Windows.Forms;

namespace SLCounter{
	/// <summary>
	/// SLCounterの起動
	/// </summary>
	static class Program {
		[STAThread]
		static void Main() {
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.Run(new FormSLCounter());
		}
	}
}
