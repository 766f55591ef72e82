/*
 * Base for a job that encodes a request packet, posts it and delivers the decoded reply later.
 * DoJob returns the coroutine from a subclass's post, whose result handlers onPostSuccessed and
 * onPostFailed store the outcome; Process, called afterwards, passes the stored packet or error to
 * the caller's callbacks. This split lets the transfer and the user callbacks run at separate
 * times.
 */
using System;
using System.Collections;
using WelriMex.Data;

public abstract class NetworkJob<T, U> : INetworkJob where T : ClientToServerPacket where U : IPacket
{
    Action<U> m_onSuccessed;
    Action<string> m_onFailed;
    T m_requestPacket;
    U m_resultPacket;
    string m_url;
    bool m_isSuccessed;
    string m_error;

    protected abstract IEnumerator post( string url, string dataFields, string postData );

    public NetworkJob( string url, T requestPacket, Action<U> OnSuccessed, Action<string> OnFailed )
    {
        m_url = url;
        m_requestPacket = requestPacket;
        m_onSuccessed = OnSuccessed;
        m_onFailed = OnFailed;
    }

    public IEnumerator DoJob()
    {
        // The packet is serialized by ProtobuffUtil, then turned into Base64-URL text so it can
        // travel as a form field value.
        string postData = HttpBinaryEncodingUtility.ToBase64UrlString( ProtobuffUtil<T>.Serialize( m_requestPacket ) );
        return post( m_url, m_requestPacket.DataFileds, postData );
    }

    protected void onPostSuccessed( string response )
    {
        byte[] responseData = HttpBinaryEncodingUtility.FromBase64UrlString( response );
        m_resultPacket = ProtobuffUtil<U>.Deserialize( responseData );
        m_isSuccessed = true;
    }

    protected void onPostFailed( string error )
    {
        m_error = error;
        m_isSuccessed = false;
    }

    /// <summary>
    /// If post never reported a result, m_isSuccessed is false and m_error is null, so OnFailed
    /// receives null.
    /// </summary>
    public void Process()
    {
        if( m_isSuccessed )
        {
            m_onSuccessed( m_resultPacket );
        }
        else
        {
            m_onFailed( m_error );
        }
    }
}
