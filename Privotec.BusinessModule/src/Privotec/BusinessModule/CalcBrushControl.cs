/*
 * Builds a palette of Level colour steps from one opaque base colour and can push four of them
 * into the running theme. The slider and the hex box both feed Calc, which converts RGB to
 * hue/saturation/brightness, spreads saturation and brightness over 0–1 in CalcHsbs, converts each
 * step back with hsb2rgb and writes the results into the ToolItem rows. ListCalcToolItems and
 * Panel hold those rows and are rebuilt together whenever Level changes. ApplyBtn_Click reads the
 * rows back through ToolItem.CurrentColor, so the rows must hold valid colour text and there must
 * be at least four of them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;

namespace Privotec.BusinessModule
{
	/// <summary>
	/// 生成N阶色值控件
	/// </summary>
	public class CalcBrushControl : UserControl, INewThemeColorChangedInterface
	{
		private TextBlock TitleBlock = new TextBlock
		{
			Text = "{Level}阶色值计算",
			HorizontalAlignment = HorizontalAlignment.Center,
		};
		private WrapPanel Panel = new WrapPanel
		{
			Orientation = Orientation.Vertical
		};
		/// <summary>
		/// Maximum 0xFFFFFF covers every 24-bit RGB value; alpha is fixed to FF when the value is
		/// turned into text.
		/// </summary>
		private Slider ColorSlider = new Slider
		{
			Width = 200,
			Margin = new Thickness(4),
			Minimum = 0,
			Maximum = 0xFFFFFF,
			FocusVisualStyle = null,
		};
		private List<ToolItem> ListCalcToolItems = new List<ToolItem>();
		private TextBox ColorValueBox = new TextBox
		{
			Width = 90,
			Margin = new Thickness(0, 2, 4, 2),
			Text = "#FF000000",

		};
		private TextBox BrushBox = new TextBox
		{
			Width = 110,
			Margin = new Thickness(4, 2, 4, 2),
			IsReadOnly = true
		};
		private Button ApplyBtn = new Button
		{
			Content = "测试应用",
			Margin = new Thickness(4),
			Width = 110,
		};
		private RadioButton Radio1 = new RadioButton
		{
			Content = "颜色饱和度与亮度成反比",
			Margin = new Thickness(4),
			GroupName = "hsb",
			IsChecked = true
		};
		private RadioButton Radio2 = new RadioButton
		{
			Content = "颜色饱和度与亮度成正比",
			Margin = new Thickness(4),
			GroupName = "hsb"
		};

		private CheckBox ApplyNowCheck = new CheckBox
		{
			IsChecked=false,
			Content = "实时生效",
			Margin = new Thickness(4),
		};

		private int _level = 10;
		/// <summary>
		/// Setting Level rebuilds the rows but does not recompute colours, so the new rows stay
		/// empty until the next Calc.
		/// </summary>
		public int Level
		{
			get { return _level; }
			set
			{
				_level = value;
				MakeItemPanel();
			}
		}
		/// <summary>
		/// Layout from top to bottom: title, slider/sample/hex row, a right-aligned column of
		/// options, the colour rows, then the apply button.
		/// </summary>
		public CalcBrushControl()
		{
			DockPanel dock = new DockPanel
			{
				LastChildFill = false,
				HorizontalAlignment = HorizontalAlignment.Center,
			}
			;

			var subdock = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};
			subdock.Children.Add(ColorSlider);
			subdock.Children.Add(BrushBox);
			subdock.Children.Add(ColorValueBox);
			dock.AddChild(TitleBlock, Dock.Top);
			dock.AddChild(subdock, Dock.Top);

			var subdock3 = new StackPanel
			{
				Orientation = Orientation.Vertical,
				HorizontalAlignment = HorizontalAlignment.Right,
			};
			subdock3.Children.Add(Radio1);
			subdock3.Children.Add(Radio2);
			subdock3.Children.Add(ApplyNowCheck);

			var subdock2 = new DockPanel
			{
				LastChildFill = false,
			};
			subdock2.AddChild(subdock3, Dock.Right);

			dock.AddChild(subdock2, Dock.Top);

			dock.AddChild(Panel, Dock.Top);
			dock.AddChild(ApplyBtn, Dock.Top);
			BorderThickness = new Thickness(0, 1, 0, 1);
			this.SetBorderBrushKey( BrushKeys.L4);
			Padding = new Thickness(4);

			ColorSlider.ValueChanged += Sl_ValueChanged;
			ColorValueBox.TextChanged += ColorValueBox_TextChanged;
			ApplyBtn.Click += ApplyBtn_Click;

			Radio1.Checked += Radio_Checked;
			Radio2.Checked += Radio_Checked;
			// Builds the rows before any handler can run Calc, since UpdateUI indexes into
			// ListCalcToolItems.
			MakeItemPanel();
			Content = dock;
		}

		private void Radio_Checked(object sender, RoutedEventArgs e)
		{
			Calc(ColorValueBox.Text);
		}

		/// <summary>
		/// When live apply is checked, raising ClickEvent on the button runs ApplyBtn_Click the
		/// same way a user click would.
		/// </summary>
		private void ColorValueBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			Calc(textBox.Text);
			if (ApplyNowCheck.IsChecked.Value)
			{
				RoutedEventArgs evt = new RoutedEventArgs(Button.ClickEvent);
				ApplyBtn.RaiseEvent(evt);
			}
		}
		private void Calc(string HexNumber)
		{
			// Only fully opaque nine-character "#AARRGGBB" text is processed. Partial text typed
			// into the box is ignored, and a parse failure is logged rather than thrown.
			if(HexNumber.Length== 9 && ColorValueBox.Text.Contains("#FF"))
			{
				try
				{
					Color color = (Color)ColorConverter.ConvertFromString(HexNumber);
					BrushBox.Background = new SolidColorBrush(color);
					float[] baseHSB = rgb2hsb(color.R, color.G, color.B);

					var ListHSB = CalcHsbs(baseHSB, Level, Radio1.IsChecked.Value);
					var listColor = CalcRgbs(ListHSB, new int[] { color.R, color.G, color.B });
					UpdateUI(listColor);
				}catch (System.Exception ex)
				{
					LogHelper.Quote.LogError(ex.ToString());
				}
			}
		}
		/// <summary>
		/// Requires at least four rows. L1 and L2 reuse the third and fourth computed colours.
		/// </summary>
		private void ApplyBtn_Click(object sender, RoutedEventArgs e)
		{
			ThemeColorScheme scheme = Theme.CloneColorScheme(ResourcesManager.Current.ThemeName);

			// Colour resource keys are derived from brush keys by swapping the "Brush." prefix for
			// "Color.".
			scheme.ModifyColor(BrushKeys.F1.Replace("Brush.", "Color."),ListCalcToolItems[0].CurrentColor);
			scheme.ModifyColor(BrushKeys.F2.Replace("Brush.", "Color."), ListCalcToolItems[1].CurrentColor);
			scheme.ModifyColor(BrushKeys.F3.Replace("Brush.", "Color."), ListCalcToolItems[2].CurrentColor);
			scheme.ModifyColor(BrushKeys.F4.Replace("Brush.", "Color."), ListCalcToolItems[3].CurrentColor);

			 scheme.ModifyBrush(BrushKeys.F1, new SolidColorBrush(ListCalcToolItems[0].CurrentColor));
			 scheme.ModifyBrush(BrushKeys.F2, new SolidColorBrush(ListCalcToolItems[1].CurrentColor));

             scheme.ModifyBrush(BrushKeys.F3, new SolidColorBrush(ListCalcToolItems[2].CurrentColor));
			 scheme.ModifyBrush(BrushKeys.F4, new SolidColorBrush(ListCalcToolItems[3].CurrentColor));


			 scheme.ModifyBrush(BrushKeys.L1, new SolidColorBrush(ListCalcToolItems[2].CurrentColor));
			 scheme.ModifyBrush(BrushKeys.L2, new SolidColorBrush(ListCalcToolItems[3].CurrentColor));

			 ResourcesManager.Current.ApplyColorScheme(Application.Current.Resources, scheme);

			 // Raising the change lets listeners, including HandleThemeColorChanged, recompute
			 // against the updated scheme.
			 Theme.RaiseThemeColorChanged();
		}

		private void Sl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (e.NewValue == 0)
			{
				ColorValueBox.Text = "#FF000000";
			}
			// Example: value 255 gives "ff", which is padded to "0000ff" and becomes "#FF0000FF".
			var value=System.Convert.ToString((long)e.NewValue, 16);
			ColorValueBox.Text = "#FF"+value.PadLeft(6,'0').ToUpper();
		}
		private void MakeItemPanel()
		{

			TitleBlock.Text = $"{Level}阶色值计算";
			Panel.Children.Clear();
			ListCalcToolItems.Clear();
			for (int i = 0; i < Level; i++)
			{
				ToolItem item = new ToolItem();
				item.KeyValueBox.Text = $"色阶{i + 1}";
				item.BrushValueBox.IsReadOnly = true;
				Panel.Children.Add(item);
				ListCalcToolItems.Add(item);
			}
		}
		private void UpdateUI(List<string> ListColors)
		{
			int i = 0;
			foreach(var colorString in ListColors)
			{
				Color itemColor = (Color)ColorConverter.ConvertFromString(colorString);
				ListCalcToolItems[i].ColorBlock.Background = new SolidColorBrush(itemColor);
				// The text is the brush's string form, such as "#FF1E90FF", which
				// ToolItem.CurrentColor parses back.
				ListCalcToolItems[i].BrushValueBox.Text = $"{ListCalcToolItems[i].ColorBlock.Background}";
				i++;
			}
		}
		/// <summary>
		/// Returns {hue in degrees, saturation 0–1, brightness 0–1}. Example: (0,128,255) has max
		/// 255 on blue and min 0, so brightness = 1, saturation = 1, hue = (0−128)·60/255 + 240 ≈
		/// 209.9.
		/// </summary>
		public static float[] rgb2hsb(int rgbR, int rgbG, int rgbB)
		{
			bool limit1 = (0 <= rgbR) && (rgbR <= 255);
			bool limit2 = (0 <= rgbG) && (rgbG <= 255);
			bool limit3 = (0 <= rgbB) && (rgbB <= 255);
			if (!(limit1 && limit2) || !limit3)
			{
				MessageBox.Show("颜色输入不正确");
			}
			int[] rgb = { rgbR, rgbG, rgbB };
			// Sorting a copy gives min and max without changing the named channel values used for
			// hue.
			Array.Sort(rgb);

			var max = rgb[2];
			var min = rgb[0];

			float brightness = max / 255.0f;
			float saturation = max == 0 ? 0 : (max - min) / (float)max;

			float hue = 0;
			// The red branch adds 360 when green < blue so that hue stays non-negative.
			if(max ==rgbR && rgbG >= rgbB)
			{
				hue = (rgbG - rgbB) * 60f / (max - min) + 0;
			}
            else if (max == rgbR && rgbG < rgbB)
            {
                hue = (rgbG - rgbB) * 60f / (max - min) + 360;
            }
            else if (max == rgbG)
            {
                hue = (rgbB - rgbR) * 60f / (max - min) + 120;
            }
            else if (max == rgbB)
            {
                hue = (rgbR - rgbG) * 60f / (max - min) + 240;
            }

            return new float[]{ hue, saturation, brightness };
		}
		/// <summary>
		/// HSB 转 RGB
		/// </summary>
		public static string hsb2rgb(float h, float s, float v, int[] BaseRgb)
		{
			bool limit1 = (0.0f <= s) && (s <= 1.0f);
			bool limit2 = (0.0f <= v) && (v <= 1.0f);

			// Out-of-range saturation or brightness yields opaque black instead of a computed
			// colour.
			if (!limit1 || !limit2)
			{
				return "#FF000000";
			}
			float r = 0;
			float g = 0;
			float b = 0;

			// i is the 60° sector of the colour wheel and f is the fraction within it. Hues from 0
			// up to 360 give sectors 0–5.
			int i = (int)((h / 60) % 6);
			float f = h / 60 - i;

			float p = v * (1 - s);
			float q = v * (1 - f * s);
			float t = v * (1 - (1 - f) * s);
			switch (i)
			{
				case 0:
					r = v;
					g = t;
					b = p;
					break;
				case 1:
					r = q;
					g = v;
					b = p;
					break;
				case 2:
					r = p;
					g = v;
					b = t;
					break;
				case 3:
					r = p;
					g = q;
					b = v;
					break;
				case 4:
					r = t;
					g = p;
					b = v;
					break;
				case 5:
					r = v;
					g = p;
					b = q;
					break;
				// Reached only when the truncated sector is outside 0–5, for example h = −90 gives
				// i = −1. It then blends the base RGB by (1−s) and scales it by v, working
				// directly on the 0–255 scale.
				default:
					r += (BaseRgb[0] - r) * (1 - s);
					g += (BaseRgb[1] - g) * (1 - s);
					b += (BaseRgb[2] - b) * (1 - s);
					r *= v;
					g *= v;
					b *= v;
					var darkC = "#" + System.Convert.ToString((int)r, 16).PadLeft(2, '0') + System.Convert.ToString((int)g, 16).PadLeft(2, '0') + System.Convert.ToString((int)b, 16).PadLeft(2, '0');
					return darkC;
			}

			int[] rgb = { (int)(r * 255.0), (int)(g * 255.0), (int)(b * 255.0) };
			var resultColor = "#" + System.Convert.ToString(rgb[0], 16).PadLeft(2, '0') + System.Convert.ToString(rgb[1], 16).PadLeft(2, '0') + System.Convert.ToString(rgb[2], 16).PadLeft(2, '0');
			return resultColor;
		}
		/// <summary>
		/// Builds evenly spaced saturation and brightness ladders through the base values, clipped
		/// to 0–1. Example: Level 10 with base saturation 0.35 gives 0.05, 0.15 … 0.95. Indexing
		/// assumes each ladder has at least Level entries.
		/// </summary>
		private List<List<float>> CalcHsbs(float[] BaseHSB, int Level, bool IsOpposite)
		{
			var interval = 1.0f / Level;
			List<float> SHL = new List<float>();
			var s = BaseHSB[1];
			while (s <= 1)
			{
				SHL.Add(s);
				s += interval;
			}
            // Values below the base are inserted at the front, so each ladder stays in ascending
            // order.
            s = BaseHSB[1] - interval;
            while (s >= 0)
            {
                SHL.Insert(0, s);
                s -= interval;
            }

            List<float> ListBrightness = new List<float>();
			var b = BaseHSB[2];
			while (b <= 1)
			{
				ListBrightness.Add(b);
				b += interval;
			}
            b = BaseHSB[2] - interval;
            while (b >= 0)
            {
                ListBrightness.Insert(0, b);
                b -= interval;
            }

            // Raises the first Level/2 brightness steps by 6/Level² (0.06 for Level 10) when the
            // result stays at or below 1.
            var interval2 = 1.0f / (Level * Level);
			for (int i = 0; i < Level; i++)
			{
				if (ListBrightness[i] + (interval2 * 6) <= 1 && i <Level/2)
				{
					ListBrightness[i] = ListBrightness[i] + (interval2 * 6);
				}
			}
			// The light theme pins the four highest brightness steps to 0.93–0.96, which needs
			// Level ≥ 4.
			if (ResourcesManager.Current.ThemeName.Equals("ThemeLight"))
			{
				ListBrightness[Level - 4] = 0.93f;
				ListBrightness[Level - 3] = 0.94f;
				ListBrightness[Level - 2] = 0.95f;
				ListBrightness[Level - 1] = 0.96f;
			}
			List<List<float>> ListHSB = new List<List<float>>();
			for (int i = 0; i < Level; i++)
			{
				// Hue stays constant. With IsOpposite (Radio1), saturation runs downward while
				// brightness runs upward.
				List<float> hsb = new List<float> { BaseHSB[0], IsOpposite ? SHL[Level - i - 1] : SHL[i], ListBrightness[i] };

				ListHSB.Add(hsb);
			}
			// Reversing in the light theme puts the brightest step first.
			if (ResourcesManager.Current.ThemeName.Equals("ThemeLight"))
			{
				ListHSB.Reverse();
			}
			return ListHSB;
		}
		private List<string> CalcRgbs(List<List<float>> ListHSB, int[] BaseRgb)
		{
			var ListColor = new List<string>();
			foreach (var hsb in ListHSB)
			{
				var resultColor = hsb2rgb(hsb[0], hsb[1], hsb[2], BaseRgb);
				ListColor.Add(resultColor);
			}
			return ListColor;
		}


		public void HandleThemeColorChanged()
		{
			Calc(ColorValueBox.Text);
		}
	}

}
