namespace Product.Base.ScreenShotSharing
{
    /// <summary>
    /// 上传截图的服务器回复: data.url 是图片地址
    /// </summary>
    public class UploadImgResponseModel
    {
        public UploadImgData data { get; set; }

        public class UploadImgData
        {
            public string url { get; set; }
        }
    }
}
