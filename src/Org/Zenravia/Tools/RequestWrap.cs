/*
 * Builds, sends and reads HTTP requests through HttpWebRequest, and reports any failure as an
 * empty string instead of an exception. PrepAndProcRequest drives the whole path from one
 * RequestItem. It calls PrepareRequest, applies the timeout, redirect, proxy and cookie settings,
 * and writes a POST body through SendData. It then reads the reply through ProcessRequest, which
 * copies the final URL, status, body and headers back into the same RequestItem. The body must be
 * written before GetResponse is called, so SendData always runs before ProcessRequest, and each
 * step logs through LogBO.HttpLog.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using BasketballHelper;

namespace Org.Zenravia.Tools
{
    /// <summary>
    /// HTTP请求的封装：准备、发送、接收。失败时返回空字符串，不抛异常。
    /// </summary>
    public class RequestWrap
    {
        /// <summary>
        /// Referer is set only for a non-empty refUrl, and only POST gets the form-urlencoded
        /// content type. An invalid URL makes WebRequest.Create throw here, and PrepAndProcRequest
        /// catches that.
        /// </summary>
        public static HttpWebRequest PrepareRequest(HTTP_METHOD method, string url, string refUrl)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method.ToString();
            request.KeepAlive = false;
            if (!string.IsNullOrEmpty(refUrl))
            {
                request.Referer = refUrl;
            }
            if (method == HTTP_METHOD.POST)
            {
                request.ContentType = "application/x-www-form-urlencoded";
            }
            return request;
        }

        /// <summary>
        /// The public overload always encodes the body as UTF-8.
        /// </summary>
        public static void SendData(HttpWebRequest request, string text)
        {
            SendData(request, text, Encoding.UTF8);
        }

        private static void SendData(HttpWebRequest request, string text, Encoding enc)
        {
            // A null body is sent as zero bytes. ContentLength is the byte count, not the
            // character count: "a=中" is 3 characters but 5 UTF-8 bytes, and it must be set before
            // GetRequestStream.
            byte[] data = enc.GetBytes(text ?? string.Empty);
            request.ContentLength = data.Length;
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                // The full body text is logged, and only after the write succeeds.
                LogBO.HttpLog.DebugFormat("{0} {1} {2}", request.Method, request.RequestUri, text);
            }
            catch (Exception ex)
            {
                // 发送失败时，ProcessRequest 取应答也会失败，返回空字符串
                LogBO.HttpLog.Error(string.Format("{0} {1} 发送失败", request.Method, request.RequestUri), ex);
            }
        }

        /// <summary>
        /// The cookies argument replaces the request's container only when it is non-null and
        /// differs from it. ri may be null. respHeaders and ri are written only on success, so on
        /// failure they keep the caller's values.
        /// </summary>
        public static string ProcessRequest(HttpWebRequest request, Encoding enc, CookieContainer cookies, ref WebHeaderCollection respHeaders, ref RequestItem ri)
        {
            try
            {
                if (cookies != null && request.CookieContainer != cookies)
                {
                    request.CookieContainer = cookies;
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), enc ?? Encoding.UTF8))
                {
                    string text = reader.ReadToEnd();
                    respHeaders = response.Headers;
                    if (ri != null)
                    {
                        // finalUrl is the address after any redirects that were followed, which
                        // can differ from ri.url.
                        ri.finalUrl = response.ResponseUri.ToString();
                        ri.StatusCode = response.StatusCode;
                        ri.strResponse = text;
                        ri.responseHeaders = response.Headers;
                    }
                    LogBO.HttpLog.DebugFormat("{0} {1} => {2} {3}", request.Method, request.RequestUri, (int)response.StatusCode, text);
                    return text;
                }
            }
            catch (Exception ex)
            {
                LogBO.HttpLog.Error(string.Format("{0} {1} 失败", request.Method, request.RequestUri), ex);
                // HttpWebRequest.GetResponse throws WebException for 4xx and 5xx replies, so error
                // statuses also end here as an empty string, not as a StatusCode in ri.
                return string.Empty;
            }
        }

        /// <summary>
        /// ri must not be null, since ri.method is read outside any try. Only a bad URL is caught
        /// here; send and receive errors are handled inside SendData and ProcessRequest.
        /// </summary>
        public static string PrepAndProcRequest(ref RequestItem ri)
        {
            HttpWebRequest request;
            try
            {
                request = PrepareRequest(ri.method, ri.url, ri.refUrl);
            }
            catch (Exception ex)
            {
                LogBO.HttpLog.Error(string.Format("{0} 地址无效", ri.url), ex);
                return string.Empty;
            }
            // A timeout of 0 or below keeps HttpWebRequest's default.
            if (ri.timeout > 0)
            {
                request.Timeout = ri.timeout;
            }
            request.AllowAutoRedirect = ri.autoRedirect;
            if (ri.proxy != null)
            {
                request.Proxy = ri.proxy;
            }
            // The container is assigned even when null, so a null ri.cookies sends and keeps no
            // cookies.
            request.CookieContainer = ri.cookies;
            if (ri.method == HTTP_METHOD.POST)
            {
                // The body falls back to UTF-8 when ri.encode is null, the same fallback
                // ProcessRequest uses to decode the reply.
                SendData(request, ri.strPostData, ri.encode ?? Encoding.UTF8);
            }
            WebHeaderCollection headers = ri.responseHeaders;
            return ProcessRequest(request, ri.encode, ri.cookies, ref headers, ref ri);
        }
    }
}
