/*
 * Static helpers for the business module: opening the block-stock add window and the block rename
 * dialog, detecting another running copy of the same executable and bringing its window forward,
 * and building period lists from the user's saved settings. GetShowPeriods and GetAllPeiods both
 * read a comma-separated "id|name" string from personal_center and parse it the same way. Both
 * fall back to DefaultPeriods when that string is empty or equals the bad_value marker.
 * GetAllPeiods also writes missing standard periods back into the stored string. is_contans_period
 * builds on GetAllPeiods, and HandleDuplicateExe relies on GetExcutablePath to compare executable
 * paths.
 */
using Jalsavan.Sdk;
using Privotec.Core;
using Privotec.Interface;
using Privotec.UI;
using Privotec.UI.Theming;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Privotec.UI.StandardWindows;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.UI.Controls;
using Privotec.Util;

namespace Privotec.BusinessModule
{
    public partial class CommonHelpers
    {
        public static List<Widget> ShowedPrivotecWindows = new List<Widget>();
        /// <summary>
        /// 显示选择板块股票窗口
        /// </summary>
        /// <param name="titleKey"></param>
        /// <param name="ParentWindow"></param>
        public static PrivotecWindow ShowBlockStockAddSecuritesWindow(string titleKey, PrivotecWindow ParentWindow,IBlockStockChangeSetable iSet,Block block)
        {
            // Closes any window WindowsControlCenter returns for this title key, so calling again
            // replaces the earlier window instead of opening a second one beside it.
            Window w = WindowsControlCenter.instance.GetWindow(titleKey);
            if (w != null)
            {
                w.Close();
            }

            PrivotecWindow window = new PrivotecWindow(false, false);
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ResizeMode = ResizeMode.NoResize;
            window.SetTitleContentByKey(titleKey);
            // The widget is created by key and cast with 'as'; it must implement IHeaderSet,
            // IBlockStockSetable and IBlockSettable, otherwise the member accesses below throw
            // NullReferenceException.
            var widget=ModuleHost.CreateWidget(WidgetKeys.BlockStockAddSecurities, null);
            (widget as IHeaderSet).ShowHeader();
            window.Content = widget;
            window.Owner = ParentWindow;
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.EnableEscapeQuit();
            window.EnableDragging();
            window.SetShowInTaskbar(false);
            window.HideCaptionBar();
            (widget as IBlockStockSetable).BlockManager = iSet;
            (widget as IBlockSettable).block = block;

            // Shown modeless after the block manager and block are handed to the widget, so the
            // caller is not blocked and gets the window back.
            window.Show();
            return window;
        }

        private const string new_register = "new_register";

        /// <summary>
        /// Stored settings equal to this marker are treated like an empty value and send the period
        /// helpers to their defaults.
        /// </summary>
        private static readonly string bad_value = "bad_value";

        /// <summary>
        /// Returns true when another process with the same name runs from the same executable path
        /// and its window was switched to; returns false when no such process exists or the switch
        /// throws.
        /// </summary>
        public static bool HandleDuplicateExe()
        {
            Process dupProcess = null;
            Process currentProcess = Process.GetCurrentProcess();

            // The ".vshost" suffix is stripped so a process started under the Visual Studio
            // hosting process still matches the plain executable name.
            Process[] dupProcessArr =
            Process.GetProcessesByName(currentProcess.ProcessName.Replace(".vshost", string.Empty));

            // Slashes become backslashes and a .dll entry assembly is mapped to the .exe beside
            // it, e.g. C:\App\App.dll becomes C:\App\App.exe, so the value compares with paths
            // from GetExcutablePath.
            String myLocation = Assembly.GetEntryAssembly().Location.Replace("/", "\\");
            if (!string.IsNullOrEmpty(myLocation) && myLocation.EndsWith(".dll"))
                myLocation = myLocation.Substring(0, myLocation.LastIndexOf(".dll")) + ".exe";

            IntPtr winHandle = new IntPtr();

            // The loop does not stop at a match, so with several matching processes the last one
            // enumerated is the one switched to.
            foreach (Process p in dupProcessArr)
            {
                if (p.Id != currentProcess.Id)
                {
                    //判断进程名相同，同时，如果在宿主机下运行的情况，要判断进程所在宿主机EXE的路径相同
                    if (myLocation == GetExcutablePath(p))
                    {
                        dupProcess = p;
                        //判断窗口句柄如果为0，使用API另行获取
                        winHandle = dupProcess.MainWindowHandle;
                        // When the process reports no main window handle, the window is looked up
                        // by the product name used as its title.
                        if (winHandle.ToInt32() == 0)
                        {
                            winHandle = new IntPtr(WinApi.FindWindow(null, ProductInfo.Current.ProductName));
                        }
                    }
                }
            }

            if (dupProcess == null)
            {
               return false;
            }
            else
            {
                try
                {
                    // Any exception from the switch is returned as false rather than propagated.
                    WinApi.SwitchToThisWindow(winHandle, true);
                   return true;
                }
                catch
                {
                    return false;
                }
               
            }

        }

