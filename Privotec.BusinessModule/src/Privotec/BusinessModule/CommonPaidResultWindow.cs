/*
 * Checks whether a paid order went through and tells the user the result.
 * CheckOrderPaidSuccessedAsync takes the user and ticket values from the forced cookie, fills the
 * status query URL and starts GetPaidSuccessAsync. That method reads data.status from the JSON
 * reply: 1 queues the success dialog on the application dispatcher, 0 waits a second and polls
 * again, and any other value, a missing status or an exception shows the failure dialog. In the
 * success dialog the left button calls InvokeChangeAccout.
 */
using Privotec.CompositeControl;
using Privotec.Core;
using Privotec.Sdk;
using Privotec.UI.StandardWindows;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;
using System.Windows;

namespace Privotec.BusinessModule
{
    public class CommonPaidResultWindow
    {
        public static async void CheckOrderPaidSuccessedAsync(string orderId, WebCallBackBusinessKey businessKey)
        {
            string cookie = await CookieManager.ForceGetCookie();
            string user = "";
            string ticket = "";
            // Pairs are split on semicolons, spaces and line breaks, so "user=a; ticket=b" gives
            // the tokens user=a and ticket=b. Only the text between the first and second '=' is
            // kept as the value, and a key that never appears stays an empty string.
            string[] cookieKvTokens = cookie.Split(new char[] { ';', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string kvToken in cookieKvTokens)
            {
                string[] kvArray = kvToken.Split('=');
                if (kvArray.Length < 2)
                {
                    continue;
                }
                string key = kvArray[0];
                if (key == "user")
                {
                    user = kvArray[1];
                }
                else if (key == "ticket")
                {
                    ticket = kvArray[1];
                }
            }
            // The template's placeholders 0, 1 and 2 receive the order id, the ticket and the
            // user, in that order.
            string url = string.Format(HttpManager.GetReplaceUrl(UrlType.GetPaiySuccess), orderId, ticket, user);
            // Not awaited: polling starts at count 0 and goes on by itself.
            GetPaidSuccessAsync(url, cookie, 0, businessKey);
        }
        static async void GetPaidSuccessAsync(string url, string cookie, int count, WebCallBackBusinessKey businessKey)
        {
            try
            {
                List<string> headerList = null;
                string str_reply = await HttpHelper.HttpGetStringAsync(url, "application/x-www-form-urlencoded", 4000, null, headerList, cookie, null, 1);
                JsonObject jObj = JsonHelper.GetJObjectByString(str_reply);
                // When the reply has no data node, resultValue is null and reading status throws,
                // which lands in the catch and shows the failure dialog.
                JsonNode resultValue = jObj["data"];
                JsonNode status = resultValue["status"];
                if (status != null)
                {
                    int resulut;
                    // If status is not an int, TryGetValue fails and leaves resulut at 0, so the
                    // order is treated as still pending.
                    status.AsValue().TryGetValue<int>(out resulut);
                    if (resulut == 1)
                    {
                        Application.Current.Dispatcher.BeginInvoke(SuccessfulPayment, businessKey);
                    }
                    else if (resulut == 0)
                    {
                        // The count rises before the one-second wait, and polling stops silently
                        // once it passes 5; starting from 0 this allows six polls in all.
                        count++;
                        await Task.Delay(1000);
                        if (count > 5)
                        {
                            return;
                        }
                        // Each retry is a new async void call that is not awaited, so the current
                        // call ends while the next poll runs.
                        GetPaidSuccessAsync(url, cookie, count, businessKey);
                    }
                    else
                    {
                        DialogWindowShow.OnlyLeftButtonShow("购买失败\r\n您可稍后手动刷新权限，或与我们联系\r\n联系电话：400-000-0000", null, null, "提示");
                    }
                }
                else
                {
                    DialogWindowShow.OnlyLeftButtonShow("购买失败\r\n您可稍后手动刷新权限，或与我们联系\r\n联系电话：400-000-0000", null, null, "提示");
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, $"{businessKey}.GetPaidSuccessAsync", "");
                DialogWindowShow.OnlyLeftButtonShow("购买失败\r\n您可稍后手动刷新权限，或与我们联系\r\n联系电话：400-000-0000", null, null, "提示");
            }
        }

        private static void SuccessfulPayment(WebCallBackBusinessKey businessKey)
        {
            try
            {
                DialogWindowViewModel dwvm = new DialogWindowViewModel
                {
                    Title = "购买成功",
                    ContentText = "恭喜您权限开通成功，请重新登录客户端使用",
                    LeftButtonText = "重新登录",
                    RightButtonText = "稍后再说"
                };
                StandardDialogResult result = DialogWindowShow.Show(dwvm, null, null);
                // Left is the relogin button; any other result does nothing further.
                if (result == StandardDialogResult.Left)
                {
                    Jalsavan.Sdk.ConsoleEvents.InvokeChangeAccout();
                }
            }
            catch (Exception e)
            {
                // A failure while showing the dialog is only logged, and the user sees nothing.
                APMLogger.AddQuoteExceptionAndLocal(e, businessKey.ToString() + ".SuccessfulPayment", businessKey.ToString() + "支付成功，刷新出错，错误:" + e.ToString());
            }
        }
    }
}
