/*
 * Describes one captured request/response exchange for the network monitor as display strings.
 * Assigning Request parses instance, id, mark name and type from the request. Assigning Response
 * then fills status, latency, size and data style, but its latency path runs only when Request is
 * already set, so Request should be assigned first. InitCbasData fills the same fields directly
 * for behaviour-collection records. Static helpers format byte sizes, classify payloads, read
 * instance ids and decode behaviour-collection data.
 */
using Jalsavan.Networks;
using Privotec.Core.Globals;
using Privotec.Core.Protocols;
using Privotec.Sdk;
using Privotec.Util.Logs;
using System;
using System.Text;
using System.Windows.Media.TextFormatting;
using Privotec.Util;
using Privotec.Util.Network;

namespace Privotec.BusinessModule.Support
{
    class NetworkPackage
    {
        #region PropertyChanged模式下公用类型的转换显示
        DataRequest _Request;

        /// <summary>
        /// NET数据请求数据
        /// 当数据包赋值时，根据数据包类型//分析类型、包大小、耗时 等基本信息
        /// </summary>
        public DataRequest Request
        {
            get { return _Request; }
            set
            {
                _Request = value;
                // Parsing runs in the setter with no try block, so a non-numeric instance or id
                // value throws from here.
                InitRequest(_Request);
            }
        }

        DataResponse _Response;
        /// <summary>
        /// NET数据响应数据。
        /// 当网维数据包赋值时，分析类型、包大小、耗时 等基本信息
        /// </summary>
        public DataResponse Response
        {
            get { return _Response; }
            set
            {
                _Response = value;
                // Unlike Request, parsing failures here are caught and logged inside InitResponse.
                InitResponse(_Response);
            }
        }


        /// <summary>
        /// 获取数据包实例化id,通过实例化编号可以快速跳转至该请求
        /// </summary>
        private int _instid;
        public int InstanceID
        {
            get { return _instid; }
        }
        int _RequestId;

        /// <summary>
        /// kea 请求的id
        /// </summary>
        public int RequestId
        {
            get { return _RequestId; }
        }