        /// <summary>
        /// Major version 6 and above go through GetExcuteablePathAboveVista; older systems read
        /// MainModule.FileName. Any exception turns into an empty string.
        /// </summary>
        public static string GetExcutablePath(Process process)
        {
            try
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    return GetExcuteablePathAboveVista(process.Id);
                }
                return process.MainModule.FileName;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static List<Period> GetShowPeriods(bool is_with_day)
        {
            var showPeriodStr = personal_center.instance.GetValue("periods/show_period");

            // Default path: when day is requested, IsBad periods are filtered out and Periods.day
            // appended; otherwise DefaultPeriods.periods is returned as it is.
            if (showPeriodStr == bad_value || string.IsNullOrEmpty(showPeriodStr))
            {
                var b= DefaultPeriods.periods;
                if (is_with_day)
                {
                    b = b.Where(period => !period.IsBad).ToList();
                    b.Add(Periods.day);
                }
                return b;
            }
            var periods = new List<Period>();
            // Every segment containing 日线 is dropped before parsing, so the day period comes only
            // from is_with_day, e.g. "1|A,2|日线,3|B" becomes "1|A,3|B".
            if (showPeriodStr.IndexOf("日线") >= 0)
            {
                showPeriodStr = string.Join(",", showPeriodStr.Split(',').Where(p => p.IndexOf("日线") < 0));
            }

            // Each segment must be "id|name" with an integer id; shorter or non-numeric segments
            // are skipped, so "1|A,,x|B,2|C" yields ids 1 and 2 only.
            var arr = showPeriodStr.Split(',');
            foreach (var peri in arr)
            {
                var arrtype = peri.Split('|');
                if (arrtype.Length < 2)
                    continue;
                int type = 0;
                if (int.TryParse(arrtype[0], out type))
                {
                    periods.Add(new Period(type, arrtype[1]));
                }
            }

            // If nothing parsed, a fresh list is built from DefaultPeriods.periods and Periods.day
            // is not added even when is_with_day is set.
            if (periods.Count > 0)
            {
                if (is_with_day)
                {
                    periods.Add(Periods.day);
                }
                return periods;
            }

            foreach (var period in DefaultPeriods.periods)
            {
                periods.Add(new Period(period.Id(), period.name));
            }

            return periods;
        }

