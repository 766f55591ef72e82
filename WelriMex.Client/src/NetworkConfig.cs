/*
 * Holds process-wide network settings as mutable static fields: endpoint addresses for requests,
 * login, join and cash, a parallel set suffixed _Dev, two asset-bundle download bases and two
 * timeouts. Any code can reassign them at run time.
 */
using System;

public class NetworkConfig
{
	public static string RequestUrl = "http://dev-web.example/dcdev/rq.aspx";
	public static string LoginUrl = "http://dev-web.example/dcdev/login.aspx";
	public static string JoinUrl = "http://dev-web.example/dcdev/join.aspx";
	public static string CashUrl = "http://dev-web.example/dcdev/rq.aspx";

    public static string RequestUrl_Dev = "http://192.168.1.32/dcweb/rq.aspx";
	public static string LoginUrl_Dev = "http://192.168.1.32/dcweb/login.aspx";
	public static string JoinUrl_Dev = "http://192.168.1.32/dcweb/join.aspx";
	public static string CashUrl_Dev = "http://192.168.1.32/dcweb/rq.aspx";

	public static string AssetBundleDownloadPath = "https://storage.googleapis.com/example-bucket/AssetBundle/";
	public static string AssetBundleDownloadSecondPath = "https://storage.googleapis.com/example-bucket/AssetBundle/";

	/// <summary>
	/// 15 seconds, passed as the POST timeout by HttpPostJob; TimeOutAssetBundle below is 5
	/// seconds.
	/// </summary>
	public static TimeSpan TimeOut = new TimeSpan( 0, 0, 15 );
	public static TimeSpan TimeOutAssetBundle = new TimeSpan( 0, 0, 5 );
}
