/*
 * Downloads a platform-specific server status XML file, parses it, and decides whether the client
 * may go on. Load is a coroutine: it builds NetworkConfigData from a plist reader, looks up the
 * server state, notice and config for the client's version, and reports through popups sent to
 * DisplayAlertPopup. A found config has its endpoints copied into NetworkConfig's static fields.
 * Callers read the outcome through CanPlay once Load has finished.
 */
using System;
using System.Collections;
using System.Xml;

using WelriMex.Data;

using UnityEngine;

public class ServerStatus
{
    /// <summary>
    /// Starts true, so only a failure path in Load, or the update popup's button, clears it.
    /// </summary>
    bool m_canPlay = true;

    public static string kServerStatusUrl = "http://status-login.example/lsstatus/";
    public static string kDevUrl = "http://192.168.0.42/dcglobalstatus/";
    public static string kTestUrl = "http://203.0.113.13/LSStatus/";
    
    public static string kStoreURL = "http://onelink.to/LuckyStrikeG";

    public static string kFileNameIOS = "NetworkConfig_IOS.xml";
    public static string kFileNameAOS = "NetworkConfig_AOS.xml";

    /// <summary>
    /// When this is null, no popup appears and no quit handler can run, but Load still clears
    /// m_canPlay.
    /// </summary>
    public Action<string, bool, string[], PopupViewDelegate> DisplayAlertPopup;

    public bool CanPlay()
    {
        return m_canPlay;
    }

    public IEnumerator Load()
    {
        string url = kServerStatusUrl + ( ( Application.platform == RuntimePlatform.IPhonePlayer )? kFileNameIOS : kFileNameAOS );
        // The random query value, from 1 to 99,999,999, makes request URLs differ between runs so
        // cached copies are less likely to be served.
        WWW www = new WWW( url + "?p=" + UnityEngine.Random.Range(1,100000000).ToString() );

        yield return www;

        if( null == www.error )
        {
        }
        else
        {
            displayPopup( "Unknown error", false, getApplicationQuitViewDelegate() );
            m_canPlay = false;
            yield break;
        }
        XmlReaderSettings settings = new XmlReaderSettings();
        // DTD processing is ignored and the resolver is null, so external entities in the fetched
        // XML are not loaded.
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = null;
        // Trim drops leading whitespace, which XmlReader rejects before an XML declaration.
        NetworkConfigData data = NetworkConfigData.LoadFromPlist( new PList( XmlReader.Create( new System.IO.StringReader( www.text.Trim() ), settings ) ) );

        int version = WelriMex.Version.ParseVersion( ApplicationMain.ClientVersion );
        ServerConfigData config = data.GetConfig( version );

        string notice = data.GetSystemNotice( version );
        ServerStateType state = data.GetServerState( version );
        switch( state )
        {
        case ServerStateType.kInvalid:
            displayPopup( "Unknown error", false, getApplicationQuitViewDelegate() );
            m_canPlay = false;
            break;
        case ServerStateType.kClose:
            if( string.Empty != notice )
            {
                displayPopup( notice, false, getApplicationQuitViewDelegate() );
            }
            else
            {
                displayPopup( SystemString.kServerClosed, false, getApplicationQuitViewDelegate() );
            }
            m_canPlay = false;
            break;
        case ServerStateType.kMaintenance:
            if( string.Empty != notice )
            {
                displayMaintenancePopup( notice );
            }
            else
            {
                displayMaintenancePopup( SystemString.kServerMaintenance );
            }
            m_canPlay = false;
            break;
        // A live notice gets a popup with no delegate, so clicking it does nothing and play stays
        // allowed.
        case ServerStateType.kLive:
            if( string.Empty != notice )
            {
                displayPopup( notice, false, null );
            }
            break;
        }

        // The m_canPlay check stops a second popup when the state switch already showed one. For
        // example, maintenance with no config shows only the maintenance popup.
        if( null == config )
        {
            if( m_canPlay )
            {
                displayPopup( "Unknown error", false, getApplicationQuitViewDelegate() );
            }
            m_canPlay = false;
            yield break;
        }

        NetworkConfig.RequestUrl = config.request;
        NetworkConfig.CashUrl = config.cash;
        NetworkConfig.JoinUrl = config.join;
        NetworkConfig.LoginUrl = config.login;
        NetworkConfig.AssetBundleDownloadPath = config.assetBundle;
        NetworkConfig.AssetBundleDownloadSecondPath = config.assetBundle_china;

        // Both values are integers from version parsing. m_canPlay is cleared only when the button
        // is clicked, so CanPlay still returns true right after Load ends.
        if( version < config.status.minClientVersion )
        {
            PopupViewDelegate viewDelegate = new PopupViewDelegate();
            viewDelegate.ButtonClicked += ( index ) =>
            {
                Application.OpenURL( kStoreURL );
                CommonLogic.ApplicationQuit();
                m_canPlay = false;
            };
            displayPopup( SystemString.kNeedUpdate, false, viewDelegate );
        }

        yield return null;
    }

    void displayPopup( string message, bool useTwoButton, PopupViewDelegate viewDelegate )
    {
        if( null != DisplayAlertPopup )
        DisplayAlertPopup( message, useTwoButton, new string[ 2 ] { "Cancel", "OK" }, viewDelegate );
    }

    PopupViewDelegate getApplicationQuitViewDelegate()
    {
        PopupViewDelegate viewDelegate = new PopupViewDelegate();
        viewDelegate.ButtonClicked += ( index ) =>
        {
            CommonLogic.ApplicationQuit();
        };
        return viewDelegate;
    }

    void displayMaintenancePopup( string message )
    {
        PopupViewDelegate viewDelegate = new PopupViewDelegate();
        viewDelegate.ButtonClicked += ( index ) =>
        {
            // Index 1 is the second label, "Detail". Either button quits the application, and
            // Detail first opens a web page.
            if( 1 == index )
            {
                Application.OpenURL( "http://luckystrike.freeforums.net/" );
            }
            CommonLogic.ApplicationQuit();
        };
        if( null != DisplayAlertPopup )
        DisplayAlertPopup( message, true, new string[ 2 ] { "Close", "Detail" }, viewDelegate );
    }
}
