namespace IMPP.Service.Model.FileService
{
    /// <summary>
    /// 上传文件的响应对象
    /// </summary>
    internal class FileUploadResponse
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Data { get; set; }
    }
}
