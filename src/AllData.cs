using System.Windows.Forms;

namespace Interop.Office.Core
{
	/// <summary>
	/// Data shared by the dialogs: the program's start-up folder, under which RENLADOR\chain\IMG\
	/// holds the charts.
	/// </summary>
	internal static class AllData
	{
		internal static string StartUpPath = Application.StartupPath;
	}
}
