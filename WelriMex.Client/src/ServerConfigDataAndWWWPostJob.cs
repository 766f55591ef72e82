/*
 * Reads server endpoints and server status from a PList, and sends packets as form POSTs for
 * NetworkJob with a timeout. ServerConfigData.LoadFromPlist parses the optional "status" entry
 * through ServerStatusData.LoadFromPlist. WWWPostJob supplies the post coroutine, which ends in
 * onPostSuccessed or onPostFailed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServerConfigData
{
    public ServerStatusData status;
    public string join;
    public string login;
    public string request;
    public string cash;
    public string assetBundle;
    public string assetBundle_china;

    public static ServerConfigData LoadFromPlist(WelriMex.Data.PList plist)
    {
        ServerConfigData loadedData = new ServerConfigData();

        // Only "status" is checked for presence; if it is absent, status stays null.
        if (plist.ContainsKey("status"))
        {
            loadedData.status = ServerStatusData.LoadFromPlist((WelriMex.Data.PList)plist["status"]);
        }

        loadedData.join = (string)plist["join"];
        loadedData.login = (string)plist["login"];
        loadedData.request = (string)plist["request"];
        loadedData.cash = (string)plist["cash"];

        loadedData.assetBundle = (string)plist["assetBundle"];
        loadedData.assetBundle_china = (string)plist["assetBundle_china"];

        return loadedData;
    }
}

public class ServerStatusData
{
    public string notice;
    public ServerStateType state;

    public int minDataVersion;
    public int minClientVersion;
    
    public static ServerStatusData LoadFromPlist(WelriMex.Data.PList plist)
    {
        ServerStatusData status = new ServerStatusData();
        status.notice = (string)plist["notice"];
        // Unboxed to int first, then cast, because the PList value is an object.
        status.state = (ServerStateType)(int)plist["state"];
        status.minDataVersion = (int)plist["minDataVersion"];
        // The minimum client version arrives as a version string and is turned into an int by
        // WelriMex.Version.ParseVersion, unlike minDataVersion, which is already an int.
        status.minClientVersion = WelriMex.Version.ParseVersion((string)plist["minClientVersion"]);

        return status;
    }
}

public class WWWPostJob<T, U> : NetworkJob<T, U> where T : ClientToServerPacket where U : IPacket
{
    public WWWPostJob(string url, T requestPacket, Action<U> OnSuccessed, Action<string> OnFailed)
        : base(url, requestPacket, OnSuccessed, OnFailed)
    {

    }

    /// <summary>
    /// Each frame first checks the timer, then advances it; the check comes before the request
    /// result, so a timeout is reported even if the request would have finished later.
    /// </summary>
    protected override IEnumerator post(string url, string dataFields, string postData)
    {
        var requestForm = new WWWForm();
        requestForm.AddField(dataFields, postData);

        var request = new WWW(url, requestForm);
        float timer = 0f;
        float timeOut = (float)NetworkConfig.TimeOut.TotalSeconds;
        bool isTimeout = false;

        while (!request.isDone)
        {
            if (timer > timeOut)
            {
                isTimeout = true;
                break;
            }
            // Dividing by the clamped time scale keeps the count near real seconds when the game
            // is sped up: at timeScale 2 each frame's deltaTime is twice real time and is halved.
            timer += Time.deltaTime / Mathf.Clamp(Time.timeScale, 1f, Time.timeScale);
            yield return null;
        }

        if (isTimeout)
        {
            onPostFailed("timeout");
        }
        else
        {
            // A null error means success, and the response body text is passed on.
            if (request.error == null)
            {
                onPostSuccessed(request.text);
            }
            else
            {
                onPostFailed(request.error);
            }
        }
    }
}
