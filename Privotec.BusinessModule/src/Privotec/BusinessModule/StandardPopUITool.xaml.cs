/*
 * A WPF user control lets the user pick a standard pop-up style from a list and preview it. It
 * also edits the pop-up's settings, opens a live copy and produces matching constructor code. Each
 * list-item MouseDown handler follows the same steps. It fills the description texts, creates the
 * template window for its type on first use and caches it in _dicWindows under a string key,
 * stores that key in _constructorPara, and then calls ShowWindowStyle. ShowWindowStyle and the two
 * buttons it adds all resolve the current window through _constructorPara, so that key must be set
 * before any of them run. Dispose closes every cached template window. The file also holds a
 * one-way bool-to-Visibility converter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Privotec.UI.StandardWindows;
using Privotec.UI;
using Privotec.Sdk;
using Privotec.CompositeControl;
using System.Windows.Data;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// StandardPopUITool.xaml 的交互逻辑
    /// </summary>
    public partial class StandardPopUITool : UserControl, IDisposable
    {
        #region ****** PrivateParameters ******
        /// <summary>
        /// Template windows keyed by a string that is also pasted verbatim as the first constructor
        /// argument in generated code, so each key is written as enum-member source text such as
        /// "DialogWindowType.Rename". Each handler adds its key only when its typed field is still
        /// null, so repeated clicks never hit a duplicate-key Add.
        /// </summary>
        private Dictionary<string, StandardWindow> _dicWindows = new Dictionary<string, StandardWindow>();
        /// <summary>
        /// Key of the window currently on show. It is null until the first list item is clicked and
        /// is read by ShowWindowStyle, BtnTest_Click and BtnGenerateCode_Click.
        /// </summary>
        private string _constructorPara;
        /// <summary>
        /// Each typed field holds the same instance stored in _dicWindows and serves only as the
        /// "already created" check for its handler.
        /// </summary>
        private StandardWindow _usualDialogWin;
        private StandardWindow _renameWin;
        private StandardWindow _dialogDiyWin;
        private StandardWindow _usualTipWin;
        private StandardWindow _noButtonWin;
        private StandardWindow _globalWin;
        private StandardWindow _globalWithLinkWin;
        private StandardWindow _inforPushWithLinkWin;
        private StandardWindow _inforPushWithBtnWin;
        #endregion

        #region ****** LifeCycle ******
        public StandardPopUITool()
        {
            InitializeComponent();
        }

        #endregion

        #region ****** EventHandlers ******
        private void lbiUsual_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // These texts must match the case labels in runLinkWin_MouseLeftButtonDown exactly,
            // because clicking a link Run dispatches on its Text.
            runLinkWin1.Text = "【首次使用条件单提示弹窗】";
            runLinkWin2.Text = "【首次使用止盈止损单提示弹窗】";
            runIntroduce.Text = "常规消息窗，最常规的消息提示弹窗，为非模态弹窗，通常位于右下角。主要包含以下元素：标题、辅助性图标、关闭按钮、正文内容、操作按钮。其中：辅助性图标可变，操作按钮至少保留一个，正文内容不宜过长。";
            runDebug.Text = "1.若不存在跳转链接，则正文内容只需设置“内容字段1”即可；若跳转链接在正文最后，则正文内容只需设置“内容字段1和2”即可；若跳转链接在正文中间，则需设置3个内容字段；然后设置合适的“跳转链接位置”。" +
                            "\n2.若想去除某一个按钮，则只需将其内容清空即可。" +
                            "\n3.若要设置窗体自动关闭，则需将“是否自动关闭”设置为“是”，再对“显示时间”设置显示几秒。";
            // The window is created once and reused on later clicks, so values changed through its
            // parameter controls survive switching to another style and back.
            if (_usualTipWin == null)
            {
                _usualTipWin = new MessageTipWindow(MessageTipWindowType.Default, null)
                {
                    ContentPart1 = "正文内容不宜过长，简要准确说明表达的内容。正文内容不宜过长，简要准确说明表达的内容。正文内容不宜过长，简要准确说明表达的内容。"
                };
                // The key added here must equal the value assigned to _constructorPara just below,
                // or the lookup in ShowWindowStyle throws KeyNotFoundException.
                _dicWindows.Add("MessageTipWindowType.Default", _usualTipWin);
            }
            _constructorPara = "MessageTipWindowType.Default";
            ShowWindowStyle();
        }

        private void lbiNoButton_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【成交回报弹窗】";
            runLinkWin2.Text = "【交易登录状态反馈弹窗】";
            runIntroduce.Text = "无按钮弹窗，通常为各类操作反馈提示弹窗，无需用户进行逻辑交互，为非模态弹窗，位于右下角。主要包含以下元素：标题、辅助性图标、关闭按钮、正文内容。其中：辅助性图标可变，正文内容不宜过长。";
            runDebug.Text = "1.若不存在跳转链接，则正文内容只需设置“内容字段1”即可；若跳转链接在正文最后，则正文内容只需设置“内容字段1和2”即可；若跳转链接在正文中间，则需设置3个内容字段；然后设置合适的“跳转链接位置”。" +
                             "\n2.若要设置窗体自动关闭，则需将“是否自动关闭”设置为“是”，再对“显示时间”设置显示几秒。";
            if (_noButtonWin == null)
            {
                // Same pattern as the default tip, but with the NoActionButton type, so the
                // template carries only body text and no button labels.
                _noButtonWin = new MessageTipWindow(MessageTipWindowType.NoActionButton, null)
                {
                    ContentPart1 = "正文内容不宜过长，简要准确说明表达的内容。正文内容不宜过长，简要准确说明表达的内容。"
                };
                _dicWindows.Add("MessageTipWindowType.NoActionButton", _noButtonWin);
            }
            _constructorPara = "MessageTipWindowType.NoActionButton";
            ShowWindowStyle();
        }

        private void lbiGlobal_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【板块上限提示】";
            runLinkWin2.Text = "【板块名称重复提示】";
            runIntroduce.Text = "全局提示窗-无跳转，通常做为全局提示，相对无按钮提示弹窗，其具有更明显的提示效果，为非模态弹窗，位于屏幕中间。主要包含以下元素：标题、辅助性图标、关闭按钮。其中：辅助性图标可变。";
            runDebug.Text = "若要设置窗体自动关闭，则需将“是否自动关闭”设置为“是”，再对“显示时间”设置显示几秒。";
            if (_globalWin == null)
            {
                // OnlyHeader shows just a title, so only Title is set here.
                _globalWin = new MessageTipWindow(MessageTipWindowType.OnlyHeader, null)
                {
                    Title = "仅标题无附属文案"
                };
                _dicWindows.Add("MessageTipWindowType.OnlyHeader", _globalWin);
            }
            _constructorPara = "MessageTipWindowType.OnlyHeader";
            ShowWindowStyle();
        }

        private void lbiGlobalWithLink_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runIntroduce.Text = "全局提示窗-含跳转，通常做为全局提示，相对全局提示窗-无跳转，其还具备跳转链接功能，为非模态弹窗，位于屏幕中间。主要包含以下元素：标题、辅助性图标、关闭按钮、正文内容。其中：辅助性图标可变。";
            runDebug.Text = "1.若不存在跳转链接，则正文内容只需设置“内容字段1”即可；若跳转链接在正文最后，则正文内容只需设置“内容字段1和2”即可；若跳转链接在正文中间，则需设置3个内容字段；然后设置合适的“跳转链接位置”。" +
                            "\n2.若要设置窗体自动关闭，则需将“是否自动关闭”设置为“是”，再对“显示时间”设置显示几秒。";
            runLinkWin1.Text = "【分享画线弹窗】";
            // Only one example link applies to this style, so the second label is blanked.
            runLinkWin2.Text = "";
            if (_globalWithLinkWin == null)
            {
                // The link text sits in ContentPart1, and HyperlinkLocation is placed after part
                // 2.
                _globalWithLinkWin = new MessageTipWindow(MessageTipWindowType.HeaderWithLink, null)
                {
                    Title = "标题文案",
                    ContentPart1 = "点击跳转",
                    HyperlinkLocation = HyperlinkLocation.AfterPart2
                };
                _dicWindows.Add("MessageTipWindowType.HeaderWithLink", _globalWithLinkWin);
            }
            _constructorPara = "MessageTipWindowType.HeaderWithLink";
            ShowWindowStyle();
        }

        private void lbiInforPushWithLink_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【自选公告弹窗】";
            runLinkWin2.Text = "【远航推送弹出】";
            runIntroduce.Text = "咨询推送窗-链接跳转，通常作为咨询类、信息类内容推送，为非模态弹窗，位于右下角。主要包含以下元素：标题、关闭按钮、正文内容。";
            runDebug.Text = "1.必有跳转链接，且跳转链接固定在后边，不可调。" +
                            "\n2.正文内容不可超过四行，超过内容会被省略代替。" +
                            "\n3.若要设置窗体自动关闭，则需将“是否自动关闭”设置为“是”，再对“显示时间”设置显示几秒。";
            if (_inforPushWithLinkWin == null)
            {
                // ContentPart2 supplies the link text, which this style always places at the end,
                // as the debug note above describes.
                _inforPushWithLinkWin = new MessageTipWindow(MessageTipWindowType.InforPushWithLink, null)
                {
                    Title = "独家资金：今日主力买进前10股",
                    ContentPart1 = "正文内容不宜过长，简要准确说明表达的内容。正文内容不宜过长，简要准确说明表达的内容。最多四行多余的文案会被省略省略",
                    ContentPart2 = "查看详情",
                };
                _dicWindows.Add("MessageTipWindowType.InforPushWithLink", _inforPushWithLinkWin);
            }
            _constructorPara = "MessageTipWindowType.InforPushWithLink";
            ShowWindowStyle();
        }

        private void lbiInforPushWithBtn_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【成交点标注引导弹窗】";
            runLinkWin2.Text = "【LEVEL2到期提示弹窗】";
            runIntroduce.Text = "咨询推送窗-按钮跳转，通常作为咨询类、信息类内容推送，为非模态弹窗，位于右下角。主要包含以下元素：标题、关闭按钮、正文内容、操作按钮。";
            runDebug.Text = "1.正文内容不可超过四行，超过内容会被省略代替。" +
                            "\n2.若要设置窗体自动关闭，则需将“是否自动关闭”设置为“是”，再对“显示时间”设置显示几秒。";
            if (_inforPushWithBtnWin == null)
            {
                // LeftButtonText supplies the single action button label for this push style.
                _inforPushWithBtnWin = new MessageTipWindow(MessageTipWindowType.InforPushWithBtn, null)
                {
                    Title = "LEVEL2到期提示",
                    ContentPart1 = "到期提示内容，到期提示内容，到期提示内容，到期提示内容，到期提示内容，到期提示内容，最多四行多余的文案会被省略",
                    LeftButtonText = "前往查看"
                };
                _dicWindows.Add("MessageTipWindowType.InforPushWithBtn", _inforPushWithBtnWin);
            }
            _constructorPara = "MessageTipWindowType.InforPushWithBtn";
            ShowWindowStyle();
        }

        private void lbiUsualDialog_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【退出账号提示】";
            runLinkWin2.Text = "【切换期权下单提示】";
            runIntroduce.Text = "常规对话窗，通常为用户在交易或行情操作时进行纯文本提示，大多为模态弹窗，位于屏幕中间或依赖操作对象的位置。主要包含以下元素：标题、关闭按钮、正文内容、操作按钮。可选元素：标题辅助图标、标题辅助文本、不再提示选框";
            runDebug.Text = "1.若要启用辅助标题，则需将“提示类型”调为文字；若启用辅助图标并启用图标的ToolTip，则需将“提示类型”调为图标" +
                        "\n2.若想去除某一个按钮，则只需将其内容清空即可。" +
                        "\n3.若要启用“不再提示选框”，则需将“是否含不再提示”选为“是”";
            if (_usualDialogWin == null)
            {
                // Dialog styles use DialogWindow, and BtnTest_Click passes DialogWindowType
                // instead of MessageTipWindowType when it rebuilds a window of this kind.
                _usualDialogWin = new DialogWindow(DialogWindowType.OnlyTextContent, null)
                {
                    ContentText = "正文内容不宜过长，简要准确说明表达的内容。正文内容不宜过长，简要准确说明表达的内容。正文内容不宜过长，简要准确说明表达的内容。"
                };
                _dicWindows.Add("DialogWindowType.OnlyTextContent", _usualDialogWin);
            }
            _constructorPara = "DialogWindowType.OnlyTextContent";
            ShowWindowStyle();
        }

        private void lbiRename_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【新建板块】";
            runLinkWin2.Text = "【自定义布局重命名】";
            runIntroduce.Text = "命名对话窗，为自定义对话框的一种模板，常用于重命名或新建模块起名。位于屏幕中间或依赖操作对象的位置。主要包括以下元素：命名提示文本、命名TextBox、字数提示文本、输入错误提示文本、关闭按钮、操作按钮。可选元素：标题辅助图标、标题辅助文本";
            runDebug.Text = "1.若要启用辅助标题，则需将“提示类型”调为文字；若启用辅助图标并启用图标的ToolTip，则需将“提示类型”调为图标" +
                        "\n2.若想去除某一个按钮，则只需将其内容清空即可。";
            if (_renameWin == null)
            {
                // TbReName = { Text = ... } is a nested initializer. It sets Text on the TextBox
                // the window already exposes rather than assigning a new one. MaxNameLength caps
                // the name at 10 characters for the preview.
                _renameWin = new DialogWindow(DialogWindowType.Rename, null)
                {
                    Title = "重命名",
                    ContentText = "请输入XXX的名称",
                    TbReName = { Text = "名称" },
                    WarnText = "请输入合法字符！",
                    MaxNameLength = 10
                };
                _dicWindows.Add("DialogWindowType.Rename", _renameWin);
            }
            _constructorPara = "DialogWindowType.Rename";
            ShowWindowStyle();
        }

        private void lbiDialogDiy_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            runLinkWin1.Text = "【下单操作确认弹窗】";
            runLinkWin2.Text = "【多屏方案保存提示弹窗】";
            runIntroduce.Text = "自定义弹窗，通常为对话弹窗内含有许多逻辑交互内容，需要根据应用场景对内容进行定制，大多为模态弹窗，位于屏幕中间或依赖操作对象的位置。主要包含以下元素：标题、关闭按钮、自定义控件、操作按钮。可选元素：标题辅助图标、标题辅助文本、不再提示选框";
            runDebug.Text = "1.若要启用辅助标题，则需将“提示类型”调为文字；若启用辅助图标并启用图标的ToolTip，则需将“提示类型”调为图标" +
                        "\n2.若想去除某一个按钮，则只需将其内容清空即可。" +
                        "\n3.若要启用“不再提示选框”，则需将“是否含不再提示”选为“是”";
            if (_dialogDiyWin == null)
            {
                // The custom-content dialog starts with no preset properties; its content comes
                // from the window's own defaults.
                _dialogDiyWin = new DialogWindow(DialogWindowType.DiyContent, null);
                _dicWindows.Add("DialogWindowType.DiyContent", _dialogDiyWin);
            }
            _constructorPara = "DialogWindowType.DiyContent";
            ShowWindowStyle();
        }

        /// <summary>
        /// 窗体类型切换
        /// </summary>
        private void ShowWindowStyle()
        {
            // Every caller adds its key before calling, so the indexer finds it; this check only
            // stops on a null entry.
            if (_dicWindows[_constructorPara] == null)
            {
                return;
            }

            ContentControl contentControl = this.contentControl;
            ContentControl paraControl = this.paraControl;

            // The preview shows the border taken from the template window, not the window itself,
            // so the template window is never opened here.
            contentControl.Content = (_dicWindows[_constructorPara] as ICommonControlsGettable).GetBorderFromWindow();
            // The parameter panel comes from the same window. Editing its controls changes that
            // window's state, which later feeds both the test pop-up and the generated code.
            StackPanel paras = (_dicWindows[_constructorPara] as ICommonControlsGettable).GetParaControls();
            paraControl.Content = paras;
            // New buttons are built on every style switch. Their handlers capture nothing and read
            // _constructorPara at click time, so they always act on the style shown when clicked.
            Button btnTest = new Button()
            {
                Content = "弹窗测试",
                Width = 100,
            };
            Button btnGenerateCode = new Button()
            {
                Content = "生成代码",
                Width = 100
            };
            btnTest.Click += BtnTest_Click;
            btnGenerateCode.Click += BtnGenerateCode_Click;
            StackPanel sp = new()
            {
                Orientation = Orientation.Horizontal
            };
            sp.Children.Add(btnTest);
            sp.Children.Add(btnGenerateCode);
            paras.Children.Add(sp);

        }

        private void BtnTest_Click(object sender, RoutedEventArgs e)
        {
            // A fresh instance of the template's runtime type is created by reflection, so the
            // template stays embedded in the preview and the tested pop-up is a separate window.
            Type type = _dicWindows[_constructorPara].GetType();
            object[] @params = new object[]
            {
                null,
                null
            };

            // The argument pair is the template's type enum and its ViewModel object. If the
            // template is neither DialogWindow nor MessageTipWindow, both arguments stay null.
            if (_dicWindows[_constructorPara] is DialogWindow dialogWindow)
            {
                @params[0] = dialogWindow.DialogWindowType;
                @params[1] = dialogWindow.ViewModel;
            }
            else if (_dicWindows[_constructorPara] is MessageTipWindow messageTipWindow)
            {
                @params[0] = messageTipWindow.MessageTipWindowType;
                @params[1] = messageTipWindow.ViewModel;
            }

            // Activator.CreateInstance picks the constructor whose parameters fit these two
            // arguments, matching the (type, viewModel) constructors used elsewhere in this file.
            object window = Activator.CreateInstance(type, @params);
            if (window is Window w)
            {
                // Show opens the pop-up non-modally, so several test copies can be open at once.
                // None of them are in _dicWindows, so Dispose does not close them.
                w.Show();
            }
        }

        private void BtnGenerateCode_Click(object sender, RoutedEventArgs e)
        {
            if (_dicWindows[_constructorPara] == null)
            {
                return;
            }

            // Previous output is cleared so each click shows only the code for the current style.
            tbkCode.Document.Blocks.Clear();
            // The returned map holds a "ClassName" entry naming the view-model type, plus one
            // entry per property with its value already formatted as source text.
            Dictionary<string, string> dicStrs = (_dicWindows[_constructorPara] as ICommonControlsGettable).GetViewModelInfo();
            string viewModelClassName = dicStrs["ClassName"];
            string SWindowClassName = _dicWindows[_constructorPara].GetType().Name;
            // ClassName is removed so the loop below emits only property assignments.
            dicStrs.Remove("ClassName");
            // When no properties are reported, the code is a bare constructor call. For example,
            // with key "DialogWindowType.DiyContent" the next branch writes "DialogWindow window =
            // new DialogWindow(DialogWindowType.DiyContent);".
            if (dicStrs.Count == 0 && _constructorPara == null)
            {
                tbkCode.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run($"{SWindowClassName} window = new {SWindowClassName}();")));
                return;
            }
            else if (dicStrs.Count == 0)
            {
                tbkCode.Document.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run($"{SWindowClassName} window = new {SWindowClassName}({_constructorPara});")));
                return;
            }

            System.Windows.Documents.Paragraph paragraph = new System.Windows.Documents.Paragraph();
            tbkCode.Document.Blocks.Add(paragraph);
            paragraph.Inlines.Add(new System.Windows.Documents.Run(viewModelClassName + " viewModel = new " + viewModelClassName + "()\n"));
            paragraph.Inlines.Add(new System.Windows.Documents.Run("{\n"));
            // index counts down from the number of entries so the last assignment, where index is
            // 1, gets no trailing comma. With three properties, the first two lines end in "," and
            // the third does not, giving a valid object initializer.
            int index = dicStrs.Count;
            foreach (KeyValuePair<string, string> kvp in dicStrs)
            {
                if (index != 1)
                {
                    paragraph.Inlines.Add(new System.Windows.Documents.Run($"\t{kvp.Key} = {kvp.Value},\n"));
                }
                else
                {
                    paragraph.Inlines.Add(new System.Windows.Documents.Run($"\t{kvp.Key} = {kvp.Value}\n"));
                }
                index--;
            }
            paragraph.Inlines.Add(new System.Windows.Documents.Run("};\n"));
            if (_constructorPara != null)
            {
                // Sample result: "MessageTipWindow window = new
                // MessageTipWindow(MessageTipWindowType.Default, viewModel);", with the key text
                // written in as the enum argument.
                paragraph.Inlines.Add(new System.Windows.Documents.Run($"{SWindowClassName} window = new {SWindowClassName}({_constructorPara}, viewModel);"));
            }
            else
            {
                paragraph.Inlines.Add(new System.Windows.Documents.Run($"{SWindowClassName} window = new {SWindowClassName}(null, viewModel);"));
            }
        }

        /// <summary>
        /// Opens a real-world example of the selected style through the shared static show helpers.
        /// Any Run text without a matching case does nothing.
        /// </summary>
        private void runLinkWin_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is System.Windows.Documents.Run run)
            {
                string text = run.Text;
                switch (text)
                {
                    case "【首次使用条件单提示弹窗】":
                        // Arguments follow DefaultShow's order: title, body, button texts, icon
                        // key and a final 0. That 0 is in the position where the debug notes place
                        // the display time.
                        MessageTipWindowShow.DefaultShow("条件单在云端运行", "关闭软件后，条件单仍然生效。", "不再提示", "", "DrawingGroup.Warning", 0);
                        break;
                    case "【首次使用止盈止损单提示弹窗】":
                        MessageTipWindowShow.DefaultShow("止盈止损单在云端运行", "关闭软件后，止盈止损单仍然生效。", "不再提示", "", "DrawingGroup.Warning", 0);
                        break;
                    case "【板块上限提示】":
                        // The final 3 sits in the same display-time position, so this global tip
                        // differs from the default tip above.
                        MessageTipWindowShow.GlobalTipShow("板块个数已达上限", TipIconKeys.Warning, null, 3);
                        break;
                    case "【板块名称重复提示】":
                        MessageTipWindowShow.GlobalTipShow("板块名称重复", TipIconKeys.Warning, null, 3);
                        break;
                    case "【退出账号提示】":
                        DialogWindowShow.Show("您确定要退出，更换其他账号登录吗？", "提示", "确定", "取消", null, null, true, false);
                        break;
                    case "【切换期权下单提示】":
                        // The out noTip value, which reports the "don't show again" choice, is
                        // received but not used here.
                        DialogWindowShow.NoTipShow("确认切换到期权下单？", out bool noTip, "提示", "确认", "取消", null, null, true);
                        break;
                    case "【成交点标注引导弹窗】":
                        MessageTipWindowShow.InforPushShow("复盘神器 成交点标注已上线", "当日分时成交标注点，操作记录一目了然。\n历史日K标记买卖平点，复盘总结，完善交易策略。", 0, "一键开启");
                        break;
                    case "【自定义布局重命名】":
                        // CreateNewBlockCtrl provides a ready-made rename window. Title, prompt
                        // and starting text are overridden before ShowDialog, which blocks until
                        // the dialog closes.
                        CreateNewBlockCtrl createNewBlockCtrl = new CreateNewBlockCtrl();
                        var win = createNewBlockCtrl.ReNameWindow;
                        win.Title = "重命名";
                        win.ContentText = "请输入布局名称";
                        win.TbReName.Text = "日内交易";
                        win.ShowDialog();
                        break;
                    case "【新建板块】":
                        CreateNewBlockCtrl createBlockCtrl1 = new CreateNewBlockCtrl();
                        var winRename = createBlockCtrl1.ReNameWindow;
                        winRename.Title = "新建板块";
                        // Only the title is changed here; the prompt and starting text keep the
                        // window's defaults.
                        winRename.ShowDialog();
                        break;
                }
            }
        }

        #endregion

        #region ****** Methods ******
        public void Dispose()
        {
            // SuppressFinalize follows the standard dispose pattern, even though the class defines
            // no finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Each cached template window is closed whatever the disposing flag is. Windows opened
            // by BtnTest_Click are not in the dictionary and stay open.
            var win = _dicWindows.Values;
            foreach (var w in win)
                w.Close();
        }

        #endregion
    }

    /// <summary>
    /// bool数据类型转换器，bool类型true转换为Visibility.Visible，其余转换为Visibility.Collapsed;
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed true maps to Visible; false, null and non-bool values all map to
            // Collapsed, so hidden elements take no layout space.
            if (value is bool && (bool)value)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion works one way only, so bindings using this converter must not write back
            // to the source.
            throw new NotSupportedException();
        }
    }
}
