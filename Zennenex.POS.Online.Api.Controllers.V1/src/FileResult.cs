using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace Zennenex.POS.Online.Api
{
    /// <summary>
    /// Answers with the stream as the body, typed with the given content type.
    /// </summary>
    public class FileResult : IHttpActionResult
    {
        private readonly Stream _stream;
        private readonly string _contentType;

        public FileResult(Stream stream, string contentType)
        {
            _stream = stream;
            _contentType = contentType;
        }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // StreamContent disposes the stream along with the response, so the stream cannot be
            // reused afterwards.
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(_stream) };
            // With no content type given, the response carries no Content-Type header.
            if (!string.IsNullOrEmpty(_contentType))
                response.Content.Headers.ContentType = new MediaTypeHeaderValue(_contentType);
            return Task.FromResult(response);
        }
    }
}
