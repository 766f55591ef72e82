/*
 * Holds server settings read from a property list: an optional global status and
 * per-client-version server configs keyed by a parsed version number. GetConfig picks the entry
 * with the largest key not above the given version, and the state and notice getters use the
 * global status first, falling back to that matched config.
 */
using System.Collections.Generic;

using WelriMex.Data;

public class NetworkConfigData
{
    public ServerStatusData status;
    public Dictionary<int, ServerConfigData> serverConfigDict;

    /// <summary>
    /// Result does not depend on dictionary order: with keys 300, 100, 200 and version 250, 300 is
    /// skipped, 100 is taken, then 200 replaces it. A version below every key returns null, as does
    /// an empty dictionary.
    /// </summary>
    public ServerConfigData GetConfig( int version )
    {
        int bigVersion = 0;
        ServerConfigData matchedConfigData = null;
        foreach( KeyValuePair<int, ServerConfigData> element in serverConfigDict )
        {
            if( null == matchedConfigData )
            {
                if( element.Key > version )
                {
                    continue;
                }
                matchedConfigData = element.Value;
                bigVersion = element.Key;
            }
            if( bigVersion < element.Key && element.Key <= version )
            {
                matchedConfigData = element.Value;
                bigVersion = element.Key;
            }
        }
        return matchedConfigData;
    }

    public ServerStateType GetServerState( int version )
    {
        if( null != status ) return status.state;
        ServerConfigData config = GetConfig( version );
        if( null != config && null != config.status ) return config.status.state;
        return ServerStateType.kInvalid;
    }

    public string GetSystemNotice( int version )
    {
        // An empty global notice falls through to the notice of the version's matched config.
        if( null != status && string.Empty != status.notice ) return status.notice;
        ServerConfigData config = GetConfig( version );
        if( null != config && null != config.status && string.Empty != config.status.notice ) return config.status.notice;
        return string.Empty;
    }

    public static NetworkConfigData LoadFromPlist( WelriMex.Data.PList plist )
    {
        NetworkConfigData networkConfigData = new NetworkConfigData();
        networkConfigData.serverConfigDict = new Dictionary<int, ServerConfigData>();

        if( plist.ContainsKey( "status" ) )
        {
            networkConfigData.status = ServerStatusData.LoadFromPlist( (WelriMex.Data.PList)plist["status"] );
        }
        // plist must contain "server"; each key is a version string parsed into the int key, and
        // two strings parsing to the same number make Add throw.
        foreach( KeyValuePair<string, object> element in (WelriMex.Data.PList)plist["server"] )
        {
            int key = WelriMex.Version.ParseVersion( element.Key );
            networkConfigData.serverConfigDict.Add( key, ServerConfigData.LoadFromPlist( (WelriMex.Data.PList)element.Value ) );
        }

        return networkConfigData;
    }
}
