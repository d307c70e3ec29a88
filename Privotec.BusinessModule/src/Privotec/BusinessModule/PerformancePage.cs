/*
 * Shows performance output in a read-only rich text box and colors each appended entry by its
 * severity level. The constructor subscribes a lambda to LogHelper.Quote.POutput. That lambda
 * queues each append onto the UI thread through Dispatcher.InvokeAsync and discards the returned
 * operation. Unlike the log page, entries are appended exactly as given, with no level prefix.
 */
using Privotec.Sdk;
using Privotec.UI;
using Privotec.Util;
using Serilog.Events;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Privotec.BusinessModule
{
    class PerformancePage : UserControl
    {
        /// <summary>
        /// Only these five levels have a brush, so an entry at any other level throws
        /// KeyNotFoundException inside the dispatched action.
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

        public PerformancePage()
        {
            LogHelper.Quote.POutput += (log_content, LogLevel) =>
            {
                _=Dispatcher.InvokeAsync(() =>
                {
                    // An empty range at ContentEnd acts as an insertion point, so assigning Text
                    // appends the entry after all earlier ones.
                    TextRange content = new TextRange(LogBox.Document.ContentEnd, LogBox.Document.ContentEnd)
                    {
                        Text = log_content
                    };
                    content.ApplyPropertyValue(TextElement.ForegroundProperty, LogBrushDictionary[LogLevel]);
                });
            };
            this.Content = LogBox;
        }

        /// <summary>
        /// Appends one entry at the end of the document on the UI thread, using the same steps as
        /// the POutput handler.
        /// </summary>
        private void OutLog(string log_content, LogEventLevel LogLevel)
        {
            _ = base.Dispatcher.InvokeAsync(() =>
            {
                TextRange range = new TextRange(LogBox.Document.ContentEnd, LogBox.Document.ContentEnd);
                range.Text = log_content;
                range.ApplyPropertyValue(TextElement.ForegroundProperty, LogBrushDictionary[LogLevel]);
            });
        }
    }
}
