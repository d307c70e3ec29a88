/*
 * Fakes the cloud storage server in memory and drives FileCloudStorage uploads and downloads
 * through it, checking versions, conflicts and failures. CloudServer stores the latest upload for
 * each account, app and path, raises the version on each accepted push, and refuses pushes older
 * than its copy. The constructor sets an auth token. Each test installs a server in the static
 * AccountStorage.Server and passes a CloudFileTask to Run, which waits for the task's
 * ResultHandler callback. The last test parses a saved security list from an EntityFile without
 * any server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Google.Protobuf;
using Jalsavan.Sdk;
using Privotec.Api.Web.JalsavanCloud;
using Privotec.Core;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    /// <summary>
    /// The cloud storage server: keeps each path's latest upload and its version.
    /// </summary>
    internal sealed class CloudServer : ICloudStorageServer
    {
        /// <summary>
        /// Holds one DownloadResponse per joined key, carrying the files of the last accepted push
        /// and its version number.
        /// </summary>
        private readonly Dictionary<string, DownloadResponse> _store = new Dictionary<string, DownloadResponse>();

        /// <summary>
        /// For example, account "a", app "x" and path "workspace/期货" give the key
        /// "a/x/workspace/期货".
        /// </summary>
        private static string Key(string account, string appName, string path) => account + "/" + appName + "/" + path;

        public byte[] Pull(string account, string appName, string path, int version)
        {
            _store.TryGetValue(Key(account, appName, path), out var stored);
            // An unknown path returns a serialized empty response, with version 0 and no files,
            // rather than null.
            return (stored ?? new DownloadResponse()).ToByteArray();
        }

        public byte[] Push(string account, string appName, string path, int version, string listName, byte[] uploadRequest)
        {
            var key = Key(account, appName, path);
            _store.TryGetValue(key, out var stored);
            // A path with no upload counts as version 0. A negative version skips the check and is
            // always accepted. For example, with stored version 2, a push at version 1 is refused,
            // while a push at 2 is stored as version 3.
            long current = stored?.Version ?? 0;
            if (version >= 0 && version < current)
            {
                // A reply with Version 0 marks the push as refused.
                return new UploadResponse { Code = 0, Version = 0 }.ToByteArray();
            }
            var upload = UploadRequest.Parser.ParseFrom(uploadRequest);
            var next = new DownloadResponse { Code = 0, Version = current + 1 };
            // The new entry replaces the whole file list with the uploaded files. Nothing is
            // merged with the previous copy.
            next.File.AddRange(upload.File);
            _store[key] = next;
            return new UploadResponse { Code = 0, Version = next.Version }.ToByteArray();
        }
    }

    [Collection("JalsavanSdk statics")]
    public class CloudFileSyncTests : SdkStaticsTest
    {
        public CloudFileSyncTests()
        {
            // A random six-hex-digit user name gives each test its own token. The call blocks on
            // the task because a constructor can't await.
            NewProtocol.CurrentToken = AuthCenter.AuthAsync("cloud" + Guid.NewGuid().ToString("N").Substring(0, 6), "secret").GetAwaiter().GetResult();
        }

        private sealed class Outcome
        {
            /// <summary>
            /// Completed by the first call to Handle. TrySetResult ignores any later calls.
            /// </summary>
            public readonly TaskCompletionSource<(List<CloudFile> files, bool upload, int version)> Done = new TaskCompletionSource<(List<CloudFile>, bool, int)>();

            /// <summary>
            /// The conflict flag and the path are dropped. Only the files, the upload flag and the
            /// version are recorded.
            /// </summary>
            public void Handle(List<CloudFile> files, bool isConflict, bool isUpload, int version, string path) => Done.TrySetResult((files, isUpload, version));
        }

        /// <summary>
        /// Uploads are started without awaiting and downloads are awaited, but both report their
        /// outcome through ResultHandler. The race against a ten-second delay makes the test fail,
        /// instead of hanging, if the callback never comes.
        /// </summary>
        private static async Task<(List<CloudFile> files, bool upload, int version)> Run(CloudFileTask task, bool upload)
        {
            var outcome = new Outcome();
            task.ResultHandler = outcome.Handle;
            if (upload)
            {
                FileCloudStorage.GetInstance().UploadFilesImmediately(task, false);
            }
            else
            {
                await FileCloudStorage.GetInstance().DownloadFilesImmediatelyAsync(task);
            }
            var finished = await Task.WhenAny(outcome.Done.Task, Task.Delay(10000));
            Assert.Same(outcome.Done.Task, finished);
            // The task has already completed at this point, so reading Result doesn't block.
            return outcome.Done.Task.Result;
        }

        [Fact]
        public async Task Uploaded_files_come_back_from_the_cloud_with_the_new_version()
        {
            AccountStorage.Server = new CloudServer();
            var upload = new CloudFileTask(0) { StorePath = "workspace/期货" };
            upload.CloudFiles.Add(new CloudFile { FileName = "布局.xml", FileContent = "<layout name=\"盯盘\"/>" });

            var uploaded = await Run(upload, true);
            Assert.True(uploaded.upload);
            // The first push to an empty server is stored as version 0 + 1 = 1.
            Assert.Equal(1, uploaded.version);

            var downloaded = await Run(new CloudFileTask(0) { StorePath = "workspace/期货", IsUpload = false }, false);
            Assert.False(downloaded.upload);
            Assert.Equal(1, downloaded.version);
            var file = Assert.Single(downloaded.files);
            Assert.Equal(("布局.xml", "<layout name=\"盯盘\"/>"), (file.FileName, file.FileContent));
        }

        [Fact]
        public async Task Drawline_files_keep_their_bytes()
        {
            AccountStorage.Server = new CloudServer();
            // The bytes 250 and 255 check that non-text bytes survive the Drawline round trip
            // unchanged.
            var content = new byte[] { 0, 1, 2, 250, 255 };
            var upload = new CloudFileTask(0, CloudStorageUtil.StorageType.Drawline) { StorePath = "rb2605" };
            upload.CloudFiles.Add(new CloudFile { FileName = "画线.dat", FileByteContent = content });
            await Run(upload, true);

            var downloaded = await Run(new CloudFileTask(0, CloudStorageUtil.StorageType.Drawline) { StorePath = "rb2605", IsUpload = false }, false);

            var file = Assert.Single(downloaded.files);
            Assert.Equal("画线.dat", file.FileName);
            Assert.Equal(content, file.FileByteContent);
        }

        [Fact]
        public async Task A_newer_cloud_copy_is_downloaded_instead_of_uploading_over_it()
        {
            var server = new CloudServer();
            AccountStorage.Server = server;
            var first = new CloudFileTask(0) { StorePath = "p" };
            first.CloudFiles.Add(new CloudFile { FileName = "a", FileContent = "cloud" });
            // This stores "cloud" at version 1.
            await Run(first, true);

            var stale = new CloudFileTask(0) { StorePath = "p" };
            stale.CloudFiles.Add(new CloudFile { FileName = "a", FileContent = "local" });
            // This task is still at version 0, below the server's 1, so the push is refused. The
            // sync then reports a download carrying the cloud copy instead of the local text.
            var result = await Run(stale, true);

            Assert.False(result.upload);
            Assert.Equal("cloud", Assert.Single(result.files).FileContent);
        }

        /// <summary>Refuses every upload as older than its copy, and can't be read from.</summary>
        private sealed class RefusingCloud : ICloudStorageServer
        {
            /// <summary>
            /// Pull returns null, so after a refused push the cloud copy can't be read. The test
            /// expects the upload to be reported with the local file.
            /// </summary>
            public byte[] Pull(string account, string appName, string path, int version) => null;

            public byte[] Push(string account, string appName, string path, int version, string listName, byte[] uploadRequest) => new UploadResponse { Code = 0, Version = 0 }.ToByteArray();
        }

        [Fact]
        public async Task A_refused_upload_whose_cloud_copy_cannot_be_read_is_still_reported()
        {
            AccountStorage.Server = new RefusingCloud();
            var upload = new CloudFileTask(2) { StorePath = "p" };
            upload.CloudFiles.Add(new CloudFile { FileName = "a", FileContent = "local" });

            var result = await Run(upload, true);

            Assert.True(result.upload);
            Assert.Equal("local", Assert.Single(result.files).FileContent);
        }

        [Fact]
        public async Task A_download_from_an_unreachable_cloud_reports_no_files()
        {
            // With no server, the download reports null files together with the version the task
            // was created with, 3 here.
            AccountStorage.Server = null;

            var result = await Run(new CloudFileTask(3) { StorePath = "p", IsUpload = false }, false);

            Assert.Null(result.files);
            Assert.Equal(3, result.version);
        }

        [Fact]
        public void A_saved_code_list_is_read_from_its_cloud_file()
        {
            // The JSON is encoded as UTF-8, then Base64, and stored as ASCII bytes, while the Id
            // is GBK-encoded. This mirrors how a cloud file is built.
            var json = "[{\"StockName\":\"螺纹钢\",\"StockCode\":\"rb2605\",\"StockMarket\":\"ShangHaiFutures\"}]  ";
            var file = new EntityFile
            {
                Id = ByteString.CopyFrom("self.json", Privotec.Core.Protocols.PrivotecHelper.GbkEncoding),
                Value = ByteString.CopyFrom(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)), Encoding.ASCII),
            };

            Assert.Equal("rb2605", Assert.Single(CloudStorageUtil.GetSecurityList<SelfCode>(file)).StockCode);
            file.Value = ByteString.CopyFrom(Convert.ToBase64String(Encoding.UTF8.GetBytes("{broken")), Encoding.ASCII);
            // JSON that can't be parsed yields an empty list rather than an exception.
            Assert.Empty(CloudStorageUtil.GetSecurityList<SelfCode>(file));
        }
    }
}
