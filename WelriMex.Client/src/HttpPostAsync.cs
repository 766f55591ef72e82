/*
 * Sends a UTF-8 form-encoded POST as an iterator that yields null until the exchange finishes.
 * Post writes the body synchronously, then starts an asynchronous response fetch and polls its
 * IsCompleted flag on every step. HttpResponseCallback runs on a thread-pool thread and records
 * the outcome in a RequestState shared with Post. A thread-pool wait registered on the same async
 * handle calls TimeOutCallback, which aborts the request if the timeout elapses first. Post then
 * reads the response stream itself and reports either the body text or the status code through its
 * callbacks.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class HttpPostAsync
{
    /// <summary>
    /// Per-request state handed to the callbacks as AsyncState; the callback thread writes the
    /// result fields and Post reads them after completion, so each request needs its own instance.
    /// </summary>
    class RequestState
    {
        public WebRequest requestObject = null;
        public Stream responseStream = null;
        /// <summary>
        /// Stays false unless a callback reaches a success branch, so Post reports failure by
        /// default.
        /// </summary>
        public bool isRequestSuccess = false;
        public Exception raisedException = null;
        /// <summary>
        /// new HttpStatusCode() is the enum's zero value, which has no named member, so when no
        /// HTTP reply supplies a status, Post's onFailed receives the text "0".
        /// </summary>
        public HttpStatusCode resultStatusCode = new HttpStatusCode();
        public StringBuilder requestDataBuffer = new StringBuilder( string.Empty );
        /// <summary>
        /// One chunk of m_kBufferSize bytes, reused for every asynchronous read of this request.
        /// </summary>
        public byte[] readBuffer = new byte[m_kBufferSize];
        public ManualResetEvent requestFinishEvent = new ManualResetEvent( /*initialState*/false );
    };

    /// <summary>
    /// Size of each response read; a 2500-byte body is read as 1024, 1024 and 452 bytes, then a
    /// read of 0 ends the loop.
    /// </summary>
    const int m_kBufferSize = 1024;
    const int m_kFileBufferSize = 1024;

    /// <summary>
    /// Either onSuccessed or onFailed runs at most once; onFailed receives an exception message
    /// when writing the body fails, or status code text when the response fails. With isThrowError
    /// set, a write failure propagates instead of calling onFailed.
    /// </summary>
    public static IEnumerator Post( string destUrl, string postDataString, Action<string> onSuccessed, Action<string> onFailed, TimeSpan timeOut, bool isThrowError = false )
    {
        // Perform request
        WebRequest urlRequest = WebRequest.Create( destUrl );
        // Timeout bounds the synchronous GetRequestStream below; the same TimeSpan is reused to
        // bound the asynchronous wait, so 15 seconds becomes 15000 here.
        urlRequest.Timeout = (int)timeOut.TotalMilliseconds;

        // destUrl must use http or https, since only those schemes make WebRequest.Create return
        // an HttpWebRequest for this cast.
        HttpWebRequest httpRequest = (HttpWebRequest)urlRequest;
        httpRequest.Method = "POST";
        httpRequest.ContentType = "application/x-www-form-urlencoded";
        httpRequest.SendChunked = false;
        // With chunking off, ContentLength must match the bytes written below exactly: "a=é"
        // counts 4 UTF-8 bytes, not 3 characters.
        httpRequest.ContentLength = Encoding.UTF8.GetByteCount( postDataString );
        // A null Proxy sends the request directly instead of through any system proxy.
        httpRequest.Proxy = null;

        try
        {
            // The body is written synchronously, blocking the caller until the connection and
            // write finish; connection and name-lookup errors land in the catch below.
            using( Stream writeStream = httpRequest.GetRequestStream() )
            {
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] postDataBytes = encoding.GetBytes( postDataString );

                writeStream.Write( postDataBytes, 0, postDataBytes.Length );
                writeStream.Close();
            }
        }
        catch( Exception ex )
        {
            // The exception escapes to whatever steps the iterator, and onFailed is not called on
            // this path.
            if( true == isThrowError ) throw ex;
            onFailed( ex.Message );
            yield break;
        }

        // Async
        RequestState requestStateObject = new RequestState();
        // Stored so HttpResponseCallback can call EndGetResponse on it and TimeOutCallback can
        // Abort it.
        requestStateObject.requestObject = urlRequest;

        // Get the response
        IAsyncResult asyncResult = (IAsyncResult)urlRequest.BeginGetResponse( new AsyncCallback( HttpResponseCallback ), requestStateObject );

        // this line implements the timeout, if there is a timeout, the callback fires and the request becomes aborted
        ThreadPool.RegisterWaitForSingleObject( asyncResult.AsyncWaitHandle, new WaitOrTimerCallback( TimeOutCallback ), requestStateObject, timeOut, true );

        // Yields instead of blocking, so the thread driving the iterator keeps running other work;
        // an aborted request also completes, so the loop still ends after a timeout.
        while( false == asyncResult.IsCompleted )
        {
            yield return null;
        }

        // Read Stream
        if( true == requestStateObject.isRequestSuccess )
        {
            // The stream was opened on the callback thread and is read here synchronously, each
            // Read blocking until data or end of stream.
            Stream responseStream = requestStateObject.responseStream;
            StringBuilder resultBuffer = new StringBuilder();

            byte[] readBuffer = new byte[m_kBufferSize];

            int readLength = responseStream.Read( readBuffer, 0, m_kBufferSize );
            while( readLength > 0 )
            {
                // Only the bytes actually read are decoded and appended; Read returning 0 marks
                // the end of the stream.
                resultBuffer.Append( Encoding.UTF8.GetString( readBuffer, 0, readLength ) );
                readLength = responseStream.Read( readBuffer, 0, m_kBufferSize );
            }
            
            onSuccessed( resultBuffer.ToString() );
        }
        else
        {
            // Status text such as "NotFound" for a 404 reply, or "0" when no reply arrived;
            // raisedException is not included.
            onFailed( requestStateObject.resultStatusCode.ToString() );
        }
	}

    /// <summary>
    /// Runs on a thread-pool thread once the response or a failure is ready. EndGetResponse throws
    /// WebException for error statuses such as 404 or 500, and their code is taken from
    /// ex.Response; on success the stream is left open for Post to read.
    /// </summary>
    static void HttpResponseCallback( IAsyncResult asyncResult )
    {
        // Get the state object   
        RequestState responseRequestState = (RequestState)asyncResult.AsyncState;

        // From the state object we get the request object   
        WebRequest responseRequest = responseRequestState.requestObject;
        try
        {
            // Call EndGetResponse, which produces the WebResponse object   
            // that came from the request passed to it.   
            WebResponse response = responseRequest.EndGetResponse(asyncResult);   

            // Get the stream associated with the response   
            Stream responseStream = response.GetResponseStream();

            responseRequestState.responseStream = responseStream;
            responseRequestState.resultStatusCode = ( (HttpWebResponse)response ).StatusCode;
            responseRequestState.isRequestSuccess = true;
        }
        catch( WebException ex )
        {
            responseRequestState.raisedException = ex;
            // ex.Response is null when no HTTP reply came back, for example after Abort or a name
            // lookup failure, so the zero default status is kept.
            if( null != ex.Response )
            {
                responseRequestState.resultStatusCode = ( (HttpWebResponse)ex.Response ).StatusCode;
            }
            responseRequestState.isRequestSuccess = false;
            responseRequestState.requestFinishEvent.Set();
        }
        catch( Exception ex )
        {
            responseRequestState.raisedException = ex;
            responseRequestState.isRequestSuccess = false;
            responseRequestState.requestFinishEvent.Set();
        }
    }

    /// <summary>
    /// Reads the response asynchronously, chunk by chunk: each completed read appends its decoded
    /// text to requestDataBuffer and issues the next BeginRead with this method as callback, until
    /// EndRead returns 0, when the stream is closed and the finish event is set.
    /// </summary>
    static void HttpStreamReadCallback( IAsyncResult asyncResult )
    {
        RequestState requestStateObject = (RequestState)asyncResult.AsyncState;
        Stream responseStream = requestStateObject.responseStream;
        try
        {
            int length = responseStream.EndRead( asyncResult );

            // Something Read !!
            if( 0 < length )
            {
                requestStateObject.requestDataBuffer.Append( Encoding.UTF8.GetString( requestStateObject.readBuffer, 0, length ) );

                // Request to read additional data
                responseStream.BeginRead( requestStateObject.readBuffer, 0, m_kBufferSize, new AsyncCallback( HttpStreamReadCallback ), requestStateObject );
            }

            // Nothing more to read. Finish and clean up.
            else
            {
                responseStream.Close();

                requestStateObject.isRequestSuccess = true;
                requestStateObject.requestFinishEvent.Set();
            }
        }
        catch( WebException ex )
        {
            requestStateObject.raisedException = ex;
            requestStateObject.resultStatusCode = ( (HttpWebResponse)ex.Response ).StatusCode;
            requestStateObject.isRequestSuccess = false;
            requestStateObject.requestFinishEvent.Set();
        }
        catch( Exception ex )
        {
            requestStateObject.raisedException = ex;
            requestStateObject.isRequestSuccess = false;
            requestStateObject.requestFinishEvent.Set();
        }
    }

    /// <summary>
    /// Called once by the registered wait, since executeOnlyOnce is true; timedOut is true when the
    /// timeout elapsed before the async handle was signalled.
    /// </summary>
    static void TimeOutCallback( object state, bool timedOut )
    {
        if( timedOut )
        {
            RequestState request = (RequestState)state;

            if( null != request )
            {
                // Abort makes the pending BeginGetResponse complete with a WebException, so
                // HttpResponseCallback records failure and Post's wait loop ends.
                request.requestObject.Abort();
            }
        }
        else
        {
            RegisteredWaitHandle registeredHandle = state as RegisteredWaitHandle;

            if( null != registeredHandle )
            {
                registeredHandle.Unregister( null );
            }
        }
    }
}
