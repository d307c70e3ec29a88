/*
 * Keeps a local SQLite file of security codes, names and pinyin spellings, plus a per-market
 * version table, behind one shared instance. OpenConnection creates the folder, file and tables
 * and opens the connection. InsertAllData loads the whole DataCache; InsertDiffData applies
 * DiffDataCache and then ReWriteDBCrc restamps the version of each market it touched. Lookups go
 * through GetData, which reopens the connection when needed and turns errors into an empty table.
 * One lock object, _sync, guards both creation of the instance and the database work, and the
 * insert methods need OpenConnection to have run and the caches to be set first.
 */
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Core.Protocols;
using Privotec.Util;
using Privotec.Util.PinYin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
namespace Jalsavan.Sdk.StockNameQuery
{
    /// <summary>股票名称缓存</summary>
    public class StockNameCache
    {
        #region ==== 字段、属性 ====

        /// <summary>
        /// Marked volatile so that a thread passing the unlocked null check in Instance sees a
        /// fully built object.
        /// </summary>
        private static volatile StockNameCache _stockNameCache = null;
        /// <summary>
        /// This lock guards both singleton creation and the database methods. Monitor locks are
        /// re-entrant, so a locked query can call OpenConnection, which takes the same lock, on the
        /// same thread without deadlocking.
        /// </summary>
        private static object _sync = new object();
       
        /// <summary>
        /// 创建单例
        /// </summary>
        public static StockNameCache Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from each building an
                // instance.
                if (_stockNameCache == null)
                {
                    lock (_sync)
                    {
                        if (_stockNameCache == null)
                        {
                            _stockNameCache = new StockNameCache();
                        }
                    }
                }

