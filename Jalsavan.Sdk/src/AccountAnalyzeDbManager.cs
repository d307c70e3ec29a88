/*
 * Stores encrypted settlement content per account and date in a local SQLite file, plus a separate
 * table of per-day account details. The instance fixes the file path, creates the file and tables
 * if they are missing, and then serves inserts, updates, queries and deletes, each on its own
 * connection. Each data table is named after a SettlementType value. Insert encrypts Content with
 * AES before writing and the date-range Query decrypts it on reading. Writes take the static
 * _objLock, which also guards creation of the instance.
 */
using Privotec.Util;
using Privotec.Util.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    public class AccountAnalyzeDbManager
    {
        /// <summary>
        /// Key passed to both the AES encrypt and decrypt calls for Content; rows already written
        /// can only be read back with the same value.
        /// </summary>
        public const string Key = "YOUR_AES_KEY_16B";
        private readonly string _configPath;
        private readonly string _configDirectory;
        private static volatile AccountAnalyzeDbManager _instance;
        /// <summary>
        /// Overwritten in InitDB with a connection string for the Settlement.db path before any
        /// query runs.
        /// </summary>
        private string _connectString = "Data Source=.;";
        /// <summary>
        /// The five tables that share the AccountKey/Date/Content layout; AccountNew is created
        /// separately because its columns differ.
        /// </summary>
        private readonly List<SettlementType> _tableNameList = new List<SettlementType>() { SettlementType.BankFuturesSerial, SettlementType.Asset, SettlementType.PositionDetail, SettlementType.TradeDetail, SettlementType.ClosePosition };
        /// <summary>
        /// Both paths must be set before InitDB, which reads them; the database lives at
        /// users\AccountAnalyze\Settlement.db under the application base directory.
        /// </summary>
        private AccountAnalyzeDbManager()
        {
            _configDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"users", "AccountAnalyze");
            _configPath = Path.Combine(_configDirectory, "Settlement.db");
            InitDB();
        }

        public static AccountAnalyzeDbManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AccountAnalyzeDbManager();
                        }
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// 初始化数据库
        /// </summary>
        
        private void InitDB()
        {
            // The directory is created before CreateDbTables because the database file cannot be
            // created inside a missing folder.
            var connectionStringBuilder = new SQLiteConnectionStringBuilder();
            connectionStringBuilder.DataSource = _configPath;
            _connectString = connectionStringBuilder.ToString();
            if (!Directory.Exists(_configDirectory))
            {
                Directory.CreateDirectory(_configDirectory);
            }
            CreateDbTables();
        }

        /// <summary>
        /// Errors here are only logged, so a missing table shows up later as exceptions or -1
        /// results from the data methods.
        /// </summary>
        private void CreateDbTables()
        {
            try
            {
                if (!File.Exists(_configPath))
                {
                    SQLiteConnection.CreateFile(_configPath);
                }
                using (IDbConnection db = new SQLiteConnection(_connectString))
                {
                    foreach (var item in _tableNameList)
                    {
                        // Table names are SettlementType enum names joined into the statement; IF
                        // NOT EXISTS lets this run on every start, and existing tables keep their
                        // columns.
                        string sql = @"CREATE TABLE IF NOT EXISTS " + item.ToString() + @" (
                                                ID             INTEGER        PRIMARY KEY AUTOINCREMENT,
                                                AccountKey  VARCHAR (64)  NOT NULL,
                                                Date        VARCHAR (64),
                                                Content TEXT
                                              )";
                        db.Execute(sql);
                    }

                    string newSql = @"CREATE TABLE IF NOT EXISTS " + SettlementType.AccountNew.ToString() + @" (
                                                ID             INTEGER        PRIMARY KEY AUTOINCREMENT,
                                                AccountKey  VARCHAR (64)  NOT NULL,
                                                Date        VARCHAR (64),
                                                AccountName VARCHAR (64),
                                                Currency VARCHAR (64),
                                                ZhuBi VARCHAR (64)
                                              )";
                    db.Execute(newSql);
                }
            }
            catch (System.Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="settleType"></param>
        /// <param name="model"></param>
        /// <returns>-1 失败，否则为受影响行数</returns>
        public int Insert(SettlementType settleType, SettlementDBModel model)
        {
            try
            {
                // Holding the lock across the existence check and the write stops another locked
                // writer from adding the same account and date in between; Update takes the same
                // lock again, which Monitor allows on the same thread.
                lock (_objLock)
                {
                    string tabName = settleType.ToString();
                    // Existing rows for this account and exact date turn the call into an Update,
                    // so a repeated insert replaces the content instead of adding a row.
                    var list = Query(settleType, model.AccountKey, model.Date);
                    if (!string.IsNullOrEmpty(model.Content))
                    {
                        // Content is encrypted in place, so the caller's model holds ciphertext
                        // after this call; null or empty content is stored as it is.
                        model.Content = CryptoUtil.Cryptography.AESEncrypt(Key, model.Content, "0000000000000000");
                    }
                    if (list.Any())
                    {
                        return Update(settleType, model);
                    }
                    else
                    {
                        using (IDbConnection db = new SQLiteConnection(_connectString))
                        {
                            var sql = "Insert into " + tabName + "(AccountKey,Date,Content) values(@AccountKey,@Date,@Content)";
                            // Returns the affected row count; any exception in this method yields
                            // -1.
                            return db.Execute(sql, model);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="settleType"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(SettlementType settleType, SettlementDBModel model)
        {
            var tabName = settleType.ToString();
            try
            {
                using (IDbConnection db = new SQLiteConnection(_connectString))
                {
                    lock (_objLock)
                    {
                        // Matches every row with this AccountKey and Date and rewrites Content,
                        // since AccountKey and Date are set to their own values; Content is
                        // written as given, so callers other than Insert must pass already
                        // encrypted text for the range Query to decrypt it.
                        var sql = "update " + tabName + " set AccountKey=@AccountKey,Date=@Date,Content=@Content where AccountKey=@AccountKey and Date=@Date";
                        return db.Execute(sql, model);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="settleType"></param>
        /// <param name="accountKey"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<SettlementDBModel> Query(SettlementType settleType, string accountKey, string date = null)
        {
            // With a date, filters on an exact Date match; without one, returns every row for the
            // account. Content comes back as stored, without decryption, exceptions are not caught
            // here, and an empty result is an empty list, never null.
            var tabName = settleType.ToString();
            using (IDbConnection db = new SQLiteConnection(_connectString))
            {
                var sql = $"select * from {tabName} where AccountKey=@AccountKey";
                if (date != null)
                {
                    sql += " and Date=@Date";
                }

                var list = db.Query<SettlementDBModel>(sql, new { AccountKey = accountKey, Date = date });
                if (list == null || !list.Any())
                {
                    return new List<SettlementDBModel>();
                }
                return list.ToList();
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="settleType"></param>
        /// <param name="accountKey"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<SettlementDBModel> Query(SettlementType settleType, string accountKey, string beginDate, string endDate)
        {
            var tabName = settleType.ToString();

            using (IDbConnection db = new SQLiteConnection(_connectString))
            {
                // Date is a VARCHAR, so the bounds compare as text; the range follows calendar
                // order only when dates are written in a fixed-width, year-first form.
                var sql = $"select * from {tabName} where AccountKey=@AccountKey and Date >= @BeginDate and Date <= @EndDate";
                var list = db.Query<SettlementDBModel>(sql, new { AccountKey = accountKey, BeginDate = beginDate, EndDate = endDate });
                if (list == null || !list.Any())
                {
                    return new List<SettlementDBModel>();
                }

                foreach (var item in list)
                {
                    // A decryption failure is logged together with the row's stored Content and
                    // does not stop the loop over the remaining rows.
                    try
                    {
                        if (!string.IsNullOrEmpty(item.Content))
                        {
                            item.Content = Privotec.Util.CryptoUtil.Cryptography.AESDecrypt(Key, item.Content, "0000000000000000");
                        }
                    }
                    catch (System.Exception e)
                    {
                        LogHelper.Trade.LogError($"{tabName} {accountKey} {beginDate} {endDate} content:{item.Content} exception:{e.ToString()}");
                    }
                }
                return list.ToList();
            }
        }

        /// <summary>
        /// Removes every row for the account in one table and returns the deleted count, or -1 on
        /// error.
        /// </summary>
        public int Delete(SettlementType settleType, string accountKey)
        {
            var tabName = settleType.ToString();
            try
            {
                using (IDbConnection db = new SQLiteConnection(_connectString))
                {
                    lock (_objLock)
                    {
                        var sql = $"delete from {tabName} where AccountKey=@AccountKey";
                        return db.Execute(sql, new { AccountKey = accountKey });
                    }
                }
            }
            catch (System.Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
                return -1;
            }
        }

        public async Task DeleteAllAsync(string accountKey)
        {
            // Runs on a thread-pool thread and covers the five content tables plus AccountNew;
            // each Delete result, including -1, is discarded.
            await Task.Run(() =>
            {
                List<SettlementType> list = new List<SettlementType>() { SettlementType.BankFuturesSerial, SettlementType.Asset, SettlementType.PositionDetail, SettlementType.ClosePosition, SettlementType.TradeDetail, SettlementType.AccountNew };
                foreach (var item in list)
                {
                    this.Delete(item, accountKey);
                }
            });
        }

        //查询本地文件是否有缓存
        public bool ExistLocalCache(string accountID, string qsid, string wtid, string date)
        {
            // Returns true as soon as any of the five content tables has a row for this account
            // key and exact date; AccountNew is not checked.
            var key = GetAccountKey(accountID, qsid, wtid);
            foreach (var item in _tableNameList)
            {
                var list = Query(item, key, date);
                if (list.Any())
                {
                    return true;
                }
            }
            return false;
        }


        public string GetAccountKey(string accountID, string qsid, string wtid)
        {
            // Joins the three parts with hyphens, for example accountID 123, qsid 4 and wtid 5
            // give 123-4-5; the same format must be used wherever AccountKey is written.
            return $"{accountID}-{qsid}-{wtid}";
        }



        public List<SettlementAccount> QueryAccounts(string accountKey, string beginDate, string endDate)
        {
            using (IDbConnection db = new SQLiteConnection(_connectString))
            {
                // Rows come back ordered by Date, or the method returns null rather than an empty
                // list when nothing matches.
                var sql = $"select * from {SettlementType.AccountNew.ToString()} where AccountKey=@AccountKey and Date >= @BeginDate and Date <= @EndDate order by Date";
                var list = db.Query<SettlementAccount>(sql, new { AccountKey = accountKey, BeginDate = beginDate, EndDate = endDate });
                if (list == null || !list.Any())
                {
                    return null;
                }
                return list.ToList();
            }
        }

        //插入账户信息，如果相同账号，相同日期查询结果，则不插入
        public int InsertAccount(SettlementAccount model)
        {
            try
            {
                if (model == null)
                {
                    LogHelper.Trade.LogError("");
                    return -1;
                }
                // A query over the single date finds any existing row for this account and day;
                // then nothing is written and -1 is returned, the same value as for a null model
                // or an exception.
                var list = QueryAccounts(model.AccountKey, model.Date, model.Date);
                if (list != null && list.Any())
                {
                    return -1;
                }
                using (IDbConnection db = new SQLiteConnection(_connectString))
                {
                    lock (_objLock)
                    {                        
                        var tabName = SettlementType.AccountNew.ToString();
                        var sql = "Insert into " + tabName + "(AccountKey,AccountName,Currency,ZhuBi,Date) values(@AccountKey,@AccountName,@Currency,@ZhuBi,@Date)";
                        return db.Execute(sql, model);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
                return -1;
            }
        }
        private static object _objLock = new object();
    }

    public class SettlementDBModel
    {
        public int ID { get; set; }

        public string AccountKey { get; set; }

        public string Date { get; set; }

        public string Content { get; set; }
    }
}