        /// <summary>
        /// 数据类型：请求，推送
        /// </summary>
        string _Type = "发送";
        public string Type
        {
            get { return _Type; }
            private set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// 标志名称
        /// </summary>
        string _MarkName = "XXX";
        public string MarkName
        {
            get { return _MarkName; }
            private set
            {
                _MarkName = value;
            }
        }

        /// <summary>
        /// 数据状态 Pending OK 等状态
        /// </summary>
        public string Status = "Pending";


        /// <summary>
        /// 数据包类型 字符串、文件、或二进制
        /// </summary>
        public string DataStyle = "--";//字符串，二进制，或图片xxx

        /// <summary>
        /// 数据包大小
        /// </summary>
        public string DataSize = "--";

        double _DataNumberSize;

        /// <summary>
        /// 获取响应数据size
        /// </summary>
        public double DataNumberSize
        {
            get
            {
                // Only a positive size is cached. A null, bad or other response type leaves 0, and
                // the lookup is retried on every read.
                if (this._DataNumberSize > 0)
                {
                    return this._DataNumberSize;
                }
                else
                {
                    if (Response is DataResponseV2)
                    {
                        var response = Response as DataResponseV2;
                        if (!response.IsBad)
                        {
                            this._DataNumberSize = response.Size;
                        }
                    }
                    else if (Response is DataResponseV3)
                    {
                        var response = Response as DataResponseV3;
                        if (!response.IsBad)
                        {
                            this._DataNumberSize = response.Size;
                        }
                    }
                    return this._DataNumberSize;
                }
            }

        }




        /// <summary>
        /// 耗时
        /// </summary>
        public string time = "--";

        public int CbasId = -1;

        public string CbasValue = string.Empty;

        #endregion PropertyChanged模式下公用类型的转换显示

        public void InitCbasData(int cbasId, int requestId, string Value)
        {
            _RequestId = requestId;
            _instid = 0;
            Type = "Cbas";
            MarkName = "行为数据采集";
            Status = "Pending";
            CbasId = cbasId;
            // For requestId 7, Value "a=1" and cbasId 1500 this yields
            // "id=7&a=1>>>>CbasId=0x05DC", with the id printed as four uppercase hex digits.
            CbasValue = $"id={requestId}&{Value}>>>>CbasId=0x{cbasId.ToString("x4").ToUpper()}";

                
        }


        /// <summary>
        /// 分析数据包，核心设计点，用以解析数据包基本属性
        /// DataRequest中包含，
        /// instance（实例）
        /// id:请求id
        /// 是否为订阅行为
        ///  数据类型字符串，或文件
        /// 数据size可以通过字符串长度和文件长度动态获知
        /// 数据推送 或是SDK行为采集
        ///如何判断推送和订阅数据
        ///userVm.GetQuoteList
        /// </summary>
        /// <param name="request"></param>
        private void InitRequest(DataRequest request)
        {
            // V2 requests carry instance and id as parameter strings. Convert.ToInt32 gives 0 for
            // a null value and throws for non-numeric text.
            if (request is DataRequestV2)
            {
                //init id
                _instid = Convert.ToInt32(request.Parameters["instance"]);

                var id = Convert.ToInt32(request.Parameters["id"]);
                _RequestId = id;

                var requestV2 = request as DataRequestV2;
                MarkName = requestV2.RequestType.Info.Remarks;
                //指持的检查条件逻辑没有进行持有优化处理。
                if (requestV2.RequestType.Info.IsSubscription)
                {
                    // Subscriptions are shown as OK at registration, while plain requests stay
                    // Pending until a response arrives.
                    Type = "注册";
                    Status = "OK";
                }
                else
                {
                    Type = "请求";
                }
                // For ids 1500 to 1508 the request's own data parameter is replaced by its decoded
                // text, so anything reading the request later sees the decoded form. The type then
                // becomes CBAS, whatever the subscription check set.
                if(IsCbasAction(id)) // cbas行为获取的数据
                {
                    if (request.Parameters.ContainsKey("data")&&
                        request.Parameters.ContainsKey("id"))
                    {
                        request.Parameters["data"] =
                             CbasDecoding(request.Parameters["data"], request.Parameters["id"]);
                        
                    }
                    Type = "CBAS";
                }
            }
            else if (request is DataRequestV3)
            {
                //init id
                _instid = Convert.ToInt32(request.Parameters["instid"]);
                // V3 requests take the instance from instid and the mark from method_name, and
                // leave RequestId unchanged.
                MarkName = (request as DataRequestV3).method_name;
                Type = "请求";
            }
        }


        private void InitResponse(DataResponse response)
        {
            try
            {
                // This branch takes every good response once Request is set, so the V2 and V3
                // branches below only see bad responses or responses without a request. A null
                // response with a request set throws here and lands in the catch.
                if (Request is not null && !response.IsBad)
                {
                    var send_time = response.Request.Status.AfterSendDateTime;
                    var responseTime = (response.ReceiveTime - send_time);
                    
                    // Latency is whole milliseconds from send to receive with the fraction
                    // dropped, so 250.9 ms gives "250 ms". A negative span, where the receive time
                    // is before the send time, is shown as 0.
                    ulong costTime = (ulong)(responseTime.TotalMilliseconds);
                    if (responseTime.TotalMilliseconds < 0)
                        costTime = 0;
                        
                    Status = "OK";
                    time = $"{costTime} ms";
                }
                else if (response is DataResponseV2)
                {
                    var responseV2 = response as DataResponseV2;
                    if (responseV2.IsBad)
                    {
                        // A bad V2 reply outside the behaviour-collection range returns early, so
                        // DataSize and DataStyle stay "--". A bad behaviour-collection reply falls
                        // through and still gets both.
                        if (!IsCbasAction(RequestId))
                        {
                            Status = "空包";
                            return;
                        }
                    }
                    else
                    {
                        MarkName = responseV2.PushKey.Remarks;
                        Type = "推送";
                        Status = "OK";
                    }
                }
                else if (response is DataResponseV3)
                {
                    // V3 responses reach here only without a request or when bad; non-push ones
                    // are shown as an empty request.
                    if (!response.IsPushResponse)
                    {
                        MarkName = response.PushKey.Remarks;
                        Type = "请求";
                        Status = "空包";
                    }
                    else
                    {
                        MarkName = $"V3推送";
                        Type = "推送";
                        Status = "Ok";
                    }

                }


                // Size and style are filled on every path that did not return early, including the
                // latency path.
                DataSize = GetSize(DataNumberSize);
                DataStyle = GetDataStyle(response);


            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves the fields already set in place.
                LogHelper.Quote.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 获取size
        /// </summary>
        public static string GetSize(double size)
        {
            // Thresholds are powers of 1024, with two decimals above bytes. 500 gives "500 B",
            // 1536 gives "1.50 KB", 3145728 gives "3.00MB" with no space, and sizes of 1024^3 or
            // more use GB.
            if (size < 1024)
            {
                return (size.ToString() + " B");
            }
            else if (size >= 1024 && size < (1024 * 1024))
            {
                return (size / 1024).ToString("F2") + " KB";
            }
            else if (size >= 1024 * 1024 && size < (1024 * 1024 * 1024))
            {
                return ((size / 1024) / 1024).ToString("F2") + "MB";
            }
            return ((size / 1024) / 1024 / 1024).ToString("F2") + " GB";
        }

        /// <summary>
        /// 获取响应数据类型
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private static string GetDataStyle(DataResponse response)
        {
            //不信任现有数据类型，需要重新判定，二进制类型数据需要寻找出来。
            if (response is DataResponseV2)
            {
                // Only good V2 responses are classified, checked in the order string, HxFile,
                // binary. Every other response, including V3 and null, gives "--".
                var responseV2 = response as DataResponseV2;
                if (!responseV2.IsBad)
                {
                    if (responseV2.IsString)
                    {
                        return "字符串";
                    }
                    else if (responseV2.IsHxFile)
                    {
                        return "表结构";
                    }
                    else if (responseV2.IsBinary)
                    {
                        return "二进制";
                    }
                    else
                    {
                        return "未知";
                    }
                }
            }
            return "--";

        }

        public static int GetInstanceID(DataResponse Response)
        {
            // null
            int instid = 0;
            // Null and any response type other than V2 or V3 give 0.
            if (Response == null)
            {
                return instid;
            }
            if (Response is DataResponseV2)
            {
                instid = Response.InstanceID;
            }
            else if (Response is DataResponseV3)
            {
                instid = (Response as DataResponseV3).InstanceID;
            }
            return instid;
        }

        /// <summary>
        /// 
        /// 判定是否是CBAS行为：判定cbasId 1500 到1508 的范围
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsCbasAction(int id)
        {
            // The range is inclusive: 1500 and 1508 match, and 1509 does not.
            return id >= 1500 && id <= 1508;
        }

        /// <summary>
        /// 
        /// 行为数据采集服务只有5个id需要解析
        /// 0x05DB :1503
        /// 0x05DC:1504
        /// 0x05DD:1505
        /// 0x05DE:1506
        /// 0x05DF:1507
        /// 
        /// </summary>
        /// <param name="data">id</param>
        /// <returns></returns>
        static string CbasDecoding(string data,string id)
        {
            // The id is compared as text, so only the exact string "1504" skips decoding.
            if(id == "1504")
            {
                return data;
            }
          
            
            // Other ids are read as base64, decompressed with PublicSnappyDecompressor and turned
            // into text through PrivotecHelper.GbkEncoding. A failure in any step is logged and the
            // input is returned unchanged.
            try
            {
                // base64
                var compressed = Convert.FromBase64String(data);
                // snappy解压
                return PrivotecHelper.GbkEncoding.GetString(
                                 PublicSnappyDecompressor.Decompress(compressed, 0, compressed.Length));
            }
            catch(Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
                return data;
            }

        }

    }
}
