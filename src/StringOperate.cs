using System.Drawing;
using System.Windows.Forms;

namespace Interop.Office.Core
{
	internal static class StringOperate
	{
		/// <summary>
		/// Puts a dialog that has just been resized back in the middle of its owner, or of the
		/// screen's working area when it has none.
		/// </summary>
		internal static void CenterForm(Form form)
		{
			Rectangle area = (form.Owner != null) ? form.Owner.Bounds : Screen.FromControl(form).WorkingArea;
			form.Location = new Point(area.X + (area.Width - form.Width) / 2, area.Y + (area.Height - form.Height) / 2);
		}
	}
}
