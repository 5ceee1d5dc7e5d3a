/*
 * Wraps HTTP file downloads and text requests built on WebClient and HttpWebRequest. Requests go
 * through an optional proxy held in two static fields that every instance and static method
 * shares. Each entry point first replaces the process-wide ServicePointManager certificate
 * callback with CheckValidationResult, then builds its request and adds a WebProxy whenever
 * getProxyUrl yields a non-empty address. The synchronous methods report failure by logging and
 * returning false or an empty string. The asynchronous download returns as soon as the transfer is
 * queued and reports progress and completion through DownloadProgressChangedEvent and
 * DownDataComletedEvent. Set _ProxyIP and _ProxyPort before issuing requests, because each call
 * reads them at that moment.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Windows.Forms;
using GlobalParams;
using LogFileHelper;
using M_Model;
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;

namespace CommonHelper
{
    /// <summary>
    /// Instances are needed only for the download methods and their events; both HttpPostRaw
    /// overloads are static.
    /// </summary>
    public class HttpTransferData
    {
        /// <summary>
        /// Proxy host shared by every request in the process, across instances; blank or whitespace
        /// means requests go without a proxy.
        /// </summary>
        public static string _ProxyIP = "";
        /// <summary>
        /// Port appended to _ProxyIP; it is ignored while _ProxyIP is blank.
        /// </summary>
        public static int _ProxyPort = 9000;

        private static string getProxyUrl()
        {
            if (string.IsNullOrWhiteSpace(_ProxyIP))
            {
                return "";
            }

            return "http://" + _ProxyIP + ":" + _ProxyPort;
        }

        /// <summary>
        /// Returns true once the download is queued, not when it finishes. False only means setup
        /// threw, for example on an invalid path or a malformed URL rejected by new Uri. The
        /// outcome arrives later through DownDataComletedEvent.
        /// </summary>
        public bool DownFileAsync(string url, string savePath)
        {
            try
            {
                FileInfo fi = new FileInfo(savePath);
                // Creates missing parent folders so the target file can be created at savePath.
                if (!Directory.Exists(fi.Directory.FullName))
                    Directory.CreateDirectory(fi.Directory.FullName);

                // Passed as the userState of DownloadFileAsync and handed back in the completed
                // handler, so the handler's result carries the save path.
                Model_TransferData mtd = new Model_TransferData()
                {
                    DownLoadPath = savePath
                };
                // The callback is stored on the process-wide ServicePointManager, so it also
                // governs every other HTTPS request in the application.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    if (!string.IsNullOrWhiteSpace(_ProxyIP))
                    {
                        client.Proxy = new WebProxy(getProxyUrl());
                    }

                    client.DownloadProgressChanged += client_DownloadProgressChanged;
                    // Success is decided only by e.Error being null; in that case Message is left
                    // unset.
                    client.DownloadFileCompleted += (s, e) =>
                    {
                        Model_TransferData mp = e.UserState as Model_TransferData;
                        // Keeps subscribers from receiving null if the user state is missing or of
                        // another type; such a result has no DownLoadPath.
                        if (mp == null)
                            mp = new Model_TransferData();

                        if (e.Error == null)
                        {
                            mp.IsSucess = true;
                        }
                        else
                        {
                            mp.IsSucess = false;
                            mp.Message = e.Error.Message;
                        }

                        DownDataCompleted(mp);
                    };

                    client.DownloadFileAsync(new Uri(url), fi.FullName, mtd);
                }

                return true;
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddInfo("异步下载文件异常，文件地址：" + url + "；代理地址：" + getProxyUrl(), ex);
                return false;
            }
        }

        /// <summary>
        /// Forwards WebClient progress unchanged and does nothing when no one has subscribed.
        /// </summary>
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChangedEvent != null)
                DownloadProgressChangedEvent(e);
        }

        /// <summary>
        /// Returns true only when SslPolicyErrors is None, so any certificate problem makes the
        /// request throw. That exception lands in the calling method's catch.
        /// </summary>
        private static bool CheckValidationResult(object sender, object certificate, object chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="savePath"></param>
        /// <returns></returns>
        public bool DownloadFile(string url, string savePath)
        {
            // Blocks until the whole body is written. True means the response stream was read to
            // its end; false means an exception was logged.
            try
            {
                // 设置参数
                if (!string.IsNullOrWhiteSpace(_ProxyIP))
                {
                    getProxyUrl();
                }

                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                System.IO.FileInfo info = new System.IO.FileInfo(savePath);
                System.IO.DirectoryInfo directory = info.Directory;
                if (!directory.Exists)
                {
                    directory.Create();
                }
                // Removing an existing file first means the Append mode below always starts from
                // an empty file.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }

                // FileShare.ReadWrite lets other handles open the file while it is being written.
                using (FileStream FileStream = new FileStream(savePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    //发送请求并获取相应回应数据

                    HttpWebRequest myReq = WebRequest.Create(url) as HttpWebRequest;
                    // 100000 ms, that is 100 seconds, to obtain the response.
                    myReq.Timeout = 100000;
                    //设置http代理访问密道服务器
                    if (!string.IsNullOrEmpty(getProxyUrl()))
                    {
                        myReq.Proxy = new WebProxy(getProxyUrl());
                    }

                    // A non-success HTTP status makes GetResponse throw a WebException, which
                    // returns false through the catch. The file created above stays on disk, empty
                    // or partial.
                    using (HttpWebResponse response = myReq.GetResponse() as HttpWebResponse)
                    {
                        using (Stream responseSteam = response.GetResponseStream())
                        {
                            byte[] bArr = new byte[1024];
                            int size = responseSteam.Read(bArr, 0, (int)bArr.Length);
                            responseSteam.ReadTimeout = 100000;
                            int iDataSzie = 0;
                            // Copies chunks of at most 1024 bytes until Read returns 0 at end of
                            // stream. For example, a 2500-byte body delivered in full chunks takes
                            // reads of 1024, 1024 and 452, and the fourth read returns 0.
                            while (size > 0)
                            {
                                FileStream.Write(bArr, 0, size);  //bArr,要写入的字节数组  ，0此字节数组中开始写入的偏移量，size最大要写入的字节数 

                                iDataSzie += size;

                                size = responseSteam.Read(bArr, 0, (int)bArr.Length);
                            }

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddWarn("下载文件异常，文件地址：" + url + "，接口地址：" + getProxyUrl() + "；处理异常", ex);
                return false;
            }
        }

        //如果需要返回结果，则事件处理代理类需要带返回参数
        public delegate void DownloadProgressChangedHnadle(System.Net.DownloadProgressChangedEventArgs e);
        /// <summary>
        /// Raised for each progress report of DownFileAsync; DownloadFile raises no progress.
        /// </summary>
        public event DownloadProgressChangedHnadle DownloadProgressChangedEvent;//下载进度事件

        public delegate void DownDataCompletedHandle(Model_TransferData e);

        /// <summary>
        /// Raised once per DownFileAsync call when its transfer ends, carrying IsSucess and, on
        /// failure, the error message.
        /// </summary>
        public event DownDataCompletedHandle DownDataComletedEvent;

        /// <summary>
        /// Raises the completion event only when at least one handler is attached.
        /// </summary>
        private void DownDataCompleted(Model_TransferData e)
        {
            if (DownDataComletedEvent != null)
                DownDataComletedEvent(e);
        }
        /// <summary>
        /// A non-null dc, even an empty one, sends a form POST; a null dc sends a GET. result is
        /// set to false when the request fails.
        /// </summary>
        public string GetData(string url, Dictionary<string, string> dc, out bool result)
        {
            // Starts true and is cleared only in the catch.
            result = true;
            List<byte> data = new List<byte>();
            try
            {
                string oXmlString = "";
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                //POST请求
                if (dc != null)
                {
                    // UploadValues sends the pairs as a form-encoded body and returns raw bytes,
                    // which are decoded as UTF-8 whatever charset the server declares.
                    using (WebClient client = new WebClient())
                    {
                        if (!string.IsNullOrWhiteSpace(_ProxyIP))
                        {
                            client.Proxy = new WebProxy(getProxyUrl());
                        }

                        NameValueCollection nvc = new NameValueCollection();
                        foreach (var item in dc)
                        {
                            nvc.Add(item.Key, item.Value);
                        }
                        byte[] secB = client.UploadValues(url, "POST", nvc);
                        oXmlString = Encoding.UTF8.GetString(secB);

                        return oXmlString;
                    }
                }
                //GET请求
                else
                {
                    // The GET branch sets a 100-second timeout; the POST branch sets none and
                    // relies on WebClient's behaviour.
                    HttpWebRequest httpReq = WebRequest.Create(url) as HttpWebRequest;
                    httpReq.Timeout = 100000;
                    httpReq.Method = "GET";
                    //设置http代理访问密道服务器
                    if (!string.IsNullOrEmpty(getProxyUrl()))
                    {
                        httpReq.Proxy = new WebProxy(getProxyUrl());
                    }
                    //获得响应信息
                    using (HttpWebResponse httpRsp = httpReq.GetResponse() as HttpWebResponse)
                    {
                        //发送请求,获取内容
                        using (System.IO.Stream stream = httpRsp.GetResponseStream())
                        {
                            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream, Encoding.UTF8))
                            {
                                oXmlString = reader.ReadToEnd();
                            }
                        }
                    }
                }

                return oXmlString;
            }
            catch (Exception ex)
            {
                LogFileHelper.LoggerManagerHelp.AddInfo("get请求有问题  " + url + "道", ex);
                // Failure returns an empty string with result set to false, so callers can tell it
                // apart from a successful empty response.
                result = false;
                return "";
            }

        }

        /// <summary>
        /// Sends data as a UTF-8 JSON body and returns the response text. Any failure, including a
        /// non-success status, is logged and yields "", which callers cannot tell apart from an
        /// empty reply. KeepAlive false closes the connection after each call.
        /// </summary>
        public static string HttpPostRaw(string url, string data)
        {
            string responseString = "";
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.KeepAlive = false;
                request.ContentType = "application/json";
                // Both timeouts come from the shared GlobalStatic setting, in milliseconds, so
                // changing it affects every raw POST.
                request.Timeout = GlobalStatic.HttpWebRequestTimeout;
                request.ReadWriteTimeout = GlobalStatic.HttpWebRequestTimeout;
                //设置http代理访问密道服务器
                if (!string.IsNullOrEmpty(getProxyUrl()))
                {
                    request.Proxy = new WebProxy(getProxyUrl());
                }


                using (Stream stream = request.GetRequestStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(data);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();

                    using (HttpWebResponse httpRsp = (HttpWebResponse)request.GetResponse())
                    {
                        //获取响应流
                        using (StreamReader sr = new StreamReader(httpRsp.GetResponseStream(), Encoding.UTF8))
                        {
                            //读取响应信息
                            responseString = sr.ReadToEnd().ToString();
                        }
                    }
                    // The response body is logged only when this global switch is on; failures are
                    // logged regardless.
                    if (GlobalStatic.LogHttpPostRaw)
                        LoggerManagerHelp.AddInfo("httpPost返回结果：" + responseString);

                    return responseString;
                }

            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddWarn("Post请求地址:" + url + "，接口地址：" + getProxyUrl() + "；处理异常", ex);
            }
            return "";
        }

        /// <summary>
        /// Behaves like the other overload but adds caller headers and logs failures at error
        /// level. It sets no request.Timeout, so obtaining the response uses HttpWebRequest's
        /// default. Reads and writes use GlobalStatic.HttpWebRequestTimeout.
        /// </summary>
        public static string HttpPostRaw(string url, string data, Dictionary<string, string> dcHeader)
        {
            string responseString = "";
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = false;

                //设置http代理访问密道服务器
                if (!string.IsNullOrWhiteSpace(_ProxyIP))
                {
                    request.Proxy = new WebProxy(getProxyUrl());
                }

                request.Method = "POST";
                request.ContentType = "application/json";
                request.ReadWriteTimeout = GlobalStatic.HttpWebRequestTimeout;

                //自定义头部
                if (dcHeader != null)
                {
                    // Headers.Add throws for names HttpWebRequest exposes as properties, such as
                    // Content-Type. That ends in the catch and returns "".
                    foreach (var item in dcHeader)
                    {
                        request.Headers.Add(item.Key, item.Value);
                    }
                }

                using (Stream stream = request.GetRequestStream())
                {
                    // Bounds how long writing the body may block, using the same global timeout as
                    // reads.
                    stream.WriteTimeout = GlobalStatic.HttpWebRequestTimeout;

                    byte[] bytes = Encoding.UTF8.GetBytes(data);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();

                    using (HttpWebResponse httpRsp = (HttpWebResponse)request.GetResponse())
                    {
                        //获取响应流
                        using (StreamReader sr = new StreamReader(httpRsp.GetResponseStream(), Encoding.UTF8))
                        {
                            //读取响应信息
                            responseString = sr.ReadToEnd().ToString();
                        }
                    }
                    if (GlobalStatic.LogHttpPostRaw)
                        LoggerManagerHelp.AddInfo("httpPost返回结果：" + responseString);

                    return responseString;
                }

            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddError("Post请求地址:" + url + "，接口地址：" + getProxyUrl() + "；处理异常", ex);
            }
            return "";
        }
    }
}
