namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    /// <summary>
    /// Generic envelope for update-server responses: Result holds the payload, and the other
    /// members report the outcome.
    /// </summary>
    class ServiceResult<TResult>
    {
        public ServiceResult()
        {
            // Error is preset to an empty ServiceError, so readers need no null check even on
            // success.
            Error = new ServiceError();
        }
        public TResult Result { get; set; }

        /// <summary>
        /// Gets or sets the target URL of the service.
        /// </summary>
        public string TargetUrl { get; set; }

        /// <summary>
        /// Indicates this is a successful request or erroneous one.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Error details if <see cref="Success"/> is <code>false</code>.
        /// </summary>
        public ServiceError Error { get; set; }

        /// <summary>
        /// Indicates this is a unauthorized request.
        /// </summary>
        public bool UnAuthorizedRequest { get; set; }
    }
}
