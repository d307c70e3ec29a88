/*
 * Runs a small modal dialog for naming, renaming, deleting, clearing or overwriting a futures DIY
 * template or layout. Setting Mode builds a fresh DialogWindow of the matching kind, so the
 * constructor must assign DefaultName before Mode and touch Win only after it. Clicking the left
 * button (or pressing Enter in clear mode) runs a sensitive-word check in the name modes, then
 * ValidateContent, and closes with OK. OnWindowClosing then decides whether a duplicate name may
 * close the dialog, asking through a second, Repeat-mode instance. The caller reads DialogResult,
 * the entered text and RepeatOrNot afterwards.
 */
using Jalsavan.Sdk;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AlnoVo.Product.Base;
using Privotec.CompositeControl;
using Privotec.Core.ExtensionMethods;
using Privotec.Model.Quotes;
using Privotec.Plate.UI.Common;
using Privotec.Sdk;
using Privotec.UI.StandardWindows;

namespace Product.Base
{
#nullable enable
    public class FuturesTemplateCtrl
    {
        /// <summary>
        /// Replaced by a new window every time Mode is set, so handlers attached in the constructor
        /// go to whichever window exists at that moment.
        /// </summary>
        public Privotec.UI.StandardWindows.DialogWindow Win { get; private set; }
        public string DefaultName;
        private string _tipMessageKey;
        /// <summary>
        /// Names that already exist; a typed name found here counts as a duplicate unless
        /// IsAllowRepeat is true.
        /// </summary>
        public List<string> RepeatTextList;
        /// <summary>
        /// Names reserved by system templates; ValidateContent rejects a match outright.
        /// </summary>
        public List<string> SystemTemplateNameList;
        /// <summary>
        /// When true, a duplicate name may be overwritten after confirmation and warnings say 模板;
        /// when false, a duplicate keeps the dialog open and warnings say 布局.
        /// </summary>
        public bool IsTemplateSave { get; set; } = true;
        /// <summary>
        /// Set to true only when the user confirms overwriting an existing name in OnWindowClosing.
        /// </summary>
        public bool RepeatOrNot = false;
        public Window ParentWin { get; set; }
        public bool IsAllowRepeat { get; set; } = false;
        private FuturesTemplateCtrlType _Mode = FuturesTemplateCtrlType.Add;
        public FuturesTemplateCtrl(Window owner, string title = "提示", string name = "", FuturesTemplateCtrlType mode = FuturesTemplateCtrlType.Add)
        {
            DefaultName = name;
            // Must follow the DefaultName assignment: the setter creates Win and, in the name
            // modes, copies DefaultName into the text box.
            Mode = mode;
            this.Win.Title = title;
            this.Win.Owner = owner;
            this.ParentWin = owner;
            this.Win.OnLeftButtonClick += OnLeftButtonClick;
            this.Win.Closing += OnWindowClosing;
        }
        public FuturesTemplateCtrlType Mode
        {
            get => _Mode;
            protected set
            {
                _Mode = value;
                if (value == FuturesTemplateCtrlType.Add)
                {
                    InitNormalType();
                }
                else if (value == FuturesTemplateCtrlType.Rename)
                {
                    InitNormalType();
                } else if (value == FuturesTemplateCtrlType.Delete)
                {
                    InitDeleteType();
                }
                else if (value == FuturesTemplateCtrlType.Clear)
                {
                    this.InitClearType();
                }
                else if (value == FuturesTemplateCtrlType.Repeat)
                {
                    this.InitRepeatType();
                }
            }
        }
        public string TipMessageKey
        {
            get => _tipMessageKey;
            set
            {
                // TipMessageKey is still null when InitNormalType runs inside the constructor, so
                // setting it afterwards is what puts the tip on screen; it is only pushed to the
                // window in the name modes.
                _tipMessageKey = value;
                if (Mode == FuturesTemplateCtrlType.Add
                    || Mode == FuturesTemplateCtrlType.Rename)
                    this.Win.TbkNameTip.SetUIText(value);

            }
        }
        void InitNormalType()
        {
            this.Win = new Privotec.UI.StandardWindows.DialogWindow(Privotec.UI.StandardWindows.DialogWindowType.Normal);
            this.Win.LeftButtonText = "保存";
            this.Win.TbkNameTip.SetUIText(TipMessageKey);
            // Revalidates on every keystroke so the warning text follows the input; the returned
            // task is discarded.
            this.Win.TbReName.TextChanged += (o, e) => ValidateContent();
            var tempName = ""; ;
            if (!string.IsNullOrEmpty(DefaultName))
            {
                tempName = DefaultName;
            }
            this.Win.TbReName.Text = tempName;
            this.Win.TbReName.Focus();
            this.Win.TbReName.SelectionStart = this.Win.TbReName.Text.Length; // 将光标移到最后
        }
        private void InitDeleteType()
        {
            this.Win = new Privotec.UI.StandardWindows.DialogWindow(Privotec.UI.StandardWindows.DialogWindowType.Delete);
            this.Win.LeftButtonText = "确认删除";
        }
        private void InitClearType()
        {
            this.Win = new Privotec.UI.StandardWindows.DialogWindow(Privotec.UI.StandardWindows.DialogWindowType.Delete);
            this.Win.LeftButtonText = "确认清空";
            // Only the clear dialog confirms on Enter, and it goes through the same path as the
            // button.
            this.Win.PreviewKeyDown += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    OnLeftButtonClick();
                }
            };
        }

        private void InitRepeatType()
        {
            this.Win = new Privotec.UI.StandardWindows.DialogWindow(Privotec.UI.StandardWindows.DialogWindowType.Delete);
            this.Win.LeftButtonText = "确认覆盖";
        }

        private async void OnLeftButtonClick()
        {
            if (this.Mode == FuturesTemplateCtrlType.Add
                    || this.Mode == FuturesTemplateCtrlType.Rename)
            {
                // Runs before the local checks; a failed check shows a tip and returns, leaving
                // the dialog open.
                var res = await SecurityCheckAccess.SensitiveWordCheckAsync(
                    SecurityCheckAccessEnum.DiyTemplateEditing,
                    this.Win?.TbReName?.Text);
                if (!res)
                {
                    MessageTipWindowShow.GlobalTipShow("您的输入包含敏感词汇，请调整后再试", "DrawingGroup.Warning", null, 3);
                    return;
                }
            }
            var isValid = await this.ValidateContent();
            // Closing with OK is what triggers the duplicate-name handling in OnWindowClosing.
            if (isValid) { this.Win.DialogResult = Privotec.UI.StandardWindows.StandardDialogResult.OK; this.Win.Close(); }
        }

        private void OnWindowClosing(object? sender, CancelEventArgs e)
        {
            if ((Mode == FuturesTemplateCtrlType.Add || Mode == FuturesTemplateCtrlType.Rename) 
                && (sender as StandardWindow).DialogResult == StandardDialogResult.OK) //只有点击左边确认键才会执行
            {
                // A duplicate still reaches this point because ValidateContent accepts it with
                // only a warning. Example: RepeatTextList holds "A" and the user types "A" with
                // IsTemplateSave true; the warning shows, the window closes with OK, and this
                // branch opens the overwrite prompt.
                if (RepeatTextList != null && RepeatTextList.Contains(Win.TbReName.Text)
                    && !IsAllowRepeat)
                {
                    if (!IsTemplateSave)
                    {
                        // Layout names can't be overwritten, so the dialog simply stays open.
                        e.Cancel = true;
                    }
                    else
                    {
                        FuturesTemplateCtrl repeatWin = new FuturesTemplateCtrl(ParentWin, "提示", "", FuturesTemplateCtrlType.Repeat);
                        repeatWin.Win.ContentText = "模板\"" + Win.TbReName.Text + "\"已存在，确认要覆盖吗?";
                        repeatWin.Win.Title = "覆盖模板";
                        StandardDialogResult result = repeatWin.Win.ShowDialog();
                        if (result == StandardDialogResult.OK)
                        {
                            this.RepeatOrNot = true;
                        }
                        else
                        {
                            // Declining the overwrite keeps the naming dialog open so another name
                            // can be entered.
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        private async Task<bool> ValidateContent()
        {
            // The confirmation-only modes have no name to check.
            if (this.Mode == FuturesTemplateCtrlType.Delete
                || this.Mode == FuturesTemplateCtrlType.Repeat
                || this.Mode == FuturesTemplateCtrlType.Clear)
            { return true; }
            var isValid = false;
            var length = Win.TbReName.Text.Length;
            // Checks run in this order and the first hit wins. The character class covers
            // backslash, slash, colon, asterisk, the angle brackets and the vertical bar.
            if (Regex.IsMatch(Win.TbReName.Text, "[\\\\/:*<>|]"))
            {
                Win.WarnText = "不能包含特殊字符";
            }
            else if (length <= 0)
            {
                Win.WarnText = "名称不能为空";
            }
            else if (length > 10)
            {
                Win.WarnText = "名称过长";
            }
            else if (SystemTemplateNameList != null && SystemTemplateNameList.Contains(Win.TbReName.Text))
            {
                Win.WarnText = "模板名称不能与系统模板名称相同";
            }
            else if (RepeatTextList != null && RepeatTextList.Contains(Win.TbReName.Text)
                && !IsAllowRepeat)
            {
                Win.WarnText = (IsTemplateSave ? "模板" : "布局") + "名称已存在";
                // A duplicate is reported but still counts as valid; whether it may be kept is
                // settled when the window closes.
                isValid = true;
            }
            else
            {
                Win.WarnText = string.Empty;
                isValid = true;
            }
            return isValid;
        }
    }
}
