/*
 * Shared hub through which the account-analysis feature exposes callbacks and a busy flag. UI code
 * assigns the public delegate fields, and other code invokes them. The fields stay null until
 * assigned, so callers must check them before invoking.
 */
using Privotec.UI.Controls;
using System;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    public class AccountAnalyzeManager
    {
        private static AccountAnalyzeManager _instance;
        public static AccountAnalyzeManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock(_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AccountAnalyzeManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 打开授权窗口
        /// </summary>
        public Action ShowAuthWindow;
        /// <summary>
        /// 重新计算
        /// </summary>
        public Action<string, string> ReStartCalculate;

        public Func<Task<string>> GetUserInfo;
        /// <summary>
        /// 是否查询
        /// </summary>
        public event Action<bool, bool> IsProcessingChanged;


        public Action<string, bool> ShowTradeDetailWindow;
        /// <summary>
        /// 退出账户分析界面
        /// </summary>
        public Action ExitAccountAnalyze; 
        private bool _isProcessing;
        /// <summary>
        /// 查询中
        /// </summary>
        public bool IsProcessing { get { return _isProcessing; } }
        private AccountAnalyzeManager()
        {

        }

        /// <summary>
        /// 设置是否查询中
        /// </summary>
        /// <param name="isProcessing"></param>
        public void SetIsProcessing(bool isProcessing, bool isBackgroundAnalyze = false)
        {
            // The flag is stored before the event fires, so handlers reading IsProcessing see the
            // new value; the event fires even when the value is unchanged.
            _isProcessing = isProcessing;
            IsProcessingChanged?.Invoke(isProcessing, isBackgroundAnalyze);
        }

        private static object _objLock = new object();
    }
}
