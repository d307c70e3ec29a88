/*
 * Snapshots a DIY tab's layout into plain serializable objects: the tab's lock status, each widget
 * container's position, size, security and grouping, and each widget's name and config text. The
 * constructor walks the tab's main panel. The parameterless constructor lets the type be built
 * without a tab, as when the page deserializes a stored layout into it.
 */
using Privotec.CompositeControl;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Product.Base
{

    public class FuturesDiyLayoutJson
    {
        /// <summary>
        /// Replaced by the snapshot once at least one container is found; with no containers it
        /// keeps this initial instance, whose Containers is null and whose LockStatus is empty.
        /// </summary>
        public FuturesDiyLayoutJsonData data = new FuturesDiyLayoutJsonData();
        public FuturesDiyLayoutJson(DiyHeadTabItem item)
        {
            FuturesDiyLayoutJsonData templateData = new FuturesDiyLayoutJsonData();
            templateData.LockStatus = item.LockStatus.ToString();
            templateData.Containers = new List<FuturesDiyContainerJsonData>();

            var containers = new List<DiyWidgetContainer>();
            var itemPanel = item.GetMainPanel();
            foreach (var c in itemPanel.Children)
            {
                if (c is DiyWidgetContainer)
                {
                    containers.Add((DiyWidgetContainer)c);
                }
            }

            // Sorted by ZIndex ascending, so the list records containers in back-to-front stacking
            // order.
            var orderContainers = containers.OrderBy(dr => Canvas.GetZIndex(dr));
            foreach (var container in orderContainers)
            {
                FuturesDiyContainerJsonData containerJson = new FuturesDiyContainerJsonData();
                containerJson.NeedSearch = container.NeedSearch.ToString();
                containerJson.Group = container.Group;
                // Stored as the code and the market joined by a vertical bar.
                containerJson.Security = container.SelectedSecurity.Code.ToString() + "|" + container.SelectedSecurity.Market;
                // Numbers are saved as their ToString text, so every size and margin is kept as a
                // string.
                containerJson.ContentHeight = container.ContentHeight.ToString();
                containerJson.Width = container.Width.ToString();
                containerJson.Left = container.Margin.Left.ToString();
                containerJson.Top = container.Margin.Top.ToString();
                containerJson.ShowSecurityName = container.ShowSecurityName;
                containerJson.WidgetList = new List<FuturesDiyWidgetJsonData>();
                var widgets = container.GetItemsInOrder();
                foreach (var widget in widgets)
                {
                    string config = string.Empty;
                    // Widgets that don't implement IDiyConfig are saved with an empty config.
                    if (widget is Privotec.Interface.IDiyConfig config1)
                    {
                        config = config1.GetConfig();
                    }
                    var widgetData = new FuturesDiyWidgetJsonData { Name = widget.Name, Config = config };
                    containerJson.WidgetList.Add(widgetData);
                }
                templateData.Containers.Add(containerJson);
                this.data = templateData;
            }
        }

        public FuturesDiyLayoutJson()
        {
        }
    }

    public class FuturesDiyLayoutJsonData
    {
        public List<FuturesDiyContainerJsonData> Containers;
        public string LockStatus = string.Empty;
    }

    /// <summary>
    /// One container's saved state; every value except ShowSecurityName is kept as text produced by
    /// ToString.
    /// </summary>
    public class FuturesDiyContainerJsonData
    {
        public List<FuturesDiyWidgetJsonData> WidgetList;
        public string NeedSearch = string.Empty;
        public string Group = string.Empty;
        public string Security = string.Empty;
        public string ContentHeight = string.Empty;
        public string Width = string.Empty;
        public string Left = string.Empty;
        public string Top = string.Empty;
        public bool ShowSecurityName = false;
    }

    public class FuturesDiyWidgetJsonData
    {
        public string Name = string.Empty;
        public string Config { get; set; }
    }
}
