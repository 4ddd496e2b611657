/*
 * Sends one HTTP request with browser-like headers on a caller-supplied cookie container and reads
 * the whole body into memory while pumping the UI. It unpacks gzip or deflate and hands back the
 * bytes, the UTF-8 text and the final host through ref parameters. Errors are reported as false
 * instead of being thrown. TestReg turns all regex matches into a two-dimensional array of group
 * values.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using Microsoft.VisualBasic;

namespace BasketballHelper
{
    public class MyWebRR
    {
        /// <summary>
        /// Returns true only when the whole body was read. SeverStr then gets the host, plus any
        /// non-default port, of the URI that finally answered, which can differ from url when
        /// autoRe follows redirects.
        /// </summary>
        public bool MySend_Recv(string Method, string url, string Send_Data, ref byte[] Response, CookieContainer myCookieContainer, ref string reStr, bool autoRe, bool Gzip, ref string SeverStr, string @ref = "", bool il = false)
        //il为是否是图片
        {
            bool bSucceeded = false;
            HttpWebRequest httpWebRequest = default(HttpWebRequest);
            HttpWebResponse httpWebResponse = default(HttpWebResponse);
            try
            {
                // An invalid url returns false at once and leaves Response, reStr and SeverStr as
                // the caller passed them.
                httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            }
            catch (Exception ex)
            {
                bSucceeded = false;
                return bSucceeded;
            }
            // This callback is process-wide, so it applies to every HTTPS request in the
            // application. It accepts a certificate only when there are no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            // GetResponse and GetRequestStream may each wait up to two minutes.
            httpWebRequest.Timeout = 120000;
            httpWebRequest.Method = Method;
            httpWebRequest.AllowAutoRedirect = autoRe;
            httpWebRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            httpWebRequest.Headers.Add(HttpRequestHeader.AcceptCharset, "GB2312,utf-8;q=0.7,*;q=0.7");
            httpWebRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
            httpWebRequest.Headers.Add(HttpRequestHeader.AcceptLanguage, "zh-cn,zh;q=0.5");
            httpWebRequest.Headers.Add(HttpRequestHeader.CacheControl, "no-cache");
            httpWebRequest.KeepAlive = true;
            httpWebRequest.Headers.Add(HttpRequestHeader.KeepAlive, "115");
            httpWebRequest.Headers.Add(HttpRequestHeader.Pragma, "no-cache");
            httpWebRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; zh-CN; rv:1.9.2.16) Gecko/20110319 Firefox/3.6.16 QQDownload/1.7";
            // An empty @ref leaves out the Referer header.
            if (@ref != "")
            {
                httpWebRequest.Referer = @ref;
            }
            // The form content type is set even for GET. A body is written only when Method is
            // exactly "POST", compared case-sensitively.
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            httpWebRequest.CookieContainer = myCookieContainer;
            try
            {
                try
                {
                    // Send_Data is encoded as ASCII, so any non-ASCII character becomes '?' and
                    // must be URL-encoded by the caller first.
                    byte[] POST = new ASCIIEncoding().GetBytes(Send_Data);
                    if (Method == "POST")
                    {
                        httpWebRequest.ContentLength = POST.Length;
                        httpWebRequest.GetRequestStream().Write(POST, 0, POST.Length);
                    }
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    // This assigns only the local parameter. The caller's container already holds
                    // the new cookies, because the request used that same object.
                    myCookieContainer = httpWebRequest.CookieContainer;
                    byte[] buff = new byte[256];
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    int all = 0;
                    // Both encodings the request accepts are unpacked.
                    if (httpWebResponse.ContentEncoding == "gzip" || httpWebResponse.ContentEncoding == "deflate")
                    {
                        // The decompressor wraps the response stream, so closing zp_Stream closes
                        // the underlying stream as well.
                        System.IO.Stream zp_Stream = httpWebResponse.ContentEncoding == "gzip"
                            ? (System.IO.Stream)new GZipStream(httpWebResponse.GetResponseStream(), CompressionMode.Decompress)
                            : new DeflateStream(httpWebResponse.GetResponseStream(), CompressionMode.Decompress);
                        while (true)
                        {
                            all = zp_Stream.Read(buff, 0, buff.Length);
                            if (all == 0)
                            {
                                break;
                            }
                            ms.Write(buff, 0, all);
                            // Pumping after each 256-byte chunk keeps the window responsive during
                            // long downloads.
                            Application.DoEvents();
                        }
                        zp_Stream.Close();
                    }
                    else
                    {
                        System.IO.Stream _ReciveStream = httpWebResponse.GetResponseStream();
                        while (true)
                        {
                            all = _ReciveStream.Read(buff, 0, buff.Length);
                            if (all == 0)
                            {
                                break;
                            }
                            ms.Write(buff, 0, all);
                            Application.DoEvents();
                        }
                        _ReciveStream.Close();
                    }
                    Response = ms.ToArray();
                    // The text is decoded as UTF-8 whatever charset the server declares. Response
                    // keeps the raw bytes for any other decoding.
                    reStr = Encoding.UTF8.GetString(Response, 0, Response.Length);
                    // Cuts one injected analytics block from its start marker through its end
                    // marker, including the surrounding line breaks. When the start marker is
                    // absent, the built search string cannot occur and reStr is left unchanged.
                    reStr = reStr.Replace("\r\n<!-- www.000webhost.com Analytics Code -->" + MyAPI.getStrbyIndex(reStr, "\r\n<!-- www.000webhost.com Analytics Code -->", "<!-- End Of Analytics Code -->\r\n") + "<!-- End Of Analytics Code -->\r\n", "");
                    SeverStr = httpWebResponse.ResponseUri.Authority;
                    ms.Close();
                    bSucceeded = true;
                }
                catch (Exception ex)
                {
                    // Reached on any send or read failure, including timeouts and the WebException
                    // that GetResponse throws for HTTP error statuses.
                    reStr = "";
                    Response = null;
                    bSucceeded = false;
                }
            }
            finally
            {
                // Closing the response also on a failed read gives its connection back to the pool.
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                httpWebResponse = null;
            }
            return bSucceeded;
        }

        public object TestReg(string Mystr, string Regular)
        {
            Regex MyReg = new Regex(Regular, RegexOptions.IgnoreCase);
            MatchCollection matches = MyReg.Matches(Mystr);
            // No match returns null, not an empty array.
            if (matches.Count == 0)
            {
                MyReg = null;
                matches = null;
                return null;
            }
            string[,] tempStrs = new string[matches.Count - 1 + 1, 1];
            // The array has one row per match and one column per group of the first match, with
            // column 0 holding the whole match. Example: "(a)(b)" on "ab ab" gives two rows of
            // "ab", "a", "b".
            tempStrs = new string[matches.Count - 1 + 1, MyReg.Match(Mystr).Groups.Count - 1 + 1];
            int i = 0;
            int k = 0;
            for (i = 0; i <= matches.Count - 1; i++)
            {
                // UBound on dimension 2 gives the last column index, so k covers every group.
                for (k = 0; k <= Information.UBound(tempStrs, 2); k++)
                {
                    tempStrs[i, k] = matches[i].Groups[k].ToString();
                }
            }
            MyReg = null;
            matches = null;
            return tempStrs;
        }


        public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Any name mismatch, chain error or missing certificate rejects the connection.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
