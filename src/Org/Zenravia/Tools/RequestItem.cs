/*
 * Holds the settings and results of one HTTP exchange as public fields; the method-and-URL
 * constructor builds on the defaults of the parameterless one.
 */
using System.Text;
using System.Net;

namespace Org.Zenravia.Tools
{
    public class RequestItem
    {
        public HTTP_METHOD method;
        public string url;
        public string refUrl;
        public Encoding encode;
        public CookieContainer cookies;
        public WebHeaderCollection responseHeaders;
        public IWebProxy proxy;
        public int timeout;
        public string strPostData;
        public bool autoRedirect;
        public string finalUrl;
        public HttpStatusCode StatusCode;
        public string strResponse;
        public StringBuilder requestData;
        public StringBuilder responseData;

        #region constructor

        /// <summary>
        /// After this, the cookie, header and request and response log containers are never null.
        /// url, refUrl and timeout keep their type defaults: null, null and 0.
        /// </summary>
        public RequestItem()
        {
            this.method = HTTP_METHOD.GET;
            this.encode = Encoding.UTF8;
            this.cookies = new CookieContainer();
            this.responseHeaders = new WebHeaderCollection();
            this.proxy = null;
            this.strPostData = string.Empty;
            this.autoRedirect = false;
            this.strResponse = string.Empty;
            this.requestData = new StringBuilder();
            this.responseData = new StringBuilder();
        }

        /// <summary>
        /// 无刷新的构造函数
        /// </summary>
        /// <param name="method">请求方法</param>
        /// <param name="url">请求地址</param>
        public RequestItem(HTTP_METHOD method, string url)
            : this()
        {
            this.method = method;
            this.url = url;
        }

        #endregion
    }
}
