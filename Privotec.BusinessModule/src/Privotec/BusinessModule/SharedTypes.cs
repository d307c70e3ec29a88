/*
 * Declares shared enums and interfaces for the business module. The interfaces say what a chart,
 * its canvas, a debug command and several settable components must provide. The enums cover
 * analysis kinds, chart size, debug codes, permission levels, template styles and result states.
 * Nothing here holds state or logic; implementers supply the behavior.
 */
using Flight.Sdk;
using Flight.Sdk.Log;
using Flight.Sdk.Network;
using Flight.Sdk.Security;
using Privotec.Api.Quotes;
using Privotec.BusinessModule.FuturePro;
using Privotec.BusinessModule.Managers;
using Privotec.BusinessModule.Recovery;
using Privotec.Core;
using Privotec.Interface;
using GalvoLin.Abstractions;
using GalvoLin.Controls;
using GalvoLin.Core;
using GalvoLin.Plottables;
using GalvoLin.Util;
using GalvoLin.VisualDataModel;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
namespace Privotec.BusinessModule
{
    /// <summary>
    /// Unknow is the zero value, so a default AnalysisType reads as unknown.
    /// </summary>
    public enum AnalysisType
    {
        Unknow,
        TrendData,
        JObject,
        InfoReply,
        NodeXml,
        RegexMatch,
        Financial
    }


    /// <summary>
    /// Small is the zero value and therefore the default size.
    /// </summary>
    public enum ChartSize { Small, Big }


    /// <summary>
    /// Commands use positive codes from 1 to 5, and Str sits apart at -1.
    /// </summary>
    public enum PrivotecDebugCode
    {
        TimeIndex = 1,
        SessionState = 2,
        OpenMonitor = 3,
        PassPort = 4,
        TestWebWindow = 5,

        Str = -1,
    }
    public interface IChart : ISecurSettable, IChartContainer
    {
        FrameworkElement AsFrameworkElement();
        void Replot();

        IPack bussinessPack { get; set;  }
        void TitleInfoReplot();
        void OverLapReplot(List<CandleVisual> visuals);
        void ReplotMainCustomIndicatorVisual();
        void ReplotViceCustomIndicatorVisual();
        bool IsVisible { get; }
        void SubscribeChartSizeChangedEvent(Action<IChart> chartSizeChangedEvent);
        void StopSubscribeChartSizeChangedEvent(Action<IChart> chartSizeChangedEvent);
    }
    public interface IChartCanvas
    {
        Panel AsPanel();

        /// <summary>
        /// Passes the layer type along with the visual and its visual type, plus a CurdType that
        /// selects the operation, so one method serves every change to a canvas visual.
        /// </summary>
        void AdjustVisuals(IPaintDrawingVisual visual,VisualType visualType, VisualLevelType visualLevelType, CurdType curd);
        void ReplotMainVisual();
        void ReplotTitleInfoVisual();
        void ReplotMainIndicatorVisual();
        void ReplotViceIndicatorVisual();

        void ReplotOverLapVisual(List<CandleVisual> visuals);
    }

    public interface IDebugCommand
    {
        /// <summary>
        /// The silent flag defaults to false, so callers that omit it get the non-silent run.
        /// </summary>
        void Excute(bool silent = false);

        PrivotecDebugCode code { get; }
    }
    public interface IFutureDetailFilter
    {
        void ResetDataGridHeaderSortState();
        void SetTimeSliderValue(DateTime startDate, DateTime endDate);
    }
    public interface IKycBlockSettable
    {
        bool IsMarket { get; set; }
        string BlockId { get; set; }
    }
    public interface IPushDoSubcribe
    {
        void PushPackage(SecurityPackage package);
    }


    /// <summary>
    /// Explicit values make casts from stored integers map directly, e.g. 99 to Permission99; any
    /// other integer casts to an unnamed value.
    /// </summary>
    public enum PermissionLevel
    {
        Permission1 = 1, Permission2 = 2, Permission99 = 99
    }
    public enum TemplateStyle { Default, NoneTitle, EnalbeBlurry }
    public interface ITemplateConfiguarable
    {
        TemplateStyle TemplateStyle { get; set; }
        ChartSize ChartSize { get; set; }
    }
    /// <summary>
    /// Default is the zero value of the enum.
    /// </summary>
    public enum ResultType
    {
        Default, Error, Empty, Abnormal, Sucess, Fail
    }
    public delegate void stocklist_changed_handler(object e, stocklist_changed_args args);


    
}
