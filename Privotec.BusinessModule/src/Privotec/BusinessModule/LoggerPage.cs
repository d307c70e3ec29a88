/*
 * Shows application log messages in a read-only rich text box and colors each entry by its
 * severity level. The constructor subscribes OutLog to LogHelper.Quote.LogOutput, and OutLog
 * queues each append onto the control's UI thread. When the page loads, it hooks the Closed event
 * of the window that hosts it, so the subscription is removed when that window closes.
 */
using Privotec.Sdk;
using Privotec.UI;
using Privotec.Util;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Privotec.BusinessModule
{
    class LoggerPage : UserControl
    {
        /// <summary>
        /// Only these five levels have a brush, and OutLog looks up the level with the indexer, so
        /// an entry at any other level throws KeyNotFoundException inside the dispatched action.
        /// </summary>
        private static Dictionary<LogEventLevel, Brush> LogBrushDictionary { get; } = new Dictionary<LogEventLevel, Brush>()
        {
            {LogEventLevel.Debug, Brushes.Green},
            {LogEventLevel.Information, Brushes.White},
            {LogEventLevel.Warning, Brushes.Yellow},
            {LogEventLevel.Error, Brushes.Red},
            {LogEventLevel.Fatal, Brushes.Cyan}
        };

        private RichTextBox LogBox { get; } = new RichTextBox()
        {
            IsReadOnly = true,
            AcceptsReturn = true,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            Margin = ThickNessHelper.zero,
            Resources =
            {
                { typeof(Paragraph),new System.Windows.Style(typeof(Paragraph)){Setters = {new System.Windows.Setter(Paragraph.MarginProperty,ThickNessHelper.zero)}} }
            }
        };

        public LoggerPage()
        {
            LogHelper.Quote.LogOutput += OutLog;
            Loaded += (s, e) =>
            {
                System.Windows.Window window = System.Windows.Window.GetWindow(this);
                if (window != null)
                {
                    // Removing the handler before adding it keeps a single handler even when
                    // Loaded fires more than once.
                    window.Closed -= Window_Closed;
                    window.Closed += Window_Closed;
                }
            };
            this.Content = LogBox;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            LogHelper.Quote.LogOutput -= OutLog;
        }

        private void OutLog(string log_content, LogEventLevel LogLevel)
        {
            base.Dispatcher.BeginInvoke(new Action(() =>
            {
                TextRange range = new TextRange(this.LogBox.Document.ContentEnd, this.LogBox.Document.ContentEnd);
                // The level name is padded to seven characters, so Error yields "【Error  】-- "
                // before the message; longer names such as Information are not cut.
                range.Text = ("【" + LogLevel.ToString().PadRight(7, ' ') + "】-- ") + log_content;
                range.ApplyPropertyValue(TextElement.ForegroundProperty, LogBrushDictionary[LogLevel]);
            }), new object[0]);
        }
    }
}
