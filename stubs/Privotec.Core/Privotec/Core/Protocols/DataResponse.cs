// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Text;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 数据中心的应答: 正文为 null 表示请求超时(服务器不可达)
    /// </summary>
    public class DataResponse
    {
        private byte[] _body;

        public DataResponse(byte[] body)
        {
            _body = body;
            IsTimeOutResponse = body == null;
        }

        public bool IsTimeOutResponse { get; private set; }

        /// <summary>导出为二进制包 (正文字节)</summary>
        public BinaryPack ExportBinaryPack()
        {
            var pack = new BinaryPack();
            pack.ImportBytes(_body ?? new byte[0]);
            return pack;
        }

        /// <summary>从二进制包取回正文</summary>
        public void FromBinaryPack(BinaryPack pack)
        {
            _body = pack?.Bytes;
            IsTimeOutResponse = _body == null;
        }

        public bool IsBad => IsTimeOutResponse;

        public byte[] Body => _body;

        public string AsString() => _body == null ? string.Empty : Encoding.UTF8.GetString(_body);

        /// <summary>正文字节数</summary>
        public int Size => _body == null ? 0 : _body.Length;

        /// <summary>这条应答所答的请求(推送没有)</summary>
        public DataRequest Request { get; set; }

        /// <summary>收到应答的时间</summary>
        public DateTime ReceiveTime { get; set; } = DateTime.Now;

        /// <summary>服务器主动推送的消息</summary>
        public bool IsPushResponse { get; set; }

        /// <summary>推送(或应答)的协议说明</summary>
        public RequestTypeInfo PushKey { get; set; } = new RequestTypeInfo(string.Empty, false);

        /// <summary>所属请求实例</summary>
        public int InstanceID { get; set; }

        /// <summary>正文各行 (证券与字段值) 合成一张表: 列为市场, 代码和各字段</summary>
        public System.Data.DataTable AsMergedSingleDataTable()
        {
            var table = new System.Data.DataTable("response");
            table.Columns.Add("market");
            table.Columns.Add("code");
            foreach (var row in ReplyText.Rows(this))
            {
                foreach (var field in row.values.Keys)
                {
                    if (!table.Columns.Contains(field.ToString()))
                    {
                        table.Columns.Add(field.ToString());
                    }
                }
                var dataRow = table.NewRow();
                dataRow["market"] = row.security.Market.ToString();
                dataRow["code"] = row.security.Code.ToString();
                foreach (var pair in row.values)
                {
                    dataRow[pair.Key.ToString()] = pair.Value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }

        /// <summary>正文的 XML 形式; 超时应答为 null</summary>
        public string ToXml()
        {
            if (IsBad)
            {
                return null;
            }
            var root = new System.Xml.Linq.XElement("response");
            foreach (var row in ReplyText.Rows(this))
            {
                var element = new System.Xml.Linq.XElement("row", new System.Xml.Linq.XAttribute("market", row.security.Market.ToString()), new System.Xml.Linq.XAttribute("code", row.security.Code.ToString()));
                foreach (var pair in row.values)
                {
                    element.Add(new System.Xml.Linq.XElement("field", new System.Xml.Linq.XAttribute("name", pair.Key.ToString()), pair.Value?.ToString()));
                }
                root.Add(element);
            }
            return root.ToString();
        }

        /// <summary>释放应答正文</summary>
        public void Reset() => _body = null;
    }
}
