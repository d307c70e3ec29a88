/*
 * Lays out rows of theme colour keys for inspection. ToolPanleItem groups ToolItem rows under a
 * title, built either from a list of brush keys or from a dictionary that maps each key to a
 * linked brush key, and registers every row in PrivotecUIToolPage.ListToolItems. Each ToolItem
 * shows a key, a colour sample and editable colour text. CurrentColor parses that text back into a
 * Color, OriginalBrush lazily caches a clone of the active scheme's brush, and UpdateUI refreshes
 * both from the current theme.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;
namespace Privotec.BusinessModule
{
	/// <summary>
	/// 工具片段
	/// </summary>
	public class ToolPanleItem : UserControl
	{
		WrapPanel Panel = new WrapPanel
		{
			Orientation = Orientation.Vertical
		};
		TextBlock Titleblock = new TextBlock
		{
			Margin = new Thickness(0, 4, 0, 4),
			HorizontalAlignment = HorizontalAlignment.Center,
			FontWeight = FontWeights.Bold
		};
		string TitleName = string.Empty;
		bool _IsReadonly = false;

		/// <summary>
		/// Keys must be non-empty with a non-empty first entry. The title is Name followed by that
		/// key without its last character, so a first key ending in "F1" gives a title ending in
		/// "F".
		/// </summary>
		public ToolPanleItem(string Name, List<string> Keys)
		{
			TitleName = Name;
			DockPanel dock = new DockPanel();
			dock.AddChild(Titleblock, Dock.Top);
			dock.AddChild(Panel, Dock.Top);
			BorderThickness = new Thickness(1, 0, 1, 1);
			this.SetBorderBrushKey(BrushKeys.L4);
			Titleblock.Text= Name+Keys[0].Substring(0,Keys[0].Length-1);
			InitUI(Keys);
			Content = dock;
		}
		public ToolPanleItem(string Name, Dictionary<string, string> CommonDic)
		{
			TitleName = Name;
			DockPanel dock = new DockPanel();
			dock.AddChild(Titleblock, Dock.Top);
			dock.AddChild(Panel, Dock.Top);
			BorderThickness = new Thickness(1, 0, 1, 1);
			this.SetBorderBrushKey(BrushKeys.L4);
			Titleblock.Text = Name??"";
			InitUI(CommonDic);
			Content = dock;
		}


		/// <summary>
		/// Setting true shows the bare name. Setting false leaves the title unchanged.
		/// </summary>
		public bool IsReadonly
		{
			get { return _IsReadonly; }
			set
			{
				_IsReadonly = value;
				if (value)
				{
					Titleblock.Text = TitleName;
				}
			}
		}
		private void InitUI(Dictionary<string, string> CommonDic)
		{
			foreach (var keyvalue in CommonDic)
			{
				var item = new ToolItem(keyvalue.Key??"");
				// The sample shows the linked key with its "Brush." prefix removed.
				item.ColorBlock.Text = "=>" + keyvalue.Value.Replace("Brush.", "");
				if(keyvalue.Value== BrushKeys.Gray9) { item.ColorBlock.SetForegroundKey(BrushKeys.Gray2); }
				// These two keys show the text from GetSpecilLinkBrushKey instead of their
				// dictionary value.
				if(keyvalue.Key== BrushKeys.SecurityName || keyvalue.Key.Equals(BrushKeys.CandleFall))
				{
					item.ColorBlock.Text = "=>" + PrivotecUIToolPage.GetSpecilLinkBrushKey(keyvalue.Key);
				}
				item.ColorBlock.ToolTip = item.ColorBlock.Text;
				item.LinkBrushKey = keyvalue.Value??"";
				Panel.Children.Add(item);
				PrivotecUIToolPage.ListToolItems.Add(item);
			}
		}
		private void InitUI(List<string> BrushKeys)
		{
			foreach (var key in BrushKeys)
			{
				var item = new ToolItem(key);
				Panel.Children.Add(item);
				PrivotecUIToolPage.ListToolItems.Add(item);
			}
		}
	}
	public class ToolItem : UserControl
	{
		public TextBox KeyValueBox = new TextBox
		{
			Width = 110,
			VerticalAlignment = VerticalAlignment.Center,
			IsReadOnly = true,
		};
		public TextBlock ColorBlock = new TextBlock
		{
			Width = 75,
			Margin = new Thickness(4)
		};
		public TextBox BrushValueBox = new TextBox
		{
			Width = 110,
			Margin = new Thickness(0, 4, 4, 4),

		};
		public string LinkBrushKey = string.Empty;
		private string _BrushKey = string.Empty;
		public string BrushKey
		{
			get { return _BrushKey; }
			private set
			{
				_BrushKey = value;
			}
		}
		/// <summary>
		/// Loaded on first read from the scheme whose Chinese unique name matches the current theme
		/// name. First throws if no scheme matches.
		/// </summary>
		private SolidColorBrush _OriginalBrush;
		public SolidColorBrush OriginalBrush
		{
			get
			{
				if (_OriginalBrush == null)
				{
					var currentSchme = ResourcesManager.Current.ColorSchemes.First(cs => cs.UniqueName.Zh_Cn == ResourcesManager.Current.ThemeName);
					var brush = currentSchme.ResourceDictionary[BrushKey] as SolidColorBrush;
					_OriginalBrush = brush?.Clone();
				}
				return _OriginalBrush;
			}
			private set
			{
				_OriginalBrush = value;
			}
		}
		private Color _CurrentColor = new Color
		{
			R = 0,
			G = 0,
			B = 0,
		};
		/// <summary>
		/// The text is re-parsed on every read. On failure the error is logged and shown, and the
		/// last successfully parsed colour is returned; that starts as transparent black, because A
		/// is left at 0.
		/// </summary>
		public Color CurrentColor
		{
			get
			{
				try
				{
					_CurrentColor = (Color)ColorConverter.ConvertFromString(BrushValueBox.Text);
				}
				catch(System.Exception ex)
				{
					LogHelper.Quote.LogError(ex.ToString());
					MessageBox.Show(BrushKey + "对应的" + BrushValueBox.Text + "不是有效的颜色值");
				}
				return _CurrentColor;
			}
		}
		public ToolItem(string brushKey)
		{
			BrushKey = brushKey;
			DockPanel dockPanel = new DockPanel();
			dockPanel.AddChild(KeyValueBox, Dock.Left);
			dockPanel.AddChild(ColorBlock, Dock.Left);
			dockPanel.AddChild(BrushValueBox, Dock.Left);
			// The starting text is the theme colour's string form, so CurrentColor can parse it
			// back.
			BrushValueBox.Text = $"{Theme.SolidColorBrushes[brushKey].Color}";
			KeyValueBox.Text = brushKey??"";
			ColorBlock.SetBackgroundKey(brushKey);
			Padding = new Thickness(4, 2, 4, 2);
			this.Content = dockPanel;
		}
		public ToolItem()
		{
			DockPanel dockPanel = new DockPanel();
			dockPanel.AddChild(KeyValueBox, Dock.Left);
			dockPanel.AddChild(ColorBlock, Dock.Left);
			dockPanel.AddChild(BrushValueBox, Dock.Left);
			Padding = new Thickness(4, 2, 4, 2);
			this.Content = dockPanel;
		}
		/// <summary>
		/// Rows built without a key are skipped. Reading OriginalBrush first loads the cache, and
		/// the cache is replaced only when the scheme brush's string form differs from it.
		/// </summary>
		public void UpdateUI()
		{
			if(BrushKey.Length > 0)
			{
				var currentBrush = Theme.SolidColorBrushes[BrushKey];
				if(currentBrush != null)
				{
					BrushValueBox.Text = $"{currentBrush}";
				}
				var currentSchme = ResourcesManager.Current.ColorSchemes.First(cs => cs.UniqueName.Zh_Cn == ResourcesManager.Current.ThemeName);
				if (currentSchme != null)
				{
					var brush = currentSchme.ResourceDictionary[BrushKey] as SolidColorBrush;
					if(brush!=null && $"{OriginalBrush}" != $"{brush}")
					{
						OriginalBrush = brush.Clone();
					}
				}
			}
		}
	}

}
