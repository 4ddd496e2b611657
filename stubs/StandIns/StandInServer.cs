/*
 * Part of the stand-ins (see README): a plain HTTP server on 127.0.0.1 that hands each request,
 * one at a time, to the stand-in built on it and writes back the text it returns.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace StandIns
{
    public abstract class StandInServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();

        protected StandInServer(int port)
        {
            Port = port;
            m_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            m_listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public int Port { get; private set; }

        public string BaseUrl
        {
            get { return string.Format("http://127.0.0.1:{0}/", Port); }
        }

        /// <summary>
        /// path is lower case without the leading slash; form holds the query and the posted fields.
        /// </summary>
        protected abstract string Handle(HttpListenerContext context, string path, NameValueCollection form);

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    NameValueCollection form = HttpUtility.ParseQueryString(context.Request.Url.Query, Encoding.UTF8);
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        form.Add(HttpUtility.ParseQueryString(reader.ReadToEnd(), Encoding.UTF8));
                    }
                    string text;
                    lock (this)
                    {
                        text = Handle(context, context.Request.Url.AbsolutePath.TrimStart('/').ToLowerInvariant(), form);
                    }
                    byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    if (text == null)
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0} error: {1}", GetType().Name, ex.Message);
                    try { context.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}
