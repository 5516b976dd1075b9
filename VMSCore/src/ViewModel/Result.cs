/*
 * Wraps an operation outcome with a status flag, message, typed response and code.
 */
namespace VMSCore.ViewModel
{
    public class Result<T>
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public T Response { get; set; }
        public int Code { get; set; }

        /// <summary>
        /// Starts as a failure: Status false, Message non-null, Response default(T) and Code -1.
        /// </summary>
        public Result()
        {
            Status = false;
            Message = "";
            Response = default(T);
            Code = -1;
        }

        /// <summary>
        /// Only code inside this assembly can set this flag.
        /// </summary>
        public bool ShouldRetry { get; internal set; }
    }
}
