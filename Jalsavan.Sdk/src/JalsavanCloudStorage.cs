/*
 * Syncs named text or binary files with a per-account cloud store, keyed by app name, store path
 * and version number. Callers build a CloudFileTask and either queue it with AddTask, where the
 * FileCloudStorage singleton's timer takes one task per tick, or run it at once through the
 * immediate methods. Results come back only through the task's ResultHandler, and every call to it
 * is followed by setting it to null. Uploads normally download first, so newer server data is
 * delivered instead of pushing, and a refused push is reported as a conflict. CloudStorageUtil
 * converts between EntityFile records and CloudFile objects or typed lists, using GBK text and
 * GarvitiaCloud base64.
 */
using Flight.Base;
using Google.Protobuf;
using Privotec.Api.Web.JalsavanCloud;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Util;
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json.Nodes;
using static Jalsavan.Sdk.CloudStorageUtil;
using Task = System.Threading.Tasks.Task;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// Normal storage uses the FileContent text, and Drawline storage uses the FileByteContent
    /// bytes.
    /// </summary>
    public class CloudFile
    {
        public string FileName { get; set; }

        public string FileContent { get; set; }

        //secu->画线接口
        public Byte[] FileByteContent { get; set; }

        public CloudFile()
        {

        }
    }

    public class CloudFileTask
    {
        public string StorePath { get; set; }

        public CloudStorageUtil.StorageType StorageType { get; set; }

        /// <summary>
        /// The files to push when uploading. The conflict callback hands these same files back.
        /// </summary>
        public List<CloudFile> CloudFiles { get; set; } = new List<CloudFile>();

        /// <summary>
        /// The version the caller already holds. A download delivers data only when the server's
        /// version is above this value, and an upload pushes against it.
        /// </summary>
        public int Version { get; set; } = 0;

        /// <summary>
        /// Decides which branch HandleTask takes. Each immediate method also runs only when this
        /// flag matches it.
        /// </summary>
        public bool IsUpload { get; set; } = true;

        public bool IsCloudConflict { get; set; } = false;

        /// <summary>
        /// Set to null after it is called, so the task must be given a new handler before it can
        /// report again.
        /// </summary>
        public CloudFileDataHandler ResultHandler;

        public CloudFileTask(int version, CloudStorageUtil.StorageType storageType = CloudStorageUtil.StorageType.Normal)
        {
            this.Version = version;
            this.StorageType = storageType;
        }

        /// <summary>
        /// On failure, files is null. isConflict is true only after the server refused a push and
        /// the follow-up download found nothing newer; files are then the task's own files.
        /// </summary>
        public delegate void CloudFileDataHandler(List<CloudFile> files, bool isConflict, bool isUpload, int version, string taskStorePath);
    }

    public class CloudStorageUtil
    {
        public enum StorageType
        {
            Normal, //base64格式，默认
            Drawline //UFTF8中文bae64格式，画线专用
        }

        /// <summary>
        /// base64格式，获取本地用户云存储文件.传入Base64格式的
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static CloudFile GetDrawlineDownloadFile(EntityFile file)
        {
            // The Id and Value are read as GBK text, and the value is then base64-decoded into
            // bytes. Any exception is logged and returns null, and HandleDrawlineSyncFiles drops
            // such entries.
            try
            {
                string strCloudBase64 = PrivotecHelper.GbkEncoding.GetString(file.Value.ToByteArray());
                string strCloudFileName = PrivotecHelper.GbkEncoding.GetString(file.Id.ToByteArray());
                byte[] result = GarvitiaCloud.GarviTiaBase64Decode(strCloudBase64);
                CloudFile systemFile = new CloudFile();
                systemFile.FileName = strCloudFileName;
                systemFile.FileByteContent = result;
                return systemFile;
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("解析云端返回画线管理文件出错，错误： " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// base64格式，传入要保存的本地文件。          
        /// </summary>
        /// <param name="cloudFile"></param>
        /// <returns></returns>
        public static EntityFile GetDralineUploadFile(CloudFile cloudFile)
        {
            // This is the reverse of GetDrawlineDownloadFile. On failure it returns null, and
            // GetUploadRequest skips the file.
            try
            {
                EntityFile file = new EntityFile();
                file.Id = ByteString.CopyFrom(cloudFile.FileName, PrivotecHelper.GbkEncoding);
                string base64_str = GarvitiaCloud.GarviTiaBase64Encode(cloudFile.FileByteContent);
                ByteString _b = ByteString.CopyFrom(base64_str, PrivotecHelper.GbkEncoding);
                file.Value = _b;
                return file;
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("画线文件上传到云端转码出错，错误： " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Decodes a stored JSON array into a list. Every failure path returns a new empty list
        /// instead of throwing.
        /// </summary>
        public static List<T> GetSecurityList<T>(EntityFile file)
        {
            try
            {
                string cloudBase64  = PrivotecHelper.GbkEncoding.GetString(file.Value.ToByteArray());
                string cloudFileName = PrivotecHelper.GbkEncoding.GetString(file.Id.ToByteArray());
                var cloudFileVersion = file.Version;
                byte[] result = GarvitiaCloud.GarviTiaBase64Decode(cloudBase64);
                string jsonStr = System.Text.Encoding.UTF8.GetString(result);

                // Everything after the last ']' is dropped. If there is no ']', LastIndexOf
                // returns -1, Substring(0, 0) gives an empty string, and the validity check below
                // fails.
                int lastIndex = jsonStr.LastIndexOf(']');
                jsonStr = jsonStr.Substring(0, lastIndex + 1);
                jsonStr = jsonStr.Trim();

                if(IsValidJson(jsonStr))
                { 
                    // An empty array is still deserialized. It is also logged together with the
                    // raw base64 and the version.
                    if(jsonStr == "[]")
                    {
                        APMBussinessLog.CollectFuturesSelfCodeLog($"[FuturesSelfStock]: 云端返回的自选为空。Base64 {cloudBase64}, version {cloudFileVersion}");
                    }                    
                    return Privotec.Util.JsonParser.Instanse.DeserializeToStr<List<T>>(jsonStr);
                }
                else
                {
                    APMBussinessLog.CollectFuturesSelfCodeLog($"[FuturesSelfStock]: 非法的Json{jsonStr}，返回空的 List<>");
                }
            }
            catch (Exception ex)
            {
                APMBussinessLog.CollectFuturesSelfCodeLog($"[FuturesSelfStock]: 自选股云存储返回的文件JSON转换失败，返回空的 List<>。 {ex}");
            }                       

            return new List<T>();
        }

        /// <summary>
        /// A cheap bracket check runs before the real parse. For example, '[1,2' is rejected
        /// without calling JsonNode.Parse, and text that fails to parse is logged and reported as
        /// invalid.
        /// </summary>
        public static bool IsValidJson(string str)
        {
            str = str.Trim();
            bool isValid = false;
            if ((str.StartsWith("{") && str.EndsWith("}")) || //For object
                        (str.StartsWith("[") && str.EndsWith("]"))) //For array
            {
                try
                {
                    var obj = JsonNode.Parse(str);
                    isValid = true;
                }
                catch (System.Exception ex)
                {
                    LogHelper.Quote.LogError("IsValidJson Exception " + ex.ToString());
                }
            }
            
            return isValid;
        }
    }

    public class FileCloudStorage
    {

        /// <summary>
        /// The single instance, created lazily by GetInstance under _lock.
        /// </summary>
        private static FileCloudStorage _fileCloudStorage = null;

        private System.Timers.Timer _timer;

        /// <summary>
        /// The bag gives no ordering guarantee, so queued tasks may run in any order.
        /// </summary>
        private ConcurrentBag<CloudFileTask> _tasks = new ConcurrentBag<CloudFileTask>();

        private static object _lock = new object();

        /// <summary>
        /// Cleared by Stop so that DoTask does not restart the timer.
        /// </summary>
        private bool _isStart = false;

        /// <summary>
        /// The constructor starts polling immediately, so the first GetInstance call begins
        /// processing queued tasks.
        /// </summary>
        private FileCloudStorage()
        {
            _timer = new System.Timers.Timer();
            _timer.Interval = 200;
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(DoTask);
            Start();
        }

        /// <summary>
        /// 获取文件云存储单例
        /// </summary>
        /// <returns></returns>
        public static FileCloudStorage GetInstance()
        {
            // Checks again inside the lock so that two threads racing here still create only one
            // instance.
            if (_fileCloudStorage == null)
            {
                lock (_lock)
                {
                    if (_fileCloudStorage == null)
                    {
                        _fileCloudStorage = new FileCloudStorage();
                    }
                }
            }
            return _fileCloudStorage;
        }

        /// <summary>
        /// 任务处理
        /// </summary>
        private async void DoTask(object obj, System.EventArgs e)
        {
            try
            {
                // The timer is stopped before awaiting so that a new tick cannot start a second
                // task while this one runs.
                _timer.Stop();
                CloudFileTask task = null;
                if (_tasks.TryTake(out task))
                {
                    try
                    {
                        await HandleTask(task);
                    }
                    catch (Exception ex)
                    {
                        // A task that throws still gets one failure callback, with null files and
                        // no conflict. An exception from the handler itself is logged separately.
                        APMLogger.AddQuoteExceptionAndLocal(ex, "FileCloudStorage.HandleTask", "");
                        try
                        {
                            task.ResultHandler?.Invoke(null, false, task.IsUpload, task.Version, task.StorePath);
                        }
                        catch (Exception handlerEx)
                        {
                            APMLogger.AddQuoteExceptionAndLocal(handlerEx, "FileCloudStorage.HandleTask", "");
                        }
                        task.ResultHandler = null;
                    }

                    // Polls again in 200 ms while there is work, and slows to 2000 ms when the bag
                    // was empty.
                    _timer.Interval = 200;
                }
                else
                {
                    _timer.Interval = 2000;
                }

                if (_isStart)
                {
                    _timer.Start();
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "FileCloudStorage.DoTask", "");
            }
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            _isStart = true;
            _timer.Start();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Disposes the timer and drops it rather than only stopping it.
            if (_timer != null)
            {
                _isStart = false;
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// 任务处理
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private async Task HandleTask(CloudFileTask task)
        {
            // Downloads report failure here. Uploads report through UploadFileAsync itself.
            if (!task.IsUpload)
            {
                bool downloadSuccess = await DownloadFilesAsync(task);
                if (!downloadSuccess)
                {
                    task.ResultHandler.Invoke(null, false, false, task.Version, task.StorePath);
                    task.ResultHandler = null;
                }
            }
            else
            {
                await UploadFileAsync(task, false);
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <returns></returns>
        private async Task<bool> DownloadFilesAsync(CloudFileTask task)
        {
            try
            {
                string storePath = task.StorePath;
                // Normal storage uses GBK and the store path as given.
                AccountStorage.QueryEncoding encoding = AccountStorage.QueryEncoding.GBK;

                var appName = string.Empty;
                switch (task.StorageType)
                {
                    case StorageType.Normal:
                        appName = "privotec_customize";
                        break;
                    case StorageType.Drawline:
                        appName = "futuresDrawline";
                        encoding = AccountStorage.QueryEncoding.UFTF8;
                        // Drawline storage uses a different app name and encoding, and sends the
                        // store path as GBK bytes encoded in base64.
                        storePath = GarvitiaCloud.GarviTiaBase64Encode(PrivotecHelper.GbkEncoding.GetBytes(task.StorePath));
                        break;
                    default:
                        appName = "privotec_customize";
                        break;
                }

                // The pull is done with the caller's version.
                var downCloudData = await AccountStorage.PullCloundData(NewProtocol.CurrentToken.Info, appName, storePath, task.Version, encoding);
                if (downCloudData.Code != HttpStatusCode.OK)
                {
                    return false;
                }

                // Returns true only after newer data has been handed to the handler. For example,
                // if the task holds version 5 and the server replies with 5, the result is false;
                // if it replies with 7, the files are delivered with version 7.
                if (downCloudData.Version > task.Version && downCloudData.Version > 0)
                {   // 返回文件夹云存储值
                    switch (task.StorageType)
                    {
                        case StorageType.Normal:
                            HandleLocalSyncFiles(task, downCloudData.files, (int)downCloudData.Version);
                            break;
                        case StorageType.Drawline:
                            HandleDrawlineSyncFiles(task, downCloudData.files, (int)downCloudData.Version);
                            break;
                    }
                    task.ResultHandler = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("从云端下载文件出错：" + ex.ToString());
                // Logs the error and rethrows, so that DoTask or the immediate caller handles it.
                throw;
            }
        }

        /// <summary>
        /// 上传服务器
        /// </summary>
        /// <param name="task"></param>
        /// <param name="jumpDownloadStep">是否跳过下载步骤，直接发上传指令</param>
        /// <returns></returns>
        private async Task UploadFileAsync(CloudFileTask task, bool jumpDownloadStep)
        {
            try
            {
                // Skipping the download pushes with version -1.
                if (jumpDownloadStep)
                {
                    task.Version = -1;
                }
                else
                {
                    bool downloadSuccess = await DownloadFilesAsync(task);
                    // If the server already had newer data, that data has been delivered and the
                    // local files are not pushed.
                    if (downloadSuccess)
                    {
                        return;
                    }
                }

                UploadRequest upload = GetUploadRequest(task);
                int version = task.Version;

                string storePath = task.StorePath;
                AccountStorage.QueryEncoding encoding = AccountStorage.QueryEncoding.GBK;

                var appName = string.Empty;
                switch (task.StorageType)
                {
                    case StorageType.Normal:
                        appName = "privotec_customize";
                        break;
                    case StorageType.Drawline:
                        appName = "futuresDrawline";
                        encoding = AccountStorage.QueryEncoding.UFTF8;
                        storePath = GarvitiaCloud.GarviTiaBase64Encode(PrivotecHelper.GbkEncoding.GetBytes(task.StorePath));
                        break;
                    default:
                        appName = "privotec_customize";
                        break;
                }

                var replyData = await AccountStorage.PushCloundData(NewProtocol.CurrentToken.Info, appName, storePath, version, "testFileList", upload.ToByteArray(), encoding);
                // A reply version of 0 or less means the push was refused. If the follow-up
                // download also delivers nothing, the caller gets its own files back flagged as a
                // conflict.
                if (replyData.Version <= 0)
                {   // 服务器存储有更新的数据
                    bool downloadSuccess = await DownloadFilesAsync(task);
                    if (!downloadSuccess)
                    {
                        task.ResultHandler?.Invoke(task.CloudFiles, true, true, version, task.StorePath);
                        task.ResultHandler = null;
                        return;
                    }
                }
                else
                {
                    version = (int)replyData.Version;
                    // A successful push reports the server's new version back, with isConflict
                    // false.
                    task.ResultHandler(task.CloudFiles, false, true, version, task.StorePath);
                    task.ResultHandler = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so DoTask's failure callback does not
                // run for uploads.
                LogHelper.Quote.LogError("上传文件到云端出错：" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取上传请求
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private UploadRequest GetUploadRequest(CloudFileTask task)
        {
            // Normal files send their text content as GBK. Drawline files go through
            // GetDralineUploadFile, and any that fail to encode are left out.
            UploadRequest upload = new UploadRequest();            
            switch (task.StorageType)
            {
                case StorageType.Normal:
                    foreach (var item in task.CloudFiles)
                    {
                        var file = new EntityFile
                        {
                            Id = ByteString.CopyFrom(item.FileName, PrivotecHelper.GbkEncoding),
                            Value = ByteString.CopyFrom(item.FileContent, PrivotecHelper.GbkEncoding)
                        };
                        upload.File.Add(file);
                    }
                    break;
                case StorageType.Drawline:
                    foreach (var item in task.CloudFiles)
                    {
                        EntityFile file = CloudStorageUtil.GetDralineUploadFile(item);
                        if (file != null)
                            upload.File.Add(file);
                    }
                    break;
            }


            return upload;
        }

        /// <summary>
        /// 返回通用Json
        /// </summary>
        /// <param name="task"></param>
        /// <param name="cloudFiles"></param>
        /// <param name="verison"></param>
        private void HandleLocalSyncFiles(CloudFileTask task, List<EntityFile> cloudFiles, int verison)
        {
            // Decodes each record's Id and Value as GBK text and reports them as a download, with
            // isUpload false.
            List<CloudFile> resultFiles = new List<CloudFile>();
            foreach (EntityFile item in cloudFiles)
            {
                CloudFile file = new CloudFile();
                file.FileName = PrivotecHelper.GbkEncoding.GetString(item.Id.ToByteArray());
                file.FileContent = PrivotecHelper.GbkEncoding.GetString(item.Value.ToByteArray());
                resultFiles.Add(file);
            }

            task.ResultHandler.Invoke(resultFiles, false, false, verison, task.StorePath);
        }

        /// <summary>
        /// 返回画线
        /// </summary>
        /// <param name="task"></param>
        /// <param name="cloudFiles"></param>
        /// <param name="verison"></param>
        private void HandleDrawlineSyncFiles(CloudFileTask task, List<EntityFile> cloudFiles, int verison)
        {
            List<CloudFile> resultFiles = new List<CloudFile>();
            foreach (var item in cloudFiles)
            {
                CloudFile file = CloudStorageUtil.GetDrawlineDownloadFile(item);
                // Entries that failed to decode, or that have an empty name, are left out of the
                // result.
                if (file != null && !string.IsNullOrEmpty(file.FileName))
                {
                    resultFiles.Add(file);
                }
            }
            task.ResultHandler.Invoke(resultFiles, false, false, verison, task.StorePath);
        }

        /// <summary>
        /// 立即下载文件.(非轮询)
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public async Task DownloadFilesImmediatelyAsync(CloudFileTask task)
        {
            // Runs outside the timer queue. Exceptions from DownloadFilesAsync reach the caller,
            // and the task is ignored if it is marked as an upload.
            if (!task.IsUpload)
            {
                bool downloadSuccess = await DownloadFilesAsync(task);
                if (!downloadSuccess)
                {
                    task.ResultHandler.Invoke(null, false, false, task.Version, task.StorePath);
                    task.ResultHandler = null;
                }
            }
        }

        /// <summary>
        /// 立即上传文件,(非轮询)
        /// </summary>
        /// <param name="task"></param>
        /// <param name="jumpDownloadStep"></param>
        public void UploadFilesImmediately(CloudFileTask task, bool jumpDownloadStep)
        {
            if (task.IsUpload)
            {
                // Fire-and-forget: the caller is not told when it finishes. Errors are logged
                // inside UploadFileAsync, and a task not marked as an upload is ignored.
                _ = UploadFileAsync(task, jumpDownloadStep);
            }
        }

        /// <summary>
        /// 增加任务
        /// </summary>
        /// <param name="task"></param>
        public void AddTask(CloudFileTask task)
        {
            // Picked up by a later DoTask tick, at most one task per tick.
            _tasks.Add(task);
        }
    }

    public sealed class SelfCode
    {
        public string StockName { get; set; }
        public string StockCode { get; set; }
        public string StockMarket { get; set; }
    }
}
