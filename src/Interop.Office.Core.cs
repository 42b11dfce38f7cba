/*
 * Two dialog forms read values off chain chart images. Chain_B_DX loads the chart chosen by iType
 * and turns the two given numbers into pixel coordinates with piecewise-linear lookup tables. It
 * draws red guide lines and samples the pixel color where they cross, which names a chain code or
 * lubrication method in a combo box. Chain_C_f2 finds the column for a tooth count, scans down it
 * for the first pixel whose red channel exceeds 248, and turns that row back into a factor in a
 * text box. In both forms the picture box's MouseMove handler drives the work and unhooks itself
 * after a fixed number of passes, and the image opened in Load is disposed with the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Interop.Office.Core
{
	/// <summary>
	/// The dialog's behaviour is selected by iType: 1 and 2 decode chain codes and 4 decodes a
	/// lubrication method; any other value loads a chart but fills no list and decodes nothing.
	/// </summary>
	internal class Chain_B_DX : Form
	{
		/// <summary>
		/// Chooses the chart file, the lookup tables used in MouseMove and the color decoder used
		/// in the click handler.
		/// </summary>
		internal int iType;

		/// <summary>
		/// Text of the vertical-axis value (power, or chain speed for iType 4); it must parse as a
		/// number for the horizontal guide line to be drawn.
		/// </summary>
		internal string s_Pd;

		/// <summary>
		/// Text of the horizontal-axis value (speed, or chain number for iType 4), parsed the same
		/// way.
		/// </summary>
		internal string s_V1;

		/// <summary>
		/// Counts MouseMove passes; once it passes 10 the handler unhooks, so the lines are drawn
		/// and the crossing decoded 11 times at most.
		/// </summary>
		private int Drawtimes;

		private IDisposable components;

		private PictureBox pictureBox1;

		private Label label1;

		private Button button1;

		private Button button2;

		private TextBox textR;

		private TextBox textG;

		private TextBox textB;

		private TextBox txt_x;

		private TextBox txt_y;

		/// <summary>
		/// Holds the decoded result; internal so code outside the form can read it, and as a
		/// drop-down it also lets the user pick an item by hand.
		/// </summary>
		internal ComboBox txtB_Result;

		/// <summary>
		/// Written with backslashes; Load swaps them for the platform separator before opening the
		/// file.
		/// </summary>
		internal string chainStartPath
		{
			get
			{
				return AllData.StartUpPath + "\\RENLADOR\\chain\\";
			}
		}

		internal Chain_B_DX(int itype, string strpd, string strV1)
		{
			s_V1 = "";
			// InitializeComponent must run first because it creates txtB_Result, which the item
			// lists below are added to.
			InitializeComponent();
			iType = itype;
			if (itype == 1)
			{
				// Back_A has no color range for 36A, so a click never selects it.
				txtB_Result.Items.AddRange(new object[11]
				{
					"48A",
					"40A",
					"36A",
					"32A",
					"28A",
					"24A",
					"20A",
					"16A",
					"12A",
					"10A",
					"08A"
				});
			}
			else if (itype == 2)
			{
				// Back_B has no color range for 72B, 64B or 56B, so a click never selects them.
				txtB_Result.Items.AddRange(new object[15]
				{
					"72B",
					"64B",
					"56B",
					"48B",
					"40B",
					"32B",
					"28B",
					"24B",
					"20B",
					"16B",
					"12B",
					"10B",
					"08B",
					"06B",
					"05B"
				});
			}
			else if (itype == 4)
			{
				txtB_Result.Items.AddRange(new object[4]
				{
					"用油壶或油刷定期人工润滑",
					"滴油润滑",
					"油池润滑或油盘飞溅润滑",
					"油泵压力供油润滑,带过滤器"
				});
			}
			s_Pd = strpd;
			s_V1 = strV1;
		}

		private void Chain_B_DX_Load(object sender, EventArgs e)
		{
			Image image = Image.FromFile((chainStartPath + "IMG\\" + iType + ".gif").Replace('\\', System.IO.Path.DirectorySeparatorChar));
			if (image != null)
			{
				// The picture box and form are sized to the image; the extra 68 pixels of height
				// leave room for the label, combo and buttons anchored to the bottom.
				pictureBox1.Width = image.Width;
				pictureBox1.Height = image.Height;
				base.Width = pictureBox1.Width + 10;
				base.Height = pictureBox1.Height + 68;
				pictureBox1.Image = image;
			}
			// The caption names the power and speed to click; type 4 swaps in chain speed and
			// chain number and relabels the result.
			Text = "请点击 功率为:" + s_Pd + "  转速为: " + s_V1 + " 的点!";
			if (iType == 4)
			{
				Text = "请点击 链条速度为:" + s_Pd + "  链号为: " + s_V1 + " 的点!";
				label1.Text = "您选择的润滑方式:";
			}
			StringOperate.CenterForm(FindForm());
		}

		/// <summary>
		/// Handles real clicks and the synthetic ones raised by GetPoint_*. When the color matches
		/// no range it steps one pixel down and right and retries, sampling at most 10 pixels: a
		/// miss at (200, 150) tries (201, 151) through (209, 159).
		/// </summary>
		private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
		{
			int x = e.X;
			int y = e.Y;
			int attempts = 1;
			txt_x.Text = x.ToString();
			txt_y.Text = y.ToString();
			while (true)
			{
				Bitmap bitmap = (Bitmap)pictureBox1.Image;
				// Stepping can leave the image; this check ends the search instead of letting
				// GetPixel throw.
				if (bitmap != null && x >= 0 && y >= 0 && x < bitmap.Width && y < bitmap.Height)
				{
					Color pixel = bitmap.GetPixel(x, y);
					int r = pixel.R;
					int g = pixel.G;
					int b = pixel.B;
					textR.Text = r.ToString();
					textG.Text = g.ToString();
					textB.Text = b.ToString();
					if (iType == 1)
					{
						txtB_Result.Text = Back_A(r, g, b);
					}
					else if (iType == 2)
					{
						txtB_Result.Text = Back_B(r, g, b);
					}
					else if (iType == 4)
					{
						txtB_Result.Text = Back_D(r, g, b);
					}
					// attempts is compared before it is incremented, so the test first succeeds on
					// the 10th sample.
					if (txtB_Result.Text != "" || attempts++ >= 10)
					{
						break;
					}
					x++;
					y++;
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Tests strict per-channel ranges in order and returns the first match, or an empty string
		/// that makes the click handler keep stepping. For example (252, 220, 190) passes the first
		/// test and gives 48A, while R = 250 fails it because every bound is exclusive.
		/// </summary>
		private string Back_A(int R, int G, int B)
		{
			if (R > 250 && G > 210 && G < 230 && B > 180 && B < 200)
			{
				return "48A";
			}
			if (R > 210 && R < 220 && G > 250 && B > 185 && B < 200)
			{
				return "40A";
			}
			if (R > 190 && R < 200 && G > 250 && B > 242 && B < 252)
			{
				return "32A";
			}
			if (R > 160 && R < 170 && G > 220 && G < 230 && B > 250)
			{
				return "28A";
			}
			if (R > 240 && R < 252 && G > 190 && G < 206 && B > 250)
			{
				return "24A";
			}
			if (R > 250 && G > 240 && G < 250 && B > 110 && B < 130)
			{
				return "20A";
			}
			if (R > 135 && R < 145 && G > 250 && B > 170 && B < 182)
			{
				return "16A";
			}
			if (R > 250 && G > 170 && G < 180 && B > 210 && B < 220)
			{
				return "12A";
			}
			if (R > 190 && R < 200 && G > 198 && G < 208 && B > 250)
			{
				return "10A";
			}
			if (R > 250 && G > 248 && B > 190 && B < 198)
			{
				return "08A";
			}
			return "";
		}

		/// <summary>
		/// Uses the same nine ranges as Back_A with B suffixes, plus three more for 08B, 06B and
		/// 05B.
		/// </summary>
		private string Back_B(int R, int G, int B)
		{
			if (R > 250 && G > 210 && G < 230 && B > 180 && B < 200)
			{
				return "48B";
			}
			if (R > 210 && R < 220 && G > 250 && B > 185 && B < 200)
			{
				return "40B";
			}
			if (R > 190 && R < 200 && G > 250 && B > 242 && B < 252)
			{
				return "32B";
			}
			if (R > 160 && R < 170 && G > 220 && G < 230 && B > 250)
			{
				return "28B";
			}
			if (R > 240 && R < 252 && G > 190 && G < 206 && B > 250)
			{
				return "24B";
			}
			if (R > 250 && G > 240 && G < 250 && B > 110 && B < 130)
			{
				return "20B";
			}
			if (R > 135 && R < 145 && G > 250 && B > 170 && B < 182)
			{
				return "16B";
			}
			if (R > 250 && G > 170 && G < 180 && B > 210 && B < 220)
			{
				return "12B";
			}
			if (R > 190 && R < 200 && G > 198 && G < 208 && B > 250)
			{
				return "10B";
			}
			if (R > 249 && G > 140 && G < 150 && B > 140 && B < 150)
			{
				return "08B";
			}
			if (R > 135 && R < 144 && G > 220 && G < 230 && B > 190 && B < 200)
			{
				return "06B";
			}
			if (R > 216 && R < 225 && G > 250 && B > 160 & B < 170)
			{
				return "05B";
			}
			return "";
		}

		/// <summary>
		/// Same scheme for the lubrication chart, with four ranges matching the four list items
		/// added for iType 4.
		/// </summary>
		private string Back_D(int R, int G, int B)
		{
			if (R > 245 && G > 195 && G < 205 && B > 250)
			{
				return "用油壶或油刷定期人工润滑";
			}
			if (R > 190 && R < 200 && G > 250 && B > 240 && B < 252)
			{
				return "滴油润滑";
			}
			if (R > 215 && R < 225 && G > 250 && B > 160 && B < 170)
			{
				return "油池润滑或油盘飞溅润滑";
			}
			if (R > 250 && G > 247 && B > 188 && B < 200)
			{
				return "油泵压力供油润滑,带过滤器";
			}
			return "";
		}

		/// <summary>
		/// Any mouse movement over the chart redraws the guide lines and re-decodes the crossing.
		/// Lines drawn through CreateGraphics are not kept when the control repaints, so each pass
		/// draws them again until the handler unhooks.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (iType == 1)
			{
				GetPoint_A(s_Pd, s_V1);
			}
			else if (iType == 2)
			{
				GetPoint_B(s_Pd, s_V1);
			}
			else if (iType == 4)
			{
				GetPoint_D(s_Pd, s_V1);
			}
			Drawtimes++;
			if (Drawtimes > 10)
			{
				pictureBox1.MouseMove -= pictureBox1_MouseMove;
			}
		}

		/// <summary>
		/// Places yText and xText by linear interpolation between neighbouring table entries, draws
		/// a red line for each, then clicks their crossing. Each value array must stay ascending
		/// and the same length as its pixel array; vertical pixels fall as values rise because
		/// screen y grows downward.
		/// </summary>
		private void GetPoint_A(string yText, string xText)
		{
			// yValues[i] is drawn at pixel row yPoints[i].
			float[] yValues = new float[10]
			{
				0.1f,
				0.35f,
				0.5f,
				1f,
				5f,
				10f,
				50f,
				100f,
				500f,
				600f
			};
			int[] yPoints = new int[10]
			{
				277,
				239,
				225,
				211,
				167,
				147,
				101,
				82,
				42,
				26
			};
			// xValues[j] sits at pixel column xPoints[j].
			float[] xValues = new float[9]
			{
				1f,
				5f,
				10f,
				36f,
				50f,
				100f,
				500f,
				1000f,
				5000f
			};
			int[] xPoints = new int[9]
			{
				54,
				129,
				164,
				223,
				241,
				274,
				351,
				385,
				471
			};
			// Zero marks an axis whose value could not be placed.
			int pointY = 0;
			int pointX = 0;
			try
			{
				// Parsed with the current culture. Non-numeric text, a value at or below 0.1
				// (which reaches index -1) or one above 600 leaves pointY at 0; the first two
				// throw exceptions that the empty catch swallows.
				float value = Convert.ToSingle(yText);
				for (int i = 0; i < yValues.Length; i++)
				{
					if (!(value <= yValues[i]))
					{
						continue;
					}
					int upper = i;
					int lower = i - 1;
					float upperValue = yValues[upper];
					float lowerValue = yValues[lower];
					int upperPoint = yPoints[upper];
					int lowerPoint = yPoints[lower];
					// Example: 2 first fits under 5 (i = 4), so with 1 at row 211 and 5 at row
					// 167, pointY = 167 + 44 * (2 - 5) / (1 - 5) = 200; Convert.ToInt16 rounds to
					// the nearest whole number.
					pointY = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (value - upperValue) / (lowerValue - upperValue));
					Graphics graphics = pictureBox1.CreateGraphics();
					// The line spans the plot from the first to the last column in xPoints.
					graphics.DrawLine(new Pen(Color.Red), new Point(54, pointY), new Point(471, pointY));
					graphics.Dispose();
					break;
				}
			}
			catch
			{
			}
			try
			{
				float value = Convert.ToSingle(xText);
				for (int j = 0; j < xValues.Length; j++)
				{
					if (!(value <= xValues[j]))
					{
						continue;
					}
					int upper = j;
					int lower = j - 1;
					float upperValue = xValues[upper];
					float lowerValue = xValues[lower];
					int upperPoint = xPoints[upper];
					int lowerPoint = xPoints[lower];
					// Example: 20 falls between 10 (column 164) and 36 (column 223): 223 + (-59) *
					// (20 - 36) / (10 - 36) is about 186.7, rounded to 187.
					pointX = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (value - upperValue) / (lowerValue - upperValue));
					Graphics graphics = pictureBox1.CreateGraphics();
					// Spans rows 26 to 277, the ends of yPoints.
					graphics.DrawLine(new Pen(Color.Red), new Point(pointX, 26), new Point(pointX, 277));
					graphics.Dispose();
					break;
				}
			}
			catch
			{
			}
			// Only when both axes were placed does a left click at the crossing go to the click
			// handler for decoding.
			if (pointX != 0 && pointY != 0)
			{
				pictureBox1_MouseClick(pictureBox1, new MouseEventArgs(MouseButtons.Left, 1, pointX, pointY, 0));
			}
		}

		/// <summary>
		/// Same tables and steps as GetPoint_A, used for the B chart; a calibration change for
		/// either chart must be made in its own method.
		/// </summary>
		private void GetPoint_B(string yText, string xText)
		{
			float[] yValues = new float[10]
			{
				0.1f,
				0.35f,
				0.5f,
				1f,
				5f,
				10f,
				50f,
				100f,
				500f,
				600f
			};
			int[] yPoints = new int[10]
			{
				277,
				239,
				225,
				211,
				167,
				147,
				101,
				82,
				42,
				26
			};
			float[] xValues = new float[9]
			{
				1f,
				5f,
				10f,
				36f,
				50f,
				100f,
				500f,
				1000f,
				5000f
			};
			int[] xPoints = new int[9]
			{
				54,
				129,
				164,
				223,
				241,
				274,
				351,
				385,
				471
			};
			int pointY = 0;
			int pointX = 0;
			try
			{
				float value = Convert.ToSingle(yText);
				for (int i = 0; i < yValues.Length; i++)
				{
					if (!(value <= yValues[i]))
					{
						continue;
					}
					int upper = i;
					int lower = i - 1;
					float upperValue = yValues[upper];
					float lowerValue = yValues[lower];
					int upperPoint = yPoints[upper];
					int lowerPoint = yPoints[lower];
					pointY = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (value - upperValue) / (lowerValue - upperValue));
					Graphics graphics = pictureBox1.CreateGraphics();
					graphics.DrawLine(new Pen(Color.Red), new Point(54, pointY), new Point(471, pointY));
					graphics.Dispose();
					break;
				}
			}
			catch
			{
			}
			try
			{
				float value = Convert.ToSingle(xText);
				for (int j = 0; j < xValues.Length; j++)
				{
					if (!(value <= xValues[j]))
					{
						continue;
					}
					int upper = j;
					int lower = j - 1;
					float upperValue = xValues[upper];
					float lowerValue = xValues[lower];
					int upperPoint = xPoints[upper];
					int lowerPoint = xPoints[lower];
					pointX = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (value - upperValue) / (lowerValue - upperValue));
					Graphics graphics = pictureBox1.CreateGraphics();
					graphics.DrawLine(new Pen(Color.Red), new Point(pointX, 26), new Point(pointX, 277));
					graphics.Dispose();
					break;
				}
			}
			catch
			{
			}
			if (pointX != 0 && pointY != 0)
			{
				pictureBox1_MouseClick(pictureBox1, new MouseEventArgs(MouseButtons.Left, 1, pointX, pointY, 0));
			}
		}

		/// <summary>
		/// Same interpolation for the lubrication chart, with speeds from 0.15 to 20 and
		/// chain-number columns from 4 to 48; a value at or below the first entry or above the last
		/// again leaves that axis unplaced.
		/// </summary>
		private void GetPoint_D(string yText, string xText)
		{
			float[] yValues = new float[23]
			{
				0.15f,
				0.2f,
				0.3f,
				0.4f,
				0.5f,
				0.6f,
				0.7f,
				0.8f,
				0.9f,
				1f,
				1.5f,
				2f,
				2.5f,
				3f,
				4f,
				5f,
				6f,
				7f,
				8f,
				9f,
				10f,
				15f,
				20f
			};
			int[] yPoints = new int[23]
			{
				569,
				541,
				492,
				458,
				436,
				413,
				394,
				380,
				367,
				357,
				308,
				274,
				244,
				222,
				188,
				166,
				144,
				123,
				109,
				96,
				86,
				43,
				13
			};
			float[] xValues = new float[12]
			{
				4f,
				5f,
				6f,
				8f,
				10f,
				16f,
				20f,
				24f,
				28f,
				32f,
				40f,
				48f
			};
			int[] xPoints = new int[12]
			{
				54,
				94,
				119,
				161,
				194,
				263,
				297,
				325,
				347,
				367,
				400,
				428
			};
			int pointY = 0;
			int pointX = 0;
			try
			{
				float value = Convert.ToSingle(yText);
				for (int i = 0; i < yValues.Length; i++)
				{
					if (!(value <= yValues[i]))
					{
						continue;
					}
					int upper = i;
					int lower = i - 1;
					float upperValue = yValues[upper];
					float lowerValue = yValues[lower];
					int upperPoint = yPoints[upper];
					int lowerPoint = yPoints[lower];
					pointY = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (value - upperValue) / (lowerValue - upperValue));
					Graphics graphics = pictureBox1.CreateGraphics();
					// Lines span columns 54 to 428 and rows 13 to 569, the ends of this chart's
					// tables.
					graphics.DrawLine(new Pen(Color.Red), new Point(54, pointY), new Point(428, pointY));
					graphics.Dispose();
					break;
				}
			}
			catch
			{
			}
			try
			{
				float value = Convert.ToSingle(xText);
				for (int j = 0; j < xValues.Length; j++)
				{
					if (!(value <= xValues[j]))
					{
						continue;
					}
					int upper = j;
					int lower = j - 1;
					float upperValue = xValues[upper];
					float lowerValue = xValues[lower];
					int upperPoint = xPoints[upper];
					int lowerPoint = xPoints[lower];
					pointX = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (value - upperValue) / (lowerValue - upperValue));
					Graphics graphics = pictureBox1.CreateGraphics();
					graphics.DrawLine(new Pen(Color.Red), new Point(pointX, 13), new Point(pointX, 569));
					graphics.Dispose();
					break;
				}
			}
			catch
			{
			}
			if (pointX != 0 && pointY != 0)
			{
				pictureBox1_MouseClick(pictureBox1, new MouseEventArgs(MouseButtons.Left, 1, pointX, pointY, 0));
			}
		}

		/// <summary>
		/// Also disposes the chart image that Load opened and handed to the picture box.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && pictureBox1.Image != null)
			{
				pictureBox1.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires both mouse handlers and Load; the RGB and coordinate text
		/// boxes only echo values written by the click handler.
		/// </summary>
		private void InitializeComponent()
		{
			pictureBox1 = new PictureBox();
			label1 = new Label();
			button1 = new Button();
			button2 = new Button();
			textR = new TextBox();
			textG = new TextBox();
			textB = new TextBox();
			txt_x = new TextBox();
			txt_y = new TextBox();
			txtB_Result = new ComboBox();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			pictureBox1.Location = new Point(1, 1);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(426, 301);
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			pictureBox1.MouseClick += new MouseEventHandler(pictureBox1_MouseClick);
			pictureBox1.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
			label1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			label1.Location = new Point(-11, 310);
			label1.Name = "label1";
			label1.Size = new Size(114, 16);
			label1.TabIndex = 1;
			label1.Text = "您选择的带型:";
			label1.TextAlign = ContentAlignment.TopRight;
			button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			button1.DialogResult = DialogResult.OK;
			button1.Location = new Point(269, 307);
			button1.Name = "button1";
			button1.Size = new Size(75, 23);
			button1.TabIndex = 3;
			button1.Text = "确定";
			button1.UseVisualStyleBackColor = true;
			button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			button2.DialogResult = DialogResult.Cancel;
			button2.Location = new Point(350, 307);
			button2.Name = "button2";
			button2.Size = new Size(75, 23);
			button2.TabIndex = 4;
			button2.Text = "取消";
			button2.UseVisualStyleBackColor = true;
			textR.Location = new Point(724, 49);
			textR.Name = "textR";
			textR.Size = new Size(42, 21);
			textR.TabIndex = 5;
			textG.Location = new Point(724, 76);
			textG.Name = "textG";
			textG.Size = new Size(36, 21);
			textG.TabIndex = 6;
			textB.Location = new Point(724, 103);
			textB.Name = "textB";
			textB.Size = new Size(38, 21);
			textB.TabIndex = 7;
			txt_x.Location = new Point(724, 162);
			txt_x.Name = "txt_x";
			txt_x.Size = new Size(38, 21);
			txt_x.TabIndex = 8;
			txt_y.Location = new Point(724, 189);
			txt_y.Name = "txt_y";
			txt_y.Size = new Size(36, 21);
			txt_y.TabIndex = 9;
			txtB_Result.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			txtB_Result.DropDownWidth = 250;
			txtB_Result.FormattingEnabled = true;
			txtB_Result.Location = new Point(110, 308);
			txtB_Result.Name = "txtB_Result";
			txtB_Result.Size = new Size(152, 20);
			txtB_Result.TabIndex = 10;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(439, 333);
			base.Controls.Add(txtB_Result);
			base.Controls.Add(txt_y);
			base.Controls.Add(txt_x);
			base.Controls.Add(textB);
			base.Controls.Add(textG);
			base.Controls.Add(textR);
			base.Controls.Add(button2);
			base.Controls.Add(button1);
			base.Controls.Add(label1);
			base.Controls.Add(pictureBox1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Chain_B_DX";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			Text = "第二步:选择带型(根据功率和转速单击相应的区域)";
			base.Load += new EventHandler(Chain_B_DX_Load);
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
	/// <summary>
	/// Dialog that reads a small-sprocket factor off chart 3 for the tooth count given to the
	/// constructor.
	/// </summary>
	internal class Chain_C_f2 : Form
	{
		/// <summary>
		/// Fixed at 3, so Load opens IMG/3.jpg and MouseMove always runs GetPoint_C.
		/// </summary>
		internal int iType;

		/// <summary>
		/// Tooth count; it must be above 10 and at most 60 for the chart to be read.
		/// </summary>
		internal int i_Z1;

		/// <summary>
		/// Counts MouseMove passes; the handler unhooks on the third, so the chart is read at most
		/// three times.
		/// </summary>
		private int Drawtimes;

		private IDisposable components;

		private PictureBox pictureBox1;

		private Label label1;

		private Button button1;

		private Button button2;

		/// <summary>
		/// Receives the factor rounded to two decimals; internal so code outside the form can read
		/// it, and the user can also type into it.
		/// </summary>
		internal TextBox txtB_Result;

		private TextBox textR;

		private TextBox textG;

		private TextBox textB;

		private TextBox txt_x;

		private TextBox txt_y;

		internal string chainStartPath
		{
			get
			{
				return AllData.StartUpPath + "\\RENLADOR\\chain\\";
			}
		}

		internal Chain_C_f2(int i_Z1)
		{
			iType = 3;
			InitializeComponent();
			this.i_Z1 = i_Z1;
		}

		/// <summary>
		/// Same sizing as Chain_B_DX, but loads a .jpg and shows the tooth count in the caption.
		/// </summary>
		private void Chain_C_f2_Load(object sender, EventArgs e)
		{
			Image image = Image.FromFile((chainStartPath + "IMG\\" + iType + ".jpg").Replace('\\', System.IO.Path.DirectorySeparatorChar));
			if (image != null)
			{
				pictureBox1.Width = image.Width;
				pictureBox1.Height = image.Height;
				base.Width = pictureBox1.Width + 10;
				base.Height = pictureBox1.Height + 68;
				pictureBox1.Image = image;
			}
			Text = "根据齿轮的齿数: " + i_Z1 + "选择相应的值!";
			StringOperate.CenterForm(FindForm());
		}

		private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
		{
			int x = e.X;
			int y = e.Y;
			txt_x.Text = x.ToString();
			txt_y.Text = y.ToString();
			Bitmap bitmap = (Bitmap)pictureBox1.Image;
			if (bitmap != null)
			{
				Color pixel = bitmap.GetPixel(x, y);
				textR.Text = pixel.R.ToString();
				textG.Text = pixel.G.ToString();
				textB.Text = pixel.B.ToString();
			}
		}

		/// <summary>
		/// Each pass repeats the column scan and redraws the lines, which CreateGraphics does not
		/// keep across repaints.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (iType == 3)
			{
				GetPoint_C(i_Z1.ToString());
			}
			Drawtimes++;
			if (Drawtimes > 2)
			{
				pictureBox1.MouseMove -= pictureBox1_MouseMove;
			}
		}

		/// <summary>
		/// Maps the tooth count to a column, walks down it to the first pixel whose red channel
		/// exceeds 248, draws lines from there to both axes, and converts that row back to a
		/// factor. The catch swallows any failure, including the index exception for 10 teeth or
		/// fewer, and then nothing is written.
		/// </summary>
		private void GetPoint_C(string teethText)
		{
			// factorValues[k] sits at pixel row yPoints[k]; rows fall as the factor rises.
			float[] factorValues = new float[12]
			{
				0.35f,
				0.4f,
				0.5f,
				0.6f,
				0.7f,
				0.8f,
				0.9f,
				1f,
				1.5f,
				2f,
				2.5f,
				3f
			};
			int[] yPoints = new int[12]
			{
				345,
				324,
				290,
				260,
				236,
				217,
				200,
				182,
				119,
				74,
				41,
				14
			};
			// teethValues[i] sits at pixel column xPoints[i].
			float[] teethValues = new float[6]
			{
				10f,
				20f,
				30f,
				40f,
				50f,
				60f
			};
			int[] xPoints = new int[6]
			{
				90,
				200,
				260,
				306,
				340,
				370
			};
			try
			{
				float teeth = Convert.ToSingle(teethText);
				for (int i = 0; i < teethValues.Length; i++)
				{
					if (!(teeth <= teethValues[i]))
					{
						continue;
					}
					int upper = i;
					int lower = i - 1;
					float upperValue = teethValues[upper];
					float lowerValue = teethValues[lower];
					int upperPoint = xPoints[upper];
					int lowerPoint = xPoints[lower];
					// Example: 25 teeth gives i = 2 (30 at column 260, 20 at column 200), so x =
					// 260 + (-60) * (25 - 30) / (20 - 30) = 230.
					int x = Convert.ToInt16(upperPoint + (lowerPoint - upperPoint) * (teeth - upperValue) / (lowerValue - upperValue));
					Bitmap bitmap = (Bitmap)pictureBox1.Image;
					if (bitmap == null)
					{
						break;
					}
					// Scans from the top of the factor scale toward its bottom row and stops at
					// the first pixel whose red channel exceeds 248.
					for (int y = 14; y < 345; y++)
					{
						if (bitmap.GetPixel(x, y).R <= 248)
						{
							continue;
						}
						Graphics graphics = pictureBox1.CreateGraphics();
						graphics.DrawLine(new Pen(Color.Red), new Point(x, y), new Point(x, 345));
						// One line drops to the bottom row 345; the other runs left to column 90,
						// the first entry of xPoints.
						graphics.DrawLine(new Pen(Color.Red), new Point(x, y), new Point(90, y));
						graphics.Dispose();
						// yPoints falls as the factor rises, so the first entry less than y marks
						// the upper factor. The scan keeps y between 14 and 344, so k is never 0,
						// and y = 14 matches no entry and writes nothing.
						for (int k = 0; k < factorValues.Length; k++)
						{
							if (y <= yPoints[k])
							{
								continue;
							}
							upperPoint = yPoints[k];
							lowerPoint = yPoints[k - 1];
							float upperFactor = factorValues[k];
							float lowerFactor = factorValues[k - 1];
							float factorRange = upperFactor - lowerFactor;
							float pixelRange = upperPoint - lowerPoint;
							float pixelOffset = upperPoint - y;
							// Example: y = 150 first exceeds yPoints[8] = 119, so between 1.0 at
							// row 182 and 1.5 at row 119, factor = 1.5 - 0.5 * (119 - 150) / (119
							// - 182), about 1.254, rounded to 1.25.
							float factor = upperFactor - factorRange * pixelOffset / pixelRange;
							factor = (float)Math.Round(factor, 2);
							txtB_Result.Text = factor.ToString();
							break;
						}
						break;
					}
					// Only the first matching column is used; this break leaves the tooth loop
					// whether or not a pixel was found.
					break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Also disposes the chart image that Load opened and handed to the picture box.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && pictureBox1.Image != null)
			{
				pictureBox1.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires MouseMove and Load; the result is a plain text box, so the factor can also be
		/// typed in directly.
		/// </summary>
		private void InitializeComponent()
		{
			pictureBox1 = new PictureBox();
			label1 = new Label();
			txtB_Result = new TextBox();
			button1 = new Button();
			button2 = new Button();
			textR = new TextBox();
			textG = new TextBox();
			textB = new TextBox();
			txt_x = new TextBox();
			txt_y = new TextBox();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			pictureBox1.Location = new Point(1, 1);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(426, 301);
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			pictureBox1.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
			label1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			label1.AutoSize = true;
			label1.Location = new Point(59, 312);
			label1.Name = "label1";
			label1.Size = new Size(83, 12);
			label1.TabIndex = 1;
			label1.Text = "小链轮系数f2:";
			txtB_Result.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			txtB_Result.Location = new Point(148, 308);
			txtB_Result.Name = "txtB_Result";
			txtB_Result.Size = new Size(102, 21);
			txtB_Result.TabIndex = 2;
			button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			button1.DialogResult = DialogResult.OK;
			button1.Location = new Point(256, 307);
			button1.Name = "button1";
			button1.Size = new Size(75, 23);
			button1.TabIndex = 3;
			button1.Text = "确定";
			button1.UseVisualStyleBackColor = true;
			button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			button2.DialogResult = DialogResult.Cancel;
			button2.Location = new Point(342, 307);
			button2.Name = "button2";
			button2.Size = new Size(75, 23);
			button2.TabIndex = 4;
			button2.Text = "取消";
			button2.UseVisualStyleBackColor = true;
			textR.Location = new Point(72, 559);
			textR.Name = "textR";
			textR.Size = new Size(42, 21);
			textR.TabIndex = 5;
			textG.Location = new Point(120, 559);
			textG.Name = "textG";
			textG.Size = new Size(36, 21);
			textG.TabIndex = 6;
			textB.Location = new Point(163, 559);
			textB.Name = "textB";
			textB.Size = new Size(38, 21);
			textB.TabIndex = 7;
			txt_x.Location = new Point(355, 559);
			txt_x.Name = "txt_x";
			txt_x.Size = new Size(100, 21);
			txt_x.TabIndex = 8;
			txt_y.Location = new Point(249, 559);
			txt_y.Name = "txt_y";
			txt_y.Size = new Size(100, 21);
			txt_y.TabIndex = 9;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(429, 333);
			base.Controls.Add(txt_y);
			base.Controls.Add(txt_x);
			base.Controls.Add(textB);
			base.Controls.Add(textG);
			base.Controls.Add(textR);
			base.Controls.Add(button2);
			base.Controls.Add(button1);
			base.Controls.Add(txtB_Result);
			base.Controls.Add(label1);
			base.Controls.Add(pictureBox1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Chain_C_f2";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			Text = "第二步:选择带型(根据功率和转速单击相应的区域)";
			base.Load += new EventHandler(Chain_C_f2_Load);
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
