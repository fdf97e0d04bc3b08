/*
 * Serves files from a root folder over HTTP on port 80, but only for URL paths registered in a
 * map. Each mapped path may carry a callback that can replace the file's content with generated
 * text. Start creates an HttpListener and arms one asynchronous accept whose callback,
 * OnRequested, handles the request and then arms the next, so requests are served one after
 * another. Request handling, Start and Stop all take the same lock, which guards the listener and
 * root path shared between the caller's thread and the callback thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;

namespace draftmng
{
    public sealed class HttpServer
    {
        /// <summary>
        /// Receives the parsed query parameters of a request. When it returns false and sets
        /// strSubsPage to a non-empty string, that string is sent as the body instead of the mapped
        /// file; returning true, or leaving strSubsPage empty, lets the file be read from disk.
        /// </summary>
        public delegate bool GetParameterFunc(Dictionary<string, string> dicParams, ref string strSubsPage);

        private readonly object lockObj = new object();
        private HttpListener listener;
        private bool _isStart;
        private System.Net.IPAddress[] _ipAddress = null;
        private string _rootPath = string.Empty;
        /// <summary>
        /// Keys are request paths as they appear before '?', with the leading slash, such as
        /// "/index.html". Each value pairs a page name with an optional callback. Lookups use the
        /// dictionary's default case-sensitive comparison.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, GetParameterFunc>> _urlMap = new Dictionary<string, KeyValuePair<string, GetParameterFunc>>();

        public System.Net.IPAddress[] HostAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        public Dictionary<string, KeyValuePair<string, GetParameterFunc>> Map
        {
            get
            {
                return _urlMap;
            }
        }

        /// <summary>
        /// A URL that is already mapped keeps its first entry, so a later call for it does not
        /// replace the callback.
        /// </summary>
        public void AddMap(string url, string pageName = "", GetParameterFunc func = null)
        {
            if(_urlMap.ContainsKey(url) == false)
            {
                _urlMap.Add(url, new KeyValuePair<string, GetParameterFunc>(pageName, func));
            }
        }

        public void ClearMap()
        {
            _urlMap.Clear();
        }

        /// <summary>
        /// Returns false without touching the listener when rootPath is null or empty. Any running
        /// listener is stopped before a new one is built, and the host addresses behind HostAddress
        /// are looked up again on each start.
        /// </summary>
        public bool Start(string rootPath)
        {
            if(string.IsNullOrEmpty(rootPath))
            {
                return false;
            }

            // 動いていたら一旦止める
            if (_isStart)
            {
                Stop();
            }

            lock(lockObj)
            {
                _isStart = true;
                _rootPath = rootPath;

                listener = new HttpListener();      // HttpListenerクラスのインスタンスを作成し、プレフィックス（スキーマ、ドメイン名、ポート、任意の追加パス）を設定する
                listener.Prefixes.Add("http://*:80/");
                listener.Start();                   // listenerの作成が終わったらStart()メソッドを呼んでリスナーの起動完了
                // BeginGetContext()を呼ぶことで、listenerに誰かがコンテキスト（リクエストを受けて格納したHttpListenerContextのインスタンス）をリクエストしてきたら、OnRequestedメソッドを呼ぶようになります。
                listener.BeginGetContext(OnRequested, listener);

                string strHost = Dns.GetHostName();
                _ipAddress = Dns.GetHostAddresses(strHost);
            }

            return true;
        }

        /// <summary>
        /// Closing under the lock cannot interrupt a request that is being served. The callback
        /// that runs afterwards finds IsListening false and ends the accept chain.
        /// </summary>
        public void Stop()
        {
            lock (lockObj)
            {
                if (_isStart)
                {
                    listener.Close();
                }
            }
        }

        // リクエストが入ってきた時に呼ばれるメソッド
        public void OnRequested(IAsyncResult result)
        {
            // The whole request, including the callback and the file read, runs inside the lock,
            // so a slow handler also holds up Stop, Start and the next request.
            lock(lockObj)
            {
                HttpListener listener = (HttpListener)result.AsyncState;
                // Closing the listener completes the pending accept. This check makes that last
                // callback return before EndGetContext and without arming another accept.
                if (!listener.IsListening)
                {
                    Console.WriteLine("listening finished.");
                    return;
                }

                Console.WriteLine("OnRequested start.");
                Console.WriteLine("OnRequested result.IsCompleted " + result.IsCompleted.ToString());
                Console.WriteLine("OnRequested result.CompletedSynchronously " + result.CompletedSynchronously.ToString());
                Console.WriteLine("OnRequested listener.IsListening " + listener.IsListening.ToString());

                HttpListenerContext context = listener.EndGetContext(result);               // EndGetContext()で、さっきOnRequestメソッドに渡されたResultオブジェクトを代入すると、HttpListenerContextオブジェクトを受け取ることできます。

                HttpListenerRequest request = null;
                HttpListenerResponse response = null;

                try
                {
                    byte[] bufData = null;
                    request = context.Request;      // contextからHttpListenerRequestを受け取り、変数requestに代入
                    response = context.Response;    // contextからHttpResponseを受け取り、変数responseに代入

                    // RawUrl is split by hand with no URL decoding. For example,
                    // "/team.html?name=A&x&k=1=2" gives page "/team.html" and only name=A: "x" has
                    // no '=', and "k=1=2" splits into three parts. A repeated key keeps its last
                    // value.
                    string[] sepData = request.RawUrl.Split(new char[] { '?' });
                    string strPage = (sepData.Length > 0) ? sepData[0] : "";
                    string[] strParam = (sepData.Length > 1) ? sepData[1].Split(new char[] { '&' }) : null;

                    Dictionary<string, string> dicParams = new Dictionary<string, string>();
                    if (strParam != null && strParam.Length > 0)
                    {
                        foreach (string strKeyValue in strParam)
                        {
                            string[] strKeyVal = strKeyValue.Split(new char[] { '=' });
                            if (strKeyVal.Length == 2)
                            {
                                dicParams[strKeyVal[0]] = strKeyVal[1];
                            }
                        }
                    }

                    // The site root and "/index.html" are treated as the same page. That page is
                    // registered on first use with no callback, so index.html under the root is
                    // served even if the caller never mapped it.
                    if (strPage.Equals("/") || strPage.Equals("/index.html"))
                    {
                        strPage = "/index.html";

                        if(!_urlMap.ContainsKey(strPage))
                        {
                            AddMap("/index.html", "");
                        }
                    }

                    if (!_urlMap.ContainsKey(strPage))
                    {
                        // Paths not in the map get a 404 even when a matching file exists under
                        // the root.
                        response.StatusCode = (int)HttpStatusCode.NotFound;
                        response.ContentType = "text/plain";
                        response.ContentEncoding = System.Text.Encoding.UTF8;
                        bufData = System.Text.Encoding.UTF8.GetBytes("File Not Found.");
                    }
                    else
                    {
                        if(_urlMap[strPage].Value != null )
                        {
                            string strSubsPage = string.Empty;
                            // The callback runs before the file path is built. A substituted body
                            // skips the disk read below but still takes its content type from the
                            // page's extension.
                            if( !_urlMap[strPage].Value(dicParams, ref strSubsPage) && ! string.IsNullOrEmpty(strSubsPage) )
                            {
                                bufData = System.Text.Encoding.UTF8.GetBytes(strSubsPage);
                            }
                        }

                        // Example: root "C:\www" and page "/team/a.html" give "C:\www\team\a.html"
                        // on Windows.
                        string strPath = _rootPath + strPage.Replace("/", Path.DirectorySeparatorChar.ToString());
                        response.StatusCode = (int)HttpStatusCode.OK;
                        string strExt = System.IO.Path.GetExtension(strPath).Replace(".", "");
                        // The type comes from the extension alone: ".html" gives "text/html",
                        // ".css" gives "text/css", and a page with no extension gets "text/".
                        response.ContentType = "text/" + strExt;
                        if (bufData == null)
                        {
                            bufData = File.ReadAllBytes(strPath);
                        }
                    }

                    response.OutputStream.Write(bufData, 0, bufData.Length);   // HttpResponseのOuputStreamにバイト列を書いて、クライアントにリターンします
                }
                catch (Exception e)
                {
                    // Failures that happen before the body is written, such as a missing file,
                    // still allow the status and type to be changed, so the client gets a 500 with
                    // the exception message as plain text.
                    try
                    {
                        response.StatusCode = (int)HttpStatusCode.InternalServerError;
                        response.ContentType = "text/plain";
                        response.ContentEncoding = System.Text.Encoding.UTF8;
                        byte[] bufData = System.Text.Encoding.UTF8.GetBytes(e.Message);
                        response.OutputStream.Write(bufData, 0, bufData.Length);
                    }
                    catch (Exception e2)
                    {
                        Console.WriteLine(e2.ToString());
                    }
                }
                finally
                {
                    try
                    {
                        if (response != null)
                        {
                            response.Close();                                                   // Responseを必ず閉じる
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }
                }
              
                // The next accept is armed only here, after the response is closed, so at most one
                // request is being handled at a time.
                listener.BeginGetContext(OnRequested, listener);    // 「listenerに誰かがコンテキストをリクエストしてきたらOnRequestedメソッドを呼べ」という指令。
            }
            Console.WriteLine("OnRequested end");
            Console.WriteLine();
        }
    }
}