        /// <summary>
        /// Matches by period name, not id, against the full list including day and the second
        /// periods.
        /// </summary>
        public static bool is_contans_period(string code)
        {
            var lst = GetAllPeiods(true, true);
            foreach (var it in lst)
            {
                if (it.name == code)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like GetShowPeriods, but over the full period set, with a flag to drop the four second
        /// periods, and it keeps the stored string up to date with standard entries.
        /// </summary>
        public static List<Period> GetAllPeiods(bool isWithDay,bool isWithSecond=true)
        {
            var allPeriodStr = personal_center.instance.GetValue("periods/all_period");
           
            if (allPeriodStr == bad_value || string.IsNullOrEmpty(allPeriodStr))
            {
                var defaults = DefaultPeriods.all_periods;
                
                if (isWithDay)
                {
                    defaults = defaults.Where(period => !period.IsBad).ToList();
                    defaults.Add(Periods.day);
                }
              

                // Second periods are removed by Period equality after the day handling, so both
                // flags apply together.
                if (!isWithSecond)
                {
                    defaults.Remove(Periods.five_sec);
                    defaults.Remove(Periods.ten_sec);
                    defaults.Remove(Periods.fifteen_sec);
                    defaults.Remove(Periods.thirty_sec);
                }
                return defaults;
            }
            // Each marker ends with a comma and is searched as a substring; a missing three-minute
            // entry is appended at the end and saved back.
            string eachPeriod = $"{Periods.three_min.Id()}|{Periods.three_min.name},";
            if (!allPeriodStr.Contains(eachPeriod))
            {
                allPeriodStr += "," + eachPeriod;
                personal_center.instance.SetValue("periods/all_period", allPeriodStr, true);
            }
            // A missing tick entry is put at the front and saved.
            string eachPeriod2 = $"{Periods.tick.Id()}|{Periods.tick.name},";
            if (!allPeriodStr.Contains(eachPeriod2))
            {
                allPeriodStr = eachPeriod2 + "," + allPeriodStr;
                personal_center.instance.SetValue("periods/all_period", allPeriodStr, false);
            }
            string five_seconds = $"{Periods.five_sec.Id()}|{Periods.five_sec.name},";
            string ten_seconds = $"{Periods.ten_sec.Id()}|{Periods.ten_sec.name},";
            string fifteen_seconds = $"{Periods.fifteen_sec.Id()}|{Periods.fifteen_sec.name},";
            string thirty_seconds = $"{Periods.thirty_sec.Id()}|{Periods.thirty_sec.name},";
            // Only five_sec is checked; when it is absent all four second periods are put at the
            // front together. The joining commas double those already ending each marker, leaving
            // empty segments that the parse skips.
            if (!allPeriodStr.Contains(five_seconds))
            {
                allPeriodStr = five_seconds +
                    "," +
                    ten_seconds +
                    "," +
                    fifteen_seconds +
                    "," +
                    thirty_seconds +
                    "," +
                    allPeriodStr;
                personal_center.instance.SetValue("periods/all_period", allPeriodStr, false);
            }


            var periods = new List<Period>();

            // Same "id|name" parsing as GetShowPeriods; malformed segments are skipped.
            var arr = allPeriodStr.Split(',');
            foreach (var peri in arr)
            {
                var arrtype = peri.Split('|');
                if (arrtype.Length < 2)
                    continue;
                int type = 0;
                if (int.TryParse(arrtype[0], out type))
                {
                    periods.Add(new Period(type, arrtype[1]));
                }
            }

            if (periods.Count > 0)
            {
                if (isWithDay)
                {
                    periods.Add(Periods.day);
                }
                if (!isWithSecond)
                {
                    periods.Remove(Periods.five_sec);
                    periods.Remove(Periods.ten_sec);
                    periods.Remove(Periods.fifteen_sec);
                    periods.Remove(Periods.thirty_sec);
                }
                return periods;
            }

            // Fallback when nothing parsed: DefaultPeriods.periods rather than all_periods, and
            // both flags are ignored.
            foreach (var period in DefaultPeriods.periods)
            {
                periods.Add(new Period(period.Id(), period.name));
            }

            return periods;
        }

        /// <summary>
        /// 生成对应类型图片
        /// </summary>
        /// <param name="image_path"></param>
        /// <returns></returns>
        public static System.Windows.Controls.Image SetResImage(string image_path)
        {
            // new Uri needs an absolute URI string such as a pack or file URI; a relative path
            // throws UriFormatException.
            BitmapImage bImg = new BitmapImage(new Uri(image_path));
            System.Windows.Controls.Image image = new System.Windows.Controls.Image() { Source = bImg };
            return image;
        }

        /// <summary>
        /// Shows the rename dialog modally and returns the dialog's Block on OK; any other result
        /// returns Blocks.bad, which callers compare against to detect cancellation.
        /// </summary>
        public static Block ShowRenameBlockWindow(PrivotecWindow parentWindow, Block block)
        {
            var dialog = new RenameBlockCtrl(block);
            var wnd = dialog.ReNameWindow;
            wnd.Owner = parentWindow;
            wnd.Title = "板块重命名";
            var tr = wnd.ShowDialog();
            if (tr == StandardDialogResult.OK)
            {
                return dialog.Block;
            }
            else
                return Blocks.bad;
        }

      
    }
}