                return _stockNameCache;
            }
        }



        /// <summary>数据库配置路径</summary>
        private string _dirpath = string.Empty;
        /// <summary>数据库配置路径</summary>
        private string DirPath
        {
            get
            {
                // Computed on first use and then reused: the entry assembly's directory joined
                // with "stockname".
                if (_dirpath.Length == 0)
                {
                    string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                    _dirpath = System.IO.Path.Combine(path, "stockname");

                    return _dirpath;
                }
                else
                {
                    return _dirpath;
                }
            }
        }

        /// <summary>数据库CRC校验</summary>
        private CommonCRC32 _commonCRC32 = new CommonCRC32();
        /// <summary>数据库路径</summary>
        private string DatabasePath { get { return System.IO.Path.Combine(this.DirPath, "stockname.db"); } }

        /// <summary>股票名称表名称</summary>
        public readonly string TABLENAME = "tablestock";

        /// <summary>市场版本表名称</summary>
        public readonly string TABLEVERNAME = "tablestockver";
        /// <summary>
        /// 数据库连接
        /// </summary>
        private SQLiteConnection _connection = null;

        /// <summary>客户端缓存数据集合</summary>
        public List<StockNameData[]> DataCache { private get; set; }
        /// <summary>客户端缓存差异数据集合</summary>
        public List<StockNameData[]> DiffDataCache { private get; set; }

        #endregion ====

        #region ==== 构造函数 ====

        /// <summary>
        /// Private so that the only way to get an instance is the Instance property.
        /// </summary>
        private StockNameCache()
        {

        }

        #endregion ====

        #region ==== 数据库操作 ====

        /// <summary>
        /// 创建数据库连接
        /// </summary>
        private void BuildSQLiteConnection()
        {
            // The connection string sets only the data source, which is the stockname.db file
            // under DirPath.
            SQLiteConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder
            {
                //数据源
                DataSource = this.DatabasePath
            };
            // Any earlier connection is disposed before it is replaced, so calling OpenConnection
            // again does not leave an old handle open.
            _connection?.Dispose();
            _connection = new SQLiteConnection(connectionStringBuilder.ToString());
            _connection.Open();
        }

        /// <summary>
        /// 创建表
        /// </summary>
        private void CreateTable()
        {
            // Rows in tablestock are keyed by CODE, MARKET and DATATAG, so the same code can
            // appear once per market and tag. Version rows are keyed by MARKET and DATATAG. The
            // INSERT OR REPLACE statements further down depend on these keys to overwrite rows,
            // and the plain INSERTs depend on them to reject duplicates.
            string s = $@"CREATE TABLE IF NOT EXISTS {TABLENAME} ( CODE TEXT,NAME TEXT,MARKET TEXT,FIRSTPY TEXT,ALLPY TEXT ,DATATAG TEXT ,MARKETNAME TEXT,PRIMARY KEY('CODE','MARKET','DATATAG'),CONSTRAINT A UNIQUE (CODE ASC, MARKET ASC,DATATAG ASC));
                            CREATE TABLE IF NOT EXISTS {TABLEVERNAME} (MARKET TEXT,DATATAG TEXT ,CONFIGVER TEXT ,MARKETNAME TEXT ,MARKETGROUP TEXT,PRIMARY KEY('MARKET','DATATAG'),CONSTRAINT B UNIQUE (MARKET ASC, MARKETNAME ASC,DATATAG ASC));";

            // Both CREATE statements run as one command text on the current connection.
            this.UpdateData(s);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sql"></param>
        private void UpdateData(string sql)
        {
            // Uses _connection as it is, without the reopen logic in GetData, so the connection
            // must already be open.
            SQLiteCommand command = new SQLiteCommand
            {
                Connection = this._connection,
                CommandText = sql
            };
            command.ExecuteNonQuery();
            command.Dispose();
        }

        /// <summary>
        /// SQL文本值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string Quote(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' SQL literal; for example
            // O'Neil becomes O''Neil. A null value returns null, which string interpolation writes
            // as nothing.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 依照市场类型进行查询
        /// </summary>
        /// <param name="markets"></param>
        /// <returns></returns>
        private DataTable QueryByMarkets(List<Market> markets)
        {
            lock (_sync)
            {
                string temp = string.Empty;

                // Builds an OR chain over the markets. For markets [A, B] the text becomes "WHERE
                // (MARKET='A' OR MARKET='B' ", and the line below closes it with ") AND
                // DATATAG='STOCK'". An empty list leaves temp empty, so only the DATATAG filter
                // applies and every stock row is returned.
                foreach (var market in markets)
                {
                    if (string.IsNullOrEmpty(temp))
                    {
                        temp = $"WHERE (MARKET='{market}' ";
                    }
                    else
                    {
                        temp += $"OR MARKET='{market}' ";
                    }
                }
                // Only rows tagged STOCK are returned, sorted by market.
                string s = $@"SELECT CODE,NAME,MARKET,FIRSTPY FROM {TABLENAME} {(string.IsNullOrEmpty(temp) ? $" WHERE DATATAG = '{StockNameDataTag.STOCK}'" : $"{temp}) AND DATATAG = '{StockNameDataTag.STOCK}'")} ORDER BY MARKET";
                return GetData(s);
            }
        }

        /// <summary>
        /// 键值查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        private DataTable QueryByKey(string query)
        {
            lock (_sync)
            {
                // Matches the query as a substring of code, name, first-letter pinyin or full
                // pinyin, then ranks the results. An exact code match ranks 1, an exact name 2,
                // and so on, then prefix matches, with every other hit at 8. At most 30 rows come
                // back. For example, query "600" puts a code of exactly "600" first and "600000"
                // at rank 5. Rows with the same rank have no set order.
                string s = $@"SELECT CODE,NAME,MARKET FROM {TABLENAME} 
                WHERE (CODE LIKE '%' || @query || '%' 
                OR NAME LIKE '%' || @query || '%'  
                OR FIRSTPY LIKE '%' || @query || '%'  
                OR ALLPY LIKE '%' || @query || '%' )
                AND DATATAG='{StockNameDataTag.STOCK}'
                ORDER BY 
                (CASE
                WHEN CODE=@query THEN 1 
                WHEN NAME=@query THEN 2 
                WHEN FIRSTPY =@query THEN 3 
                WHEN ALLPY =@query THEN 4  
                WHEN CODE LIKE @query || '%' THEN 5 
                WHEN NAME LIKE @query || '%' THEN 6 
                WHEN FIRSTPY LIKE @query || '%' THEN 7 
                ELSE 8 END
              ) LIMIT 30";
                // A single named parameter serves every @query placeholder. A null query becomes
                // an empty string, and LIKE '%%' then matches every row.
                return GetData(s, new SQLiteParameter("@query", query ?? string.Empty));
            }
        }

        /// <summary>
        /// 获取数据，连接失效重新连接
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private DataTable GetData(string sql, params SQLiteParameter[] parameters)
        {
            // Any failure is logged and an empty DataTable is returned, so callers see the same
            // result for an error as for no matching rows.
            try
            {
                // OpenConnection catches its own errors and can leave _connection null. The state
                // check in GetValueFromDB then throws, and the catch below handles it.
                if (_connection == null)
                {
                    LogHelper.Quote.LogInfo("stockname connection is fail and open now");
                    this.OpenConnection();
                }
                
                DataTable dt = this.GetValueFromDB(sql, parameters);

                return dt;
            }
            catch (Exception e)
            {
                LogHelper.Quote.LogError($"stockname catchGetData{e.Message}，SQL:“{sql}”");
            }

            return new DataTable();
        }

        /// <summary>
        /// 从数据库中获取数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private DataTable GetValueFromDB(string sql, params SQLiteParameter[] parameters)
        {
            // Reopens the connection when it is in any state other than Open, Connecting or
            // Executing, such as Closed or Broken. OpenConnection builds a new connection rather
            // than reopening the old one.
            if (_connection.State != System.Data.ConnectionState.Open && _connection.State != System.Data.ConnectionState.Connecting && _connection.State != System.Data.ConnectionState.Executing)
            {                
                this.OpenConnection();
                LogHelper.Quote.LogInfo("Connection is close and open now,SQL:“" + sql + "”");
            }

            SQLiteCommand command = new SQLiteCommand
            {
                Connection = this._connection,
                CommandText = sql
            };
            // Parameters are attached only when some are given, and they bind to the named
            // placeholders in the SQL.
            if (parameters != null && parameters.Length > 0)
            {
                command.Parameters.AddRange(parameters);
            }
            SQLiteDataAdapter adapter = new SQLiteDataAdapter
            {
                SelectCommand = command
            };
            DataTable dataTable = new DataTable();
            // The connection is already open, so Fill runs the command on it and leaves it open.
            adapter.Fill(dataTable);
            adapter.Dispose();
            command.Dispose();
            return dataTable;
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        public void OpenConnection()
        {
            // Runs under the lock, so only one thread creates the file or swaps the connection at
            // a time. Tables are created only when the file is new. An existing file is opened as
            // it is, and RebuildDBData is the other place that creates the tables.
            lock (_sync)
            {
                try
                {
                    //检测数据库连接
                    if (!System.IO.Directory.Exists(this.DirPath))
                    {
                        System.IO.Directory.CreateDirectory(this.DirPath);
                    }
                    //创建数据库
                    if (!System.IO.File.Exists(this.DatabasePath))
                    {
                        SQLiteConnection.CreateFile(DatabasePath);

                        //打开数据库连接
                        this.BuildSQLiteConnection();

                        //创建表
                        this.CreateTable();
                    }
                    else
                    {
                        //打开数据库连接
                        this.BuildSQLiteConnection();
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the connection is closed and set to null, so the next GetData
                    // call sees null and tries OpenConnection again.
                    if (_connection != null)
                    {
                        _connection.Close();
                        _connection = null;
                    }

                    LogHelper.Quote.LogError("stockname " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 异步获取股票信息，依照股票名称
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public async Task<DataTable> AsyncQueryByKey(string query)
        {
            // Task.Run moves the blocking query onto the thread pool, and the lock inside
            // QueryByKey still serializes it with other database work.
            return await Task.Run(() => this.QueryByKey(query));
        }


        /// <summary>
        /// 异步获取股票信息
        /// </summary>
        /// <param name="markets"></param>
        /// <returns></returns>
        public async Task<DataTable> AsyncQueryByMarkets(List<Market> markets)
        {
            return await Task.Run(() => this.QueryByMarkets(markets));
        }

        /// <summary>
        /// 异步获取股票信息
        /// </summary>
        /// <param name="codeStr"></param>
        /// <returns></returns>
        public async Task<Security> AsyncGetSecurityByCode(string codeStr)
        {
            // Only the first row is used. A code listed under several STOCK markets gives
            // whichever row SQLite returns first, because the query has no ORDER BY. No rows gives
            // Security.BadSecurity.
            return await Task.Run(() =>
            {
                DataTable result = this.GetStockByCode(codeStr);

                if (result != null)
                {
                    //数据绑定
                    foreach (DataRow row in result.Rows)
                    {
                        var st = row["CODE"].ToString();
                        var mk = row["MARKET"].ToString();
                        return new Security(mk, st);
                    }
                }
                return Security.BadSecurity;
            });
        }

        /// <summary>
        /// 获取数据集合
        /// </summary>
        /// <param name="codeStr"></param>
        /// <returns></returns>
        public DataTable GetStockByCode(string codeStr)
        {
            // Matches the code exactly and only among STOCK rows. Null is turned into an empty
            // string before binding.
            lock (_sync)
            {
                string s = $@"SELECT CODE,NAME,MARKET FROM {TABLENAME} 
                WHERE CODE = @code AND DATATAG = '{StockNameDataTag.STOCK}' ";
                return GetData(s, new SQLiteParameter("@code", codeStr ?? string.Empty));
            }
        }


        /// <summary>
        /// 获取证券名称
        /// </summary>
        /// <param name="code"></param>
        public string GetSecurityName(string code)
        {
            // Returns the NAME of the first row, or an empty string when there is no row or the
            // query failed.
            DataTable dt = GetStockByCode(code);

            string name = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                name = dt.Rows[0]["NAME"].ToString();
            }
            return name;
        }

      

        /// <summary>
        /// 异步获取期权、基金的代码（去掉期权、基金行权价）
        /// </summary>
        /// <param name="security"></param>
        /// <returns></returns>
        public async Task<string> AsyncGetOptionCodeByKey(Security security)
        {
            // Runs GetOptionCodeByKey on the thread pool.
            return await Task.Run(() => this.GetOptionCodeByKey(security));
        }

        /// <summary>
        /// 获取期权、基金的代码（去掉期权、基金行权价）
        /// </summary>
        /// <param name="security"></param>
        /// <returns></returns>
        public string GetOptionCodeByKey(Security security)
        {
            // For a security that is neither an option nor an OTC fund, the code is returned
            // unchanged. Otherwise the stored NAME is expected to hold exactly two '|' parts, and
            // the result is the second part up to its first '@'. For example, NAME "X|ABC@12"
            // gives "ABC". With no '@', or '@' at position 0, the code itself is returned. A NAME
            // with some other number of parts returns the code at once.
            lock (_sync)
            {
                if (Security.IsNullOrBad(security))
                {
                    return "";
                }

                if (!security.Market.IsOption() && !security.IsOtcFund())
                {
                    return security.Code.ToString();
                }

                string temp = string.Empty;
                string key = security.Code.ToString();
                string sql = $@"SELECT CODE,NAME FROM {TABLENAME} 
                WHERE CODE = @code AND DATATAG = '{StockNameDataTag.STOCK}' ";
                DataTable dataTable = GetData(sql, new SQLiteParameter("@code", key ?? string.Empty));

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        string optionCode = dataTable.Rows[i]["NAME"].ToString();
                        // Only rows whose CODE text equals the security's code are used. When
                        // several rows qualify, the last one decides temp.
                        if (!dataTable.Rows[i]["CODE"].ToString().Equals(security.Code.ToString()))
                        {
                            continue;
                        }

                        string[] arry = optionCode.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arry == null || arry.Length != 2)
                        {
                            return key;
                        }

                        string temp2 = arry[1];
                        int index = temp2.IndexOf('@');
                        if (index > 0)
                        {
                            temp = temp2.Substring(0, index);
                        }
                        else
                        {
                            temp = key;
                        }
                    }

                    // If rows came back but every one was skipped, temp is still empty and "" is
                    // returned.
                    return temp;
                }

                return key;
            }
        }
        #endregion ====

        #region ==== 数据库批量操作 ====

        /// <summary>
        /// 操作数据库
        /// </summary>
        /// <param name="listMarkets"></param>
        public void InsertDiffData(List<Market> listMarkets)
        {
            // Needs an open connection, a set DiffDataCache, and listMarkets at least as long as
            // DiffDataCache and matched to it by position. Everything before the commit runs in
            // one transaction. PROTOCOL_PLZ rows are cleared first. Each section then writes a
            // version row, deletes a code when its value is empty, or upserts a name row. Full
            // STOCK sections are queued so they run last.
            lock (_sync)
            {
                SQLiteTransaction transaction = null;
                //市场对应数据标志
                List<Tuple<Market, StockNameDataTag>> ListTuple = new List<Tuple<Market, StockNameDataTag>>();
                //股票插入
                List<string> ListInsertData = new List<string>();
                //股票名称和配置文件更新
                List<string> ListUpdateStockConfig = new List<string>();
                //基金市场
                List<string> ListMarkets = new List<string>();

                try
                {
                    //开启事务
                    transaction = _connection.BeginTransaction();

                    //清理之前的股票名称缓存数据
                    this.ExecSqlManageTransaction($"DELETE FROM tablestock WHERE DATATAG = '{StockNameDataTag.PROTOCOL_PLZ}' ; ", false);

                    //循环差异缓存数据
                    foreach (var item in DiffDataCache)
                    {
                        // The market is read from listMarkets at the same position as the item in
                        // DiffDataCache. It is used only to build the prefix for the full-refresh
                        // statements.
                        Market market = listMarkets[DiffDataCache.IndexOf(item)];

                        if (item == null || item.Length == 0)
                        {
                            continue;
                        }

                        foreach (var data in item)
                        {
                            //判断是否为有效数据
                            if (data == null || data.DataSize == StockNameSize.STOCK_NULL)
                            {
                                continue;
                            }

                            if (data.DataTag == StockNameDataTag.STOCK && data.DataSize == StockNameSize.STOCK_ALL)
                            {
                                // Uses the first three characters of the market's name, and LIKE
                                // 'xxx%' then affects every market sharing that prefix. A name
                                // shorter than three characters throws, and the catch rolls the
                                // transaction back. The queued statement deletes the old STOCK
                                // rows for the prefix and copies the PROTOCOL_PLZ rows in as
                                // STOCK.
                                var oldmarket = market.ToString().Substring(0, 3);
                                if (!ListMarkets.Contains(oldmarket))
                                {
                                    ListUpdateStockConfig.Add($@"DELETE FROM tablestock WHERE DATATAG = '{StockNameDataTag.STOCK}' AND MARKET like '{oldmarket}%'; 
                                                    INSERT INTO tablestock SELECT  CODE ,NAME ,MARKET ,FIRSTPY ,ALLPY  , '{StockNameDataTag.STOCK}' AS DATATAG  ,MARKETNAME FROM tablestock WHERE DATATAG = '{StockNameDataTag.PROTOCOL_PLZ}' AND MARKET like '{oldmarket}%';");
                                }
                            }

                            // Each section of the ini dictionary goes with arry[index]. Skipped
                            // sections do not advance index, so the order of data.Markets must
                            // match the order of the sections that pass the check.
                            var iniDic = data.ini_dictionary;
                            var arry = data.Markets.ToArray();
                            var index = 0;
                            //遍历每个配置文件
                            foreach (var kvp in iniDic)
                            {
                                // Splits on '_', '[' and ']' and drops empty pieces. For example,
                                // "name_64_67" gives ["name","64","67"] and the group "name_64".
                                // Fewer than two pieces means the section is skipped and takes no
                                // market.
                                string[] sectionParts = kvp.Key.Split(new char[] { '_', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);

                                //判断配置文件是否符合【xxx_xxx】格式
                                if (sectionParts.Length < 2)
                                {
                                    continue;
                                }

                                string marketGroup = sectionParts[0] + "_" + sectionParts[1];

                                foreach (var key in kvp.Value)
                                {
                                    // A ConfigVer key becomes the version row for this market and
                                    // tag instead of a stock row. ReWriteDBCrc later overwrites
                                    // CONFIGVER for every section recorded in ListTuple.
                                    if (key.Key.Equals("ConfigVer"))
                                    {
                                        this.ExecSqlManageTransaction($"INSERT OR REPLACE INTO {TABLEVERNAME} VALUES('{arry[index]}' ,'{data.DataTag}' ,'{Quote(key.Value)}','{Quote(kvp.Key)}','{Quote(marketGroup)}'); ", false);
                                        continue;
                                    }

                                    //判断是否需要删除数据
                                    if (key.Value.Length == 0)
                                    {
                                        // An empty value means the code was removed, so its row
                                        // for this market and tag is deleted.
                                        this.ExecSqlManageTransaction($"DELETE FROM {TABLENAME} WHERE CODE='{Quote(key.Key)}' AND MARKET='{arry[index]}' AND DATATAG = '{data.DataTag}';", false);
                                        continue;
                                    }
                                    //获取名称
                                    string name = key.Value;
                                    string code = key.Key;
                                    // Values in this section can hold several names separated by
                                    // '|', and the first one is stored. For example, "AAA|BBB"
                                    // gives "AAA". A value such as "|BBB" has an empty first part,
                                    // so the whole value is kept.
                                    if (kvp.Key.Equals("name_64_67"))
                                    {
                                        var nameArry = key.Value.Split('|');
                                        string firstname = nameArry.FirstOrDefault();
                                        if (!string.IsNullOrEmpty(firstname))
                                        {
                                            name = firstname;
                                        }
                                    }
                                    //拼音转换
                                    string firstPY = PinYinClass.GetFirstSpell(name);
                                    string allPY = PinYinClass.GetAllSpell(name);

                                    // Inserts for full STOCK data are held back so they run after
                                    // the prefix delete-and-copy statements and replace the copied
                                    // rows by key. Every other kind of data is written straight
                                    // away.
                                    if (data.DataTag == StockNameDataTag.STOCK && data.DataSize == StockNameSize.STOCK_ALL)
                                    {
                                        ListInsertData.Add($"INSERT OR REPLACE INTO {TABLENAME}  VALUES ('{Quote(code)}','{Quote(name)}' ,'{arry[index]}' ,'{Quote(firstPY)}' ,'{Quote(allPY)}' ,'{data.DataTag}' ,'{Quote(kvp.Key)}');");
                                    }
                                    else
                                    {
                                        this.ExecSqlManageTransaction($"INSERT OR REPLACE INTO {TABLENAME}  VALUES ('{Quote(code)}','{Quote(name)}' ,'{arry[index]}' ,'{Quote(firstPY)}' ,'{Quote(allPY)}' ,'{data.DataTag}' ,'{Quote(kvp.Key)}');", false);
                                    }
                                }

                                //保存差异数据与数据标志
                                ListTuple.Add(new Tuple<Market, StockNameDataTag>(arry[index], data.DataTag));

                                index++;
                            }
                        }
                    }

                    //批量处理DELETE和INSERT语句
                    this.ExecListSqlManageTransaction(ListUpdateStockConfig, false);

                    this.ExecListSqlManageTransaction(ListInsertData, false);

                    //提交SQL
                    transaction.Commit();
                    // The transaction is set to null after the commit. If ReWriteDBCrc then
                    // throws, the catch does not try to roll back a committed transaction and only
                    // logs and rethrows. ReWriteDBCrc writes in its own transaction.
                    transaction.Dispose();
                    transaction = null;

                    //重新写入数据库CRC
                    ReWriteDBCrc(ListTuple);
                }
                catch (Exception ex)
                {
                    // Any error rolls back everything done since BeginTransaction and is passed on
                    // to the caller.
                    LogHelper.Quote.LogError("stockname catchInsertDiffData" + ex.Message);
                    transaction?.Rollback();
                    transaction?.Dispose();
                    throw ex;
                }
            }
        }


        /// <summary>
        /// 批量SQL操作准备
        /// </summary>
        /// <param name="listSql"></param>
        public void ExecListSqlManageTransaction(List<string> listSql, bool ifIndependentTransaction)
        {
            // With false, no transaction is started here, and the statements run inside whatever
            // transaction the caller has open on the connection. Statements run in list order, and
            // the first failure stops the loop and propagates.
            SQLiteTransaction transaction = null;
            try
            {
                if (ifIndependentTransaction)
                {
                    transaction = _connection.BeginTransaction();
                }

                foreach (var sql in listSql)
                {
                    ExecSqlManageTransaction(sql, false);
                }

                if (ifIndependentTransaction)
                {
                    transaction.Commit();
                    transaction.Dispose();
                }

            }
            catch (Exception ex)
            {
                if (ifIndependentTransaction)
                {
                    transaction?.Rollback();
                    transaction.Dispose();
                }
                throw ex;
            }
        }

        /// <summary>
        /// 接管事务，SQL操作
        /// </summary>
        /// <param name="sql"></param>
        public void ExecSqlManageTransaction(string sql, bool ifIndependentTransaction)
        {
            // A null or empty sql does nothing. The text may hold several statements, which
            // ReWriteDBCrc relies on. With true, the statements are wrapped in their own
            // transaction, and a failure rolls back all of them.
            SQLiteCommand command = new SQLiteCommand();
            SQLiteTransaction transaction = null;
            try
            {
                if (ifIndependentTransaction)
                {
                    transaction = _connection.BeginTransaction();
                }

                if (!string.IsNullOrEmpty(sql))
                {
                    command.Connection = _connection;
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }

                if (ifIndependentTransaction)
                {
                    transaction.Commit();
                    transaction.Dispose();
                }

                command.Dispose();
            }
            catch (Exception ex)
            {
                if (ifIndependentTransaction)
                {
                    transaction?.Rollback();
                    transaction?.Dispose();
                }
                command.Dispose();

                throw ex;
            }
        }


        /// <summary>
        /// Copies every section of DataCache into both tables inside one transaction. It uses plain
        /// INSERT, so an existing row with the same key throws and rolls back the whole load; the
        /// tables should be empty first, for example after RebuildDBData. ConfigVer values are
        /// stored as received, with no CRC restamp.
        /// </summary>
        public void InsertAllData()
        {
            lock (_sync)
            {
                SQLiteTransaction transaction = null;

                try
                {
                    //开启事务
                    transaction = _connection.BeginTransaction();

                    foreach (var item in DataCache)
                    {
                        if (item == null || item.Length == 0)
                        {
                            continue;
                        }

                        foreach (var data in item)
                        {
                            //判断是否为有效数据
                            if (data == null || data.ini_dictionary.Count <= 0)
                            {
                                continue;
                            }

                            var iniDic = data.ini_dictionary;
                            var arry = data.Markets.ToArray();
                            var index = 0;
                            //遍历每个配置文件
                            foreach (var kvp in iniDic)
                            {
                                // Uses the same section split and market pairing as
                                // InsertDiffData: a section with fewer than two pieces is skipped
                                // and does not advance index.
                                string[] sectionParts = kvp.Key.Split(new char[] { '_', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                                //判断配置文件是否符合【xxx_xxx】格式
                                if (sectionParts.Length < 2)
                                {
                                    continue;
                                }

                                //获取市场组
                                string marketGroup = sectionParts[0] + "_" + sectionParts[1];

                                foreach (var key in kvp.Value)
                                {
                                    if (key.Key.Equals("ConfigVer"))
                                    {
                                        this.ExecSqlManageTransaction($"INSERT INTO {TABLEVERNAME} VALUES ('{arry[index]}' ,'{data.DataTag}' ,'{Quote(key.Value)}' ,'{Quote(kvp.Key)}','{Quote(marketGroup)}');", false);
                                        continue;
                                    }

                                    //获取名称
                                    string name = key.Value;
                                    string code = key.Key;
                                    // As in InsertDiffData, only the first '|' part of a value in
                                    // this section is kept, and only when that part is not empty.
                                    if (kvp.Key.Equals("name_64_67"))
                                    {
                                        var nameArry = key.Value.Split('|');
                                        string firstname = nameArry.FirstOrDefault();
                                        if (!string.IsNullOrEmpty(firstname))
                                        {
                                            name = firstname;
                                        }
                                    }
                                    //拼音转换
                                    string firstPY = PinYinClass.GetFirstSpell(name);
                                    string allPY = PinYinClass.GetAllSpell(name);

                                    this.ExecSqlManageTransaction($"INSERT INTO {TABLENAME}  VALUES ( '{Quote(code)}' ,'{Quote(name)}' ,'{arry[index]}' ,'{Quote(firstPY)}' ,'{Quote(allPY)}' ,'{data.DataTag}' ,'{Quote(kvp.Key)}'); ", false);
                                }

                                index++;
                            }
                        }
                    }

                    //提交SQL
                    transaction.Commit();
                    transaction.Dispose();

                }
                catch (Exception ex)
                {
                    LogHelper.Quote.LogError("stockname catchInsertAllData" + ex.ToString());
                    transaction?.Rollback();
                    transaction?.Dispose();
                    throw ex;
                }
            }
        }


        /// <summary>
        /// 检验是否需要重拉协议
        /// </summary>
        /// <returns></returns>
        public bool CheckIfNeedAllData()
        {
            // Starts at true and becomes false only when the version row for market "UZOI" with
            // the STOCK tag has a non-empty CONFIGVER. A missing row, an error, or an empty table
            // from GetData all leave it true.
            bool ifNeedAll = true;
            try
            {
                var configVerTable = GetMarketConfigVer("UZOI", StockNameDataTag.STOCK.ToString());

                if (configVerTable != null && configVerTable.Rows.Count > 0)
                {
                    if (configVerTable.Rows[0]["CONFIGVER"] != null && configVerTable.Rows[0]["CONFIGVER"].ToString().Length > 0)
                    {
                        ifNeedAll = false;
                    }
                }
            }
            catch (Exception)
            { }

            return ifNeedAll;
        }

        /// <summary>
        /// 取市场名称、市场版本配置文件
        /// </summary>
        /// <param name="market">市场</param>
        /// <param name="dataTag">数据标志</param>
        /// <returns>表CONFIGVER，DATATAG，MARKETNAME</returns>
        public DataTable GetMarketConfigVer(string market, string dataTag)
        {
            lock (_sync)
            {
                // When dataTag is empty the DATATAG clause is left out. The @dataTag parameter is
                // still bound but is not referenced in that case.
                string sql = $"SELECT CONFIGVER,DATATAG,MARKETNAME FROM {TABLEVERNAME} WHERE MARKET = @market {(string.IsNullOrEmpty(dataTag) ? "" : "AND DATATAG = @dataTag")}";

                return this.GetData(sql, new SQLiteParameter("@market", market ?? string.Empty), new SQLiteParameter("@dataTag", dataTag ?? string.Empty));
            }
        }

        /// <summary>
        /// 取市场组配置文件
        /// </summary>
        /// <param name="market">市场</param>
        /// <param name="dataTag">数据标志</param>
        /// <returns>表CONFIGVER，DATATAG，MARKETNAME</returns>
        public DataTable GetMarketGroupConfigVer(string market, string dataTag)
        {
            // Self-join: finds the group of the given market in A, then returns every version row
            // in B with that group, without duplicates, sorted by MARKETNAME. For example, a
            // market in group "name_64" returns all markets whose MARKETGROUP is "name_64".
            string sql = $"SELECT DISTINCT B.* FROM {TABLEVERNAME} A INNER JOIN {TABLEVERNAME} B ON A.MARKETGROUP = B.MARKETGROUP WHERE A.MARKET = @market {(string.IsNullOrEmpty(dataTag) ? "" : "AND A.DATATAG = @dataTag")}  ORDER BY MARKETNAME ASC";

            return this.GetData(sql, new SQLiteParameter("@market", market ?? string.Empty), new SQLiteParameter("@dataTag", dataTag ?? string.Empty));
        }


        /// <summary>
        /// 覆盖数据库内CRC
        /// </summary>
        /// <param name="tuples"></param>
        public void ReWriteDBCrc(List<Tuple<Market, StockNameDataTag>> tuples)
        {

            //去掉重复的
            tuples = tuples.Distinct().ToList();
            // Tuple equality compares the items, so the Distinct call above removes repeated
            // market and tag pairs. The builder collects one UPDATE per pair, and all of them run
            // in a single transaction at the end.
            StringBuilder builder = new StringBuilder();
            foreach (var item in tuples)
            {
                string marketEnum = item.Item1.ToString();

                string sql = $"SELECT * FROM {TABLENAME} WHERE MARKET = '{marketEnum}' AND DATATAG = '{item.Item2}'";

                // Calls GetValueFromDB directly, without GetData's catch, so a failure propagates
                // to the caller.
                DataTable sqlTable = this.GetValueFromDB(sql);

                //从数据库读取整个市场内股票名称数据

                StringBuilder stockNameBuilder = new StringBuilder();
                StringBuilder sbConfigVer = new StringBuilder();
                // CONFIGVER becomes today's date as yyyyMMdd, then "_", then the CRC32 of all rows
                // written as "CODE=NAME\r\n". For example, two rows 000001=A and 000002=B hash
                // "000001=A\r\n000002=B\r\n". A market with no rows gets "_0".
                sbConfigVer.Append(DateTime.Now.ToString("yyyyMMdd"));

                foreach (DataRow row in sqlTable.Rows)
                {
                    stockNameBuilder.Append(row["CODE"]);
                    stockNameBuilder.Append("=");
                    stockNameBuilder.Append(row["NAME"]);
                    stockNameBuilder.Append("\r\n");
                }

                if (stockNameBuilder.Length == 0)
                {
                    sbConfigVer.Append("_0");

                }
                else
                {
                    ulong crc32 = _commonCRC32.GetCRC32Str(stockNameBuilder.ToString());
                    sbConfigVer.Append("_").Append(crc32);
                }

                // UPDATE changes only version rows that already exist. A market with no version
                // row gets no new row.
                builder.Append($"UPDATE {TABLEVERNAME} SET CONFIGVER = '{sbConfigVer}' WHERE  MARKET = '{marketEnum}' AND DATATAG= '{item.Item2}';");
            }

            // All the updates run together in their own transaction. An empty builder executes
            // nothing.
            this.ExecSqlManageTransaction(builder.ToString(), true);

        }


        /// <summary>
        /// Drops both tables and recreates them empty on the current connection, which must be
        /// open. Afterwards InsertAllData's plain INSERTs no longer hit existing keys, and
        /// CheckIfNeedAllData returns true until version rows are written again.
        /// </summary>
        public void RebuildDBData()
        {
            string s = $@"DROP TABLE IF EXISTS {TABLENAME} ;
                         DROP TABLE IF EXISTS {TABLEVERNAME};";

            this.UpdateData(s);

            this.CreateTable();
        }
        #endregion ====
    }
}
