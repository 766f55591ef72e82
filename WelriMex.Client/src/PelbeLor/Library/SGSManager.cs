/*
 * Posts a small JSON body holding a key to one of two fixed HTTP endpoints and passes the response
 * text, or a failure string, to caller callbacks. Post is a Unity coroutine. It writes the body
 * synchronously, then starts BeginGetResponse and registers a thread-pool wait that aborts the
 * request on timeout. After that it polls a ManualResetEvent once per frame. The response callback
 * runs on a pool thread and only fills the shared RequestState and sets the event. The coroutine
 * then reads the body itself, so onSuccessed and onFailed run on the thread driving the coroutine.
 */
using System;
using System.Net;
using System.Collections;
using System.Text;
using System.IO;
using UnityEngine;
using System.Threading;

namespace PelbeLor.Library
{

    /// <summary>
    /// JsonUtility serializes public fields by name, so this becomes a JSON object with a "gkey"
    /// member.
    /// </summary>
    [Serializable]
    public class PostPacket
    {
        public string gkey;
    }

    /// <summary>
    /// Serializable, so JsonUtility can fill these public fields from JSON keys of the same names.
    /// </summary>
    [Serializable]
    public class TermReceive
    {
        public string gid;
        public string ver;
        public string url;
    }

    [Serializable]
    public class NoticeReceive
    {
        public string gid;
        public string title;
        public string message;
        public string bannerImage;
        public string link;
        public string expireDate;
    }
    public class SGSManager : TMonoSingleton<SGSManager>
    {
        /// <summary>
        /// 15 seconds. It is used both as the WebRequest timeout and as the wait that aborts a
        /// pending response.
        /// </summary>
        private TimeSpan m_timeOut = new TimeSpan(0,0,15);
        /// <summary>
        /// State shared between the Post coroutine and the thread-pool callbacks for one request.
        /// </summary>
        private class RequestState
        {
            public WebRequest requestObject = null;

            public StringBuilder requestDataBuffer = new StringBuilder(String.Empty);

            public Stream responseStream;

            /// <summary>
            /// Sized from m_kBufferSize when the state is built; HttpStreamReadCallback reads up to
            /// that many bytes into it.
            /// </summary>
            public byte[] readBuffer = new byte[SGSManager.m_kBufferSize];

            public bool isRequestSuccess = false;

            public Exception raisedException;

            public HttpStatusCode resultStatusCode;

            /// <summary>
            /// Starts unsignaled. Every completion path in the callbacks sets it, which is what
            /// ends the coroutine's polling loop.
            /// </summary>
            public ManualResetEvent requestFinishEvent = new ManualResetEvent(false);
        }

        public  static int m_kBufferSize = 512;
        public static string m_noticeUrl = "http://notice-server.example:5000/getNotice";
        public static string m_termsUrl = "http://notice-server.example:5000/getTerms";

        public override void	Initialize()
        {
        }
        public override void	Destroy()
    {
    }

        public void PostTerm(string gkey, Action<string> onSuccess, Action<string> onFailed)
    {        
        string jsonString = makeJson (gkey);
        StartCoroutine (Post (m_termsUrl, jsonString, onSuccess, onFailed, m_timeOut));
    }

        public void PostNotice(string gkey, Action<string> onSuccess, Action<string> onFailed)
    {        
        string jsonString = makeJson (gkey);
        StartCoroutine (Post (m_noticeUrl, jsonString, onSuccess, onFailed, m_timeOut));
    }

    /// <summary>
    /// For example, gkey "abc" becomes {"gkey":"abc"}.
    /// </summary>
    private string makeJson(string gkey)
    {
        PostPacket packet = new PostPacket ()
        {
            gkey = gkey
        };

        return JsonUtility.ToJson (packet);
    }

