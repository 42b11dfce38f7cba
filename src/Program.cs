/*
 * Starts the program from the command line. It builds the chosen chart dialog, shows it modally
 * and returns exit code 1 only for unusable arguments. A cancelled dialog still returns 0.
 */
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
	internal static class Program
	{
		/// <summary>
		/// 1|2|4 value value opens Chain_B_DX, 3 teeth opens Chain_C_f2; on OK the result is printed.
		/// </summary>
		[STAThread]
		private static int Main(string[] args)
		{
			Form dialog = null;
			int teeth;
			if (args.Length == 3 && (args[0] == "1" || args[0] == "2" || args[0] == "4"))
			{
				// Convert.ToInt32 cannot fail here, because args[0] has already been checked to be
				// 1, 2 or 4.
				dialog = new Chain_B_DX(Convert.ToInt32(args[0]), args[1], args[2]);
			}
			else if (args.Length == 2 && args[0] == "3" && int.TryParse(args[1], out teeth))
			{
				dialog = new Chain_C_f2(teeth);
			}
			if (dialog == null)
			{
				Console.WriteLine("usage: Interop.Office.Core.exe 1|2|4 <value> <value> | 3 <teeth>");
				return 1;
			}
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The string indexer looks only at the form's direct children, so txtB_Result must
				// sit directly on the form.
				Console.WriteLine(dialog.Controls["txtB_Result"].Text);
			}
			return 0;
		}
	}
}
