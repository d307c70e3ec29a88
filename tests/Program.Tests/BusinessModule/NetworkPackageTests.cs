/*
 * Drives NetworkPackage, the packet-monitor row, by reflection. The tests feed it requests and
 * responses, then read back the display columns it derives: type, mark name, status, ids, timing,
 * size and data style. Assigning the Request or Response property is what fills those columns. For
 * some behaviour-collection ids it also rewrites the request's data parameter in place. One test
 * listens on DataCenter.Current's Requested and Responsed events instead, to get real request and
 * response pairs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Privotec.Core;
using Privotec.Core.Protocols;
using Xunit;

namespace Program.Tests.BusinessModule
{
    /// <summary>
    /// NetworkPackage is internal to the business module (the packet monitor builds it), so it is
    /// reached by reflection.
    /// </summary>
    [Collection(BusinessModuleCollection.Name)]
    public class NetworkPackageTests
    {
        /// <summary>
        /// Passing true makes Type.GetType throw when the type cannot be found, instead of
        /// returning null and failing later with a null reference.
        /// </summary>
        private static readonly Type PackageType = Type.GetType("Privotec.BusinessModule.Support.NetworkPackage, Privotec.BusinessModule", true);

        /// <summary>
        /// Passing true lets Activator use a non-public parameterless constructor.
        /// </summary>
        private static object NewPackage() => Activator.CreateInstance(PackageType, true);

        private static void Set(object package, string property, object value) => PackageType.GetProperty(property).SetValue(package, value);

        /// <summary>
        /// Get looks for a property first and falls back to a field, because some columns
        /// (CbasValue, time) may be either.
        /// </summary>
        private static object Get(object package, string member) =>
            (object)PackageType.GetProperty(member)?.GetValue(package) ?? PackageType.GetField(member).GetValue(package);

        private static DataRequestV2 RequestV2(int instance, int id, string remarks, bool subscription)
        {
            // The remarks and subscription flag travel in RequestTypeInfo, while instance and id
            // are stored as strings and read back by the package as ints.
            var request = new DataRequestV2("request", new RequestType(new RequestTypeInfo(remarks, subscription)));
            request.Parameters["instance"] = instance.ToString();
            request.Parameters["id"] = id.ToString();
            return request;
        }

        [Fact]
        public void A_request_and_its_good_answer_are_summarised()
        {
            var package = NewPackage();
            var request = RequestV2(3, 42, "分时", false);
            // A fixed send time makes the response delay exactly 250.9 ms.
            request.Status.AfterSendDateTime = new DateTime(2026, 12, 18, 9, 30, 0);
            Set(package, "Request", request);
            Assert.Equal(("请求", "分时", "Pending", 3, 42), ((string)Get(package, "Type"), (string)Get(package, "MarkName"), (string)Get(package, "Status"), (int)Get(package, "InstanceID"), (int)Get(package, "RequestId")));

            var response = new DataResponseV2(Encoding.UTF8.GetBytes("hello")) { Request = request, ReceiveTime = request.Status.AfterSendDateTime.AddMilliseconds(250.9) };
            Set(package, "Response", response);

            // Once the response is attached, Pending becomes OK. The 250.9 ms is shown truncated
            // as "250 ms", and the 5 UTF-8 bytes of "hello" as "5 B".
            Assert.Equal(("OK", "250 ms", "5 B", "字符串"), ((string)Get(package, "Status"), (string)Get(package, "time"), (string)Get(package, "DataSize"), (string)Get(package, "DataStyle")));
        }

        [Fact]
        public async Task A_v2_or_v3_quote_request_pairs_with_its_answer()
        {
            var sent = new List<DataRequest>();
            var answered = new List<DataResponse>();
            Action<DataRequest> onRequest = sent.Add;
            Action<DataResponse> onResponse = answered.Add;
            DataCenter.Current.Requested += onRequest;
            DataCenter.Current.Responsed += onResponse;
            try
            {
                await DataCenter.Current.RequestRealtimeV2(new Security(Markets.ShangHaiFutures, "rb2505"), new List<QuoteField>());
                await DataCenter.Current.RequestDiyArbitrageListAsyncV3();
            }
            finally
            {
                DataCenter.Current.Requested -= onRequest;
                DataCenter.Current.Responsed -= onResponse;
            }
            // Only these two names are kept, because other code may send requests through
            // DataCenter while the handlers are attached.
            var requests = sent.FindAll(r => r.Name == "RequestRealtimeV2" || r.Name == "RequestDiyArbitrageListAsyncV3");
            Assert.Equal(2, requests.Count);
            foreach (var request in requests)
            {
                var package = NewPackage();
                Set(package, "Request", request);
                Assert.NotEqual(0, (int)Get(package, "InstanceID"));
                // The static GetInstanceID run on the matching response must return the same
                // non-zero id that the request produced.
                Assert.Equal(Get(package, "InstanceID"), PackageType.GetMethod("GetInstanceID").Invoke(null, new object[] { answered.Find(a => a.Request == request) }));
            }
        }

        [Fact]
        public void A_subscription_is_shown_as_registered_and_a_binary_push_as_a_push()
        {
            var package = NewPackage();
            // A subscription request shows as registered with status OK at once, without any
            // response.
            Set(package, "Request", RequestV2(1, 7, "订阅", true));
            Assert.Equal(("注册", "OK"), ((string)Get(package, "Type"), (string)Get(package, "Status")));

            var push = NewPackage();
            // A push carries its mark through PushKey and has no Request; its bytes are shown as
            // binary.
            Set(push, "Response", new DataResponseV2(new byte[] { 0, 1, 2 }) { PushKey = new RequestTypeInfo("逐笔", false) });
            Assert.Equal(("推送", "逐笔", "OK", "二进制"), ((string)Get(push, "Type"), (string)Get(push, "MarkName"), (string)Get(push, "Status"), (string)Get(push, "DataStyle")));
        }

        [Fact]
        public void Empty_answers_are_shown_as_empty_packets()
        {
            var v2 = NewPackage();
            // A null body gives the empty-packet status and "--" as its size.
            Set(v2, "Response", new DataResponseV2(null));
            Assert.Equal(("空包", "--"), ((string)Get(v2, "Status"), (string)Get(v2, "DataSize")));

            var v3 = NewPackage();
            Set(v3, "Response", new DataResponseV3(null) { PushKey = new RequestTypeInfo("板块", false) });
            Assert.Equal(("请求", "板块", "空包"), ((string)Get(v3, "Type"), (string)Get(v3, "MarkName"), (string)Get(v3, "Status")));

            var v3Push = NewPackage();
            Set(v3Push, "Response", new DataResponseV3(null) { IsPushResponse = true });
            // A v3 push with no PushKey is named after the v3 push label, and its status is the
            // exact string "Ok".
            Assert.Equal(("推送", "V3推送", "Ok"), ((string)Get(v3Push, "Type"), (string)Get(v3Push, "MarkName"), (string)Get(v3Push, "Status")));
        }

        [Fact]
        public void Behaviour_packets_are_decoded_from_base64_snappy_gbk()
        {
            var text = "页面=行情&动作=打开";
            // The payload is built as GBK bytes, then Snappy-compressed, then base64-encoded,
            // which is the format the package has to undo.
            var packed = Convert.ToBase64String(Snappier.Snappy.CompressToArray(Encoding.GetEncoding("GBK").GetBytes(text)));

            // For id 1501 the data parameter is decoded in place back to the original text. For id
            // 1504 it is left packed and the row type is "CBAS". For 1508 the invalid base64 is
            // left unchanged instead of throwing.
            var request = RequestV2(0, 1501, "行为", false);
            request.Parameters["data"] = packed;
            Set(NewPackage(), "Request", request);
            Assert.Equal(text, request.Parameters["data"]);

            var kept = RequestV2(0, 1504, "行为", false);
            kept.Parameters["data"] = packed;
            var package = NewPackage();
            Set(package, "Request", kept);
            Assert.Equal(packed, kept.Parameters["data"]);
            Assert.Equal("CBAS", Get(package, "Type"));

            var broken = RequestV2(0, 1508, "行为", false);
            broken.Parameters["data"] = "not base64!";
            Set(NewPackage(), "Request", broken);
            Assert.Equal("not base64!", broken.Parameters["data"]);
        }

        [Fact]
        public void Behaviour_data_records_name_the_id_in_hex()
        {
            var package = NewPackage();

            // InitCbasData(1500, 7, "a=1") prefixes the id and appends the code in four-digit hex:
            // 1500 = 0x05DC.
            PackageType.GetMethod("InitCbasData").Invoke(package, new object[] { 1500, 7, "a=1" });

            Assert.Equal("id=7&a=1>>>>CbasId=0x05DC", Get(package, "CbasValue"));
            Assert.Equal(("Cbas", "行为数据采集"), ((string)Get(package, "Type"), (string)Get(package, "MarkName")));
        }

        [Theory]
        [InlineData(500, "500 B")]
        [InlineData(1536, "1.50 KB")]
        [InlineData(3145728, "3.00MB")]
        [InlineData(1073741824, "1.00 GB")]
        public void Sizes_are_written_in_powers_of_1024(double size, string expected)
        {
            // Each unit is 1024 times the last: 500 stays "500 B", 1536/1024 gives "1.50 KB",
            // 3·1024² gives "3.00MB" with no space, and 1024³ gives "1.00 GB".
            Assert.Equal(expected, PackageType.GetMethod("GetSize").Invoke(null, new object[] { size }));
        }
    }
}
