/*
 * Binds NetworkJob's abstract post to HttpPostAsync.Post, sending the encoded packet as the single
 * form field "dataFields=postData" under NetworkConfig.TimeOut, and routing the outcome into the
 * job's result handlers.
 */
using System.Collections;

public class HttpPostJob<T, U> : NetworkJob<T, U> where T : ClientToServerPacket where U : IPacket
{
    public HttpPostJob( string url, T requestPacket, System.Action<U> OnSuccessed, System.Action<string> OnFailed ) : base( url, requestPacket, OnSuccessed, OnFailed )
    {
    }

    protected override IEnumerator post( string url, string dataFields, string postData )
    {
        return HttpPostAsync.Post( url, dataFields + "=" + postData, onPostSuccessed, onPostFailed, NetworkConfig.TimeOut );
    }
}
