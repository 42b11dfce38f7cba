/*
 * Tests the chart dialogs by building them as Program does, showing them and raising picture-box
 * mouse events through reflection. Each test then compares the result text.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Interop.Office.Core
{
	public class ChartTests
	{
		public ChartTests()
		{
			// xUnit makes a new instance for each test, so the chart folder is reset before every
			// dialog is built.
			AllData.StartUpPath = AppDomain.CurrentDomain.BaseDirectory;
		}

		/// <summary>
		/// Shows the dialog, created as the start creates it, raises the picture box's MouseMove,
		/// then the given clicks, and returns the result text.
		/// </summary>
		private static string Read(Form dialog, params int[] clickXY)
		{
			dialog.Show();
			try
			{
				Control pictureBox = dialog.Controls["pictureBox1"];
				// The tests that pass no clicks expect their whole result from this single move.
				Raise(pictureBox, "OnMouseMove", 1, 1);
				// clickXY holds x, y pairs, so an odd count runs past the end of the array.
				for (int i = 0; i < clickXY.Length; i += 2)
				{
					Raise(pictureBox, "OnMouseClick", clickXY[i], clickXY[i + 1]);
				}
				return dialog.Controls["txtB_Result"].Text;
			}
			finally
			{
				dialog.Close();
			}
		}

		private static void Raise(Control control, string method, int x, int y)
		{
			// The handlers are protected, so they are reached through reflection, and Invoke still
			// dispatches to the dialog's override.
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[1]
			{
				new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)
			});
		}

		[Theory]
		[InlineData(1, "3", "100", "16A")]
		[InlineData(2, "3", "1000", "08B")]
		[InlineData(4, "4", "16", "油池润滑或油盘飞溅润滑")]
		public void PointOnChartGivesArea(int type, string value1, string value2, string expected)
		{
			Assert.Equal(expected, Read(new Chain_B_DX(type, value1, value2)));
		}

		[Fact]
		public void ClickStepsOffGridLineAndWhiteGivesNothing()
		{
			Assert.Equal("16A", Read(new Chain_B_DX(1, "", ""), 274, 189));
			Assert.Equal("", Read(new Chain_B_DX(1, "3", "100"), 60, 30));
		}

		[Theory]
		[InlineData(1, "0.05", "100")]
		[InlineData(1, "700", "100")]
		[InlineData(1, "abc", "100")]
		[InlineData(4, "25", "16")]
		public void ValueOffChartGivesNoResult(int type, string value1, string value2)
		{
			Assert.Equal("", Read(new Chain_B_DX(type, value1, value2)));
		}

		[Fact]
		public void ClosingDialogReleasesChart()
		{
			foreach (Form dialog in new Form[] { new Chain_B_DX(1, "3", "100"), new Chain_C_f2(25) })
			{
				PictureBox pictureBox = (PictureBox)dialog.Controls["pictureBox1"];
				dialog.Show();
				Image image = pictureBox.Image;
				dialog.Close();
				// A disposed GDI+ image throws ArgumentException on Width, which shows that Close
				// released it.
				Assert.Throws<ArgumentException>(() => image.Width);
			}
		}

		[Fact]
		public void FactorIsReadOffCurve()
		{
			Assert.InRange(float.Parse(Read(new Chain_C_f2(25))), 0.71f, 0.77f);
			// Seventy teeth fall off the curve, so no factor is given.
			Assert.Equal("", Read(new Chain_C_f2(70)));
		}
	}
}
