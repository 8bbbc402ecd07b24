namespace IMPP.Client
{
    /// <summary>
    /// http result
    /// </summary>
    public class HttpResultInfo<T>
    {
        /// <summary>
        /// code
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// msg
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// data
        /// </summary>
        public T Data { get; set; }
        /// <summary>
        /// GetResultData deserializes this envelope. Code 200 is success and Data holds the typed
        /// payload.
        /// </summary>
        public HttpResultInfo()
        {
        }
    }
}