        public static IEnumerator Post(string destUrl, string postDataString, Action<string> onSuccessed, Action<string> onFailed, TimeSpan timeOut, bool isThrowError = false)
    {
        WebRequest urlRequest = WebRequest.Create (destUrl);
        // With the default 15-second span, this is 15000 milliseconds.
        urlRequest.Timeout = (int)timeOut.TotalMilliseconds;
        HttpWebRequest httpRequest = (HttpWebRequest)urlRequest;
        httpRequest.Method = "POST";
        httpRequest.ContentType = "application/json";
        httpRequest.SendChunked = false;
        httpRequest.ContentLength = postDataString.Length;
        httpRequest.Proxy = null;

        // GetRequestStream and Write run synchronously inside the coroutine step, so this part
        // blocks the frame until the body is sent.
        try
        {
            using (Stream writeStream = httpRequest.GetRequestStream ())
            {
                UTF8Encoding encoding = new UTF8Encoding ();
                byte[] postDataBytes = encoding.GetBytes (postDataString);
                writeStream.Write (postDataBytes, 0, postDataBytes.Length);
                writeStream.Close ();

            }
        }
        catch (Exception exception)
        {
            if (isThrowError)
            {
                // Rethrown out of the coroutine step instead of calling onFailed.
                throw exception;
            }

            onFailed (exception.ToString ());
            yield break;
        }
        
        RequestState requestStateObject = new RequestState ();
        requestStateObject.requestObject = urlRequest;

        // HttpResponseCallback runs on a pool thread; the coroutine sees its results only through
        // requestStateObject.
        IAsyncResult asyncResult = urlRequest.BeginGetResponse (new AsyncCallback (HttpResponseCallback), requestStateObject);
        // Fires once. If no response arrives within timeOut, TimeOutCallback aborts the request.
        // EndGetResponse in HttpResponseCallback then throws a WebException, so the event is still
        // set.
        ThreadPool.RegisterWaitForSingleObject (asyncResult.AsyncWaitHandle, TimeOutCallback, requestStateObject, timeOut, true);

        // WaitOne(0) checks without blocking; yield return null resumes on the next frame.
        while (!requestStateObject.requestFinishEvent.WaitOne (0))
        {
            yield return null;
        }

        if (requestStateObject.isRequestSuccess == true)
        {
            Stream responseStream = requestStateObject.responseStream;
            StringBuilder resultBuffer = new StringBuilder ();

            byte[] readBuffer = new byte[m_kBufferSize];
            // Reads synchronously in m_kBufferSize chunks until Read returns 0.
            int readLength = responseStream.Read (readBuffer, 0, m_kBufferSize);

            while (readLength > 0)
            {
                resultBuffer.Append (Encoding.UTF8.GetString (readBuffer, 0, readLength));
                readLength = responseStream.Read (readBuffer, 0, m_kBufferSize);
            }

            onSuccessed (resultBuffer.ToString());
        }
        else
        {
            // Only the status code text is passed on. When there was no HTTP response, the status
            // keeps its default 0, which prints as "0".
            onFailed(requestStateObject.resultStatusCode.ToString());
        }
    }

        /// <summary>
        /// Runs on a thread-pool thread; it only fills the state object, and the coroutine reads it
        /// after requestFinishEvent is set.
        /// </summary>
        private static void HttpResponseCallback(IAsyncResult asyncResult)
    {
        RequestState requestStateObject = (RequestState)asyncResult.AsyncState;
        WebRequest webRequestObject = requestStateObject.requestObject;

        try
        {
            // EndGetResponse throws WebException for error statuses; the status is then taken from
            // the exception's Response.
            WebResponse webResponse = webRequestObject.EndGetResponse (asyncResult);
            Stream responseStream = webResponse.GetResponseStream ();
            requestStateObject.responseStream = responseStream;
            requestStateObject.resultStatusCode = ((HttpWebResponse)webResponse).StatusCode;
            requestStateObject.isRequestSuccess = true;
            requestStateObject.requestFinishEvent.Set ();
        }
        catch (WebException webException)
        {
            requestStateObject.raisedException = webException;

            // Response is null when no HTTP reply arrived, for example after an abort, so the
            // status stays at its default.
            if (webException.Response != null)
            {
                requestStateObject.resultStatusCode = ((HttpWebResponse)webException.Response).StatusCode;
            }

            requestStateObject.isRequestSuccess = false;
            requestStateObject.requestFinishEvent.Set ();
        }
        catch (Exception e)
        {
            requestStateObject.raisedException = e;
            requestStateObject.isRequestSuccess = false;
            requestStateObject.requestFinishEvent.Set ();
        }
    }

        /// <summary>
        /// Chains asynchronous reads: each completed read appends its decoded bytes and starts the
        /// next read. A read of zero bytes closes the stream and signals completion.
        /// </summary>
        private static void HttpStreamReadCallback(IAsyncResult asyncResult)
    {
        RequestState requestStateObject = (RequestState)asyncResult.AsyncState;
        Stream responseStream = requestStateObject.responseStream;
        try
        {
            int readSize = responseStream.EndRead (asyncResult);

            if (readSize > 0)
            {
                requestStateObject.requestDataBuffer.Append (Encoding.UTF8.GetString (requestStateObject.readBuffer, 0, readSize));
                responseStream.BeginRead (requestStateObject.readBuffer, 0, m_kBufferSize, new AsyncCallback (HttpStreamReadCallback), requestStateObject);
            }
            else
            {
                responseStream.Close ();
                requestStateObject.isRequestSuccess = true;
                requestStateObject.requestFinishEvent.Set ();
            }
        }
        catch (WebException webException)
        {
            requestStateObject.raisedException = webException;
            requestStateObject.resultStatusCode =  ((HttpWebResponse)webException.Response).StatusCode;
            requestStateObject.isRequestSuccess = false;
            requestStateObject.requestFinishEvent.Set ();
        }
        catch (Exception exception)
        {
            requestStateObject.raisedException = exception;
            requestStateObject.isRequestSuccess = false;
            requestStateObject.requestFinishEvent.Set ();
        }
    }

        private static void TimeOutCallback(object state, bool timedOut)
    {
        if (timedOut)
        {
            // A timed-out wait means no response yet; aborting the request makes the pending
            // BeginGetResponse complete with an error.
            RequestState requestState = (RequestState)state;

            if (requestState != null)
            {
                requestState.requestObject.Abort ();
            }
        }
        else
        {
            RegisteredWaitHandle registeredWaitHandle = state as RegisteredWaitHandle;

            if (registeredWaitHandle != null)
            {
                registeredWaitHandle.Unregister (null);
            }
        }
    }

    };
}
