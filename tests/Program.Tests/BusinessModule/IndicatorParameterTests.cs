/*
 * Tests how indicator parameters (named values with low/high ranges) and line styles are parsed
 * from JSON and served for each chart period.
 * IndicatorParameterManager.CreateIndicatorSetParameter accepts two shapes. A plain list applies
 * to every period. An object keyed by "ALL" and by period ids lets a period key override ALL for
 * that period only. The singleton manager reads indicator definitions from the cache filled by
 * IndicatorConfig.SetIndicatorCache and merges in extras saved to the cloud through
 * IndicatorRequestHelper. Tests that fill the shared cache set it back to null afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Privotec.BusinessModule;
using Privotec.Core;
using Privotec.Sdk;
using Xunit;

namespace Program.Tests.BusinessModule
{
    [Collection(BusinessModuleCollection.Name)]
    public class IndicatorParameterTests
    {
        /// <summary>
        /// N has the fractional default 12.7, which the tests below expect to read back as 12. Both
        /// parameters share the range 2 to 250.
        /// </summary>
        private const string ListParams = @"[{""ParamName"":""N"",""Default"":12.7,""Low"":2,""High"":250},{""ParamName"":""M"",""Default"":26,""Low"":2,""High"":250}]";
        /// <summary>
        /// IsSelected 1 and 0 become IsShow true and false, and LineThick becomes LineWidth.
        /// </summary>
        private const string ListLines = @"[{""LineName"":""DIF"",""ColorKey"":""#FF0000"",""LineThick"":1,""IsSelected"":1},{""LineName"":""DEA"",""ColorKey"":""#00FF00"",""LineThick"":2,""IsSelected"":0}]";

        [Fact]
        public void List_shaped_parameters_and_line_styles_apply_to_every_period()
        {
            // A list-shaped input carries no period key, so any period string, even "anything",
            // gets the same values and ranges, and IsSupportAllPeriod reports true.
            var set = IndicatorParameterManager.CreateIndicatorSetParameter(ListParams, ListLines);

            Assert.Equal(new List<double> { 12, 26 }, set.GetParamValList(Periods.day.Id().ToString()));
            Assert.Equal(new[] { new KeyValuePair<double, double>(2, 250), new KeyValuePair<double, double>(2, 250) }, set.GetParamMinMaxVal("anything"));
            var lines = set.GetLineInfo(Periods.one_min.Id().ToString());
            Assert.Equal(new[] { "DIF", "DEA" }, lines.Select(l => l.Name));
            Assert.Equal(new[] { true, false }, lines.Select(l => l.IsShow));
            Assert.Equal(new[] { 1.0, 2.0 }, lines.Select(l => l.LineWidth));
            Assert.True(set.IsSupportAllPeriod());
        }

        [Fact]
        public void Period_shaped_parameters_override_all_for_their_period_only()
        {
            var day = Periods.day.Id().ToString();
            // Builds {"ALL":[N,M],"<day id>":[N=5]}. The day period gets only [5], while week has
            // no key and falls back to ALL, giving [12, 26].
            var paramsByPeriod = "{\"ALL\":" + ListParams + ",\"" + day + "\":[{\"ParamName\":\"N\",\"Default\":5,\"Low\":1,\"High\":9}]}";
            // Line styles exist only under the day key and there is no ALL entry, so week gets no
            // lines at all. The presence of period keys is also why IsSupportAllPeriod is expected
            // to be false.
            var linesByPeriod = "{\"" + day + "\":" + ListLines + "}";

            var set = IndicatorParameterManager.CreateIndicatorSetParameter(paramsByPeriod, linesByPeriod);

            Assert.Equal(new List<double> { 5 }, set.GetParamValList(day));
            Assert.Equal(new List<double> { 12, 26 }, set.GetParamValList(Periods.week.Id().ToString()));
            Assert.Equal(2, set.GetLineInfo(day).Count);
            Assert.Empty(set.GetLineInfo(Periods.week.Id().ToString()));
            Assert.False(set.IsSupportAllPeriod());
        }

        [Fact]
        public void Unreadable_json_gives_an_empty_parameter_set()
        {
            // Text that is not JSON gives an empty set instead of an exception, and a null
            // line-style argument is accepted.
            var set = IndicatorParameterManager.CreateIndicatorSetParameter("not json", null);

            Assert.Empty(set.GetParamValList("ALL"));
            Assert.Empty(set.GetLineInfo("ALL"));
        }

        [Fact]
        public void A_chart_pack_reads_the_parameters_of_its_indicator_from_the_indicator_library()
        {
            IndicatorConfig.SetIndicatorCache(new[] { new IndicatorModel { IndicatorId = "PackMacd", Params = ListParams, LineStyles = ListLines } });

            // The id "PackMacd#2" is expected to return PackMacd's values [12, 26], so the part
            // after '#' does not stop the library lookup.
            var values = IndicatorParameterManager.Instance.GetParamValList("PackMacd#2", Periods.day);
            var lines = IndicatorParameterManager.Instance.GetLineInfoList("PackMacd", Periods.day);

            // The cache is reset before the asserts so that a failing check cannot leave PackMacd
            // behind for other tests.
            IndicatorConfig.SetIndicatorCache(null);
            Assert.Equal(new List<double> { 12, 26 }, values);
            Assert.Equal("DIF", lines[0].Name);
            // An indicator the library does not know yields an empty list, not null.
            Assert.Empty(IndicatorParameterManager.Instance.GetParamValList("Unknown", Periods.day));
        }

        /// <summary>
        /// The cloud-extras model as another client saved it; reading it back takes names and values
        /// from the cloud and the ranges from the local indicator. (Writing the model,
        /// GetCloudExtrasModel, resolves colour keys through the WPF theme: followed through the code.)
        /// </summary>
        [Fact]
        public void Cloud_extras_model_is_read_back_with_local_ranges_per_period()
        {
            IndicatorConfig.SetIndicatorCache(new[] { new IndicatorModel { IndicatorId = "CloudMacd", Params = ListParams, LineStyles = ListLines } });
            var day = Periods.day.Id().ToString();
            // The cloud copy holds N=9 for ALL, plus N=7 and one DIF line style for the day
            // period. It carries no ranges, so Low and High have to come from the local
            // ListParams.
            var extras = new IndicatorCloudModel.UGCIndicatorExtrasModel
            {
                IndicatorPeriodDic = new Dictionary<string, IndicatorCloudModel.UGCIndicatorPeriodModel>
                {
                    ["ALL"] = new IndicatorCloudModel.UGCIndicatorPeriodModel { ParamsList = new List<IndicatorCloudModel.UGCIndicatorParamModel> { new IndicatorCloudModel.UGCIndicatorParamModel { ParamName = "N", Default = 9 } } },
                    [day] = new IndicatorCloudModel.UGCIndicatorPeriodModel
                    {
                        ParamsList = new List<IndicatorCloudModel.UGCIndicatorParamModel> { new IndicatorCloudModel.UGCIndicatorParamModel { ParamName = "N", Default = 7 } },
                        LineStyleList = new List<IndicatorLineInfoModel> { new IndicatorLineInfoModel { LineName = "DIF", ColorKey = "#123456", LineThick = 3, IsSelected = 0 } },
                    },
                },
            };
            // Wait() makes the save complete before the forced update reads the record back.
            // Without it the update could fetch stale or missing data.
            IndicatorRequestHelper.SaveIndicatorCloudParameterAsync("CloudMacd", Privotec.Util.JsonParser.Instanse.Serialize(extras)).Wait();

            IndicatorParameterManager.Instance.ForceUpdateIndicatorParameterAsync("CloudMacd").Wait();

            var dayModel = IndicatorParameterManager.Instance.GetIndicatorParamModels("CloudMacd", Periods.day).Single();
            // Day: the default 7 comes from the cloud, and the range 2 to 250 comes from the local
            // N definition.
            Assert.Equal((7.0, 2.0, 250.0), (dayModel.Default, dayModel.Low, dayModel.High));
            // Week has no entry of its own, so it takes the cloud ALL value of 9.
            Assert.Equal(9, IndicatorParameterManager.Instance.GetIndicatorParamModels("CloudMacd", Periods.week).Single().Default);
            var line = IndicatorParameterManager.Instance.GetLineInfoList("CloudMacd", Periods.day).Single();
            // ColorIndex keeps the raw colour key "#123456", LineThick 3 becomes width 3.0, and
            // IsSelected 0 hides the line.
            Assert.Equal(("#123456", 3.0, false), (line.ColorIndex, line.LineWidth, line.IsShow));
            Assert.Contains(IndicatorRequestHelper.UgcIndicatorMetaModelList, m => m.MetaModel.BizKey == "CloudMacd");

            // After removal, a fresh request for the meta list must no longer contain the
            // CloudMacd key.
            IndicatorParameterManager.Instance.RemoveIndicatorParameterAsync("CloudMacd").Wait();
            IndicatorConfig.SetIndicatorCache(null);
            Assert.DoesNotContain(IndicatorRequestHelper.RequestIndicatorParameterMetaListAsync().Result, m => m.BizKey == "CloudMacd");
        }

        [Fact]
        public void Name_and_colour_lists_longer_than_show_and_width_lists_store_no_line_instead_of_throwing()
        {
            var set = new IndicatorSetParameter();

            // The lists disagree in length: one show flag, two colours, two names and one width.
            // The expected result is no stored line at all, rather than an index error while the
            // lists are zipped together.
            set.SetLineStyle("ALL", new List<int> { 1 }, new List<string> { "#FF0000", "#00FF00" }, new List<string> { "DIF", "DEA" }, new List<double> { 1 }, null);

            Assert.Empty(set.GetLineInfo("ALL"));
        }

        [Fact]
        public void Cloud_line_styles_apply_to_an_indicator_missing_from_local_config()
        {
            // Emptying the cache means CloudOnly has no local definition. The batch record's
            // BizKey names it, and its Data holds the serialised extras.
            IndicatorConfig.SetIndicatorCache(null);
            var extras = new IndicatorCloudModel.UGCIndicatorExtrasModel
            {
                IndicatorPeriodDic = new Dictionary<string, IndicatorCloudModel.UGCIndicatorPeriodModel>
                {
                    [Periods.day.Id().ToString()] = new IndicatorCloudModel.UGCIndicatorPeriodModel
                    {
                        ParamsList = new List<IndicatorCloudModel.UGCIndicatorParamModel> { new IndicatorCloudModel.UGCIndicatorParamModel { ParamName = "N", Default = 7 } },
                        LineStyleList = new List<IndicatorLineInfoModel> { new IndicatorLineInfoModel { LineName = "DIF", ColorKey = "#123456", LineThick = 3, IsSelected = 1 } },
                    },
                },
            };
            var record = new IndicatorCloudModel.UGCBatchFindReturnModel
            {
                MetaModel = new IndicatorCloudModel.UGCMetaModel { BizKey = "CloudOnly" },
                Data = Privotec.Util.JsonParser.Instanse.Serialize(extras),
            };

            // Feeding the batch result straight into the cache covers the path where cloud data
            // arrives for an indicator that has no local config.
            IndicatorParameterManager.Instance.UpdateIndicatorParamCache(new List<IndicatorCloudModel.UGCBatchFindReturnModel> { record });

            Assert.Equal("DIF", IndicatorParameterManager.Instance.GetLineInfoList("CloudOnly", Periods.day).Single().Name);
        }

        [Fact]
        public void Copying_parameters_replaces_those_already_cached_for_the_destination()
        {
            // The destination starts with its own parameter K=3 and no line styles, so the copy's
            // effect can be told apart from what was there before.
            IndicatorConfig.SetIndicatorCache(new[]
            {
                new IndicatorModel { IndicatorId = "CopySrc", Params = ListParams, LineStyles = ListLines },
                new IndicatorModel { IndicatorId = "Temp_CopyDst", Params = @"[{""ParamName"":""K"",""Default"":3,""Low"":1,""High"":9}]" },
            });
            // Querying first makes the manager cache K=3 for the destination; this cached entry is
            // what the copy has to replace.
            Assert.Equal(new List<double> { 3 }, IndicatorParameterManager.Instance.GetParamValList("Temp_CopyDst", Periods.day));

            // After the copy, the destination reports the source's values [12, 26] and its DIF and
            // DEA lines.
            IndicatorParameterManager.Instance.CopyLineInfoListAsync("CopySrc", "Temp_CopyDst").Wait();

            var values = IndicatorParameterManager.Instance.GetParamValList("Temp_CopyDst", Periods.day);
            var lines = IndicatorParameterManager.Instance.GetLineInfoList("Temp_CopyDst", Periods.day);
            IndicatorConfig.SetIndicatorCache(null);
            Assert.Equal(new List<double> { 12, 26 }, values);
            Assert.Equal(new[] { "DIF", "DEA" }, lines.Select(l => l.Name));
        }
    }
}
