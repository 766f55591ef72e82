/*
 * Runs all jobs through one pipe so that at most one is posted at a time: a job waits in
 * m_requestQueue, sits in m_postedQueue while its post coroutine runs, then waits in
 * m_responseQueue until Update calls its Process. RequestMessage wraps a game message with the
 * session credentials from login and a running serial number, and keeps the send as a closure so
 * the latest request can be retried. Server error codes and transport failures go to
 * ErrorPacketReceived; only session expiry goes to the caller's OnFailed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using UnityEngine;

public class NetworkManager : PelbeLor.Library.TMonoSingleton<NetworkManager>
{
	/// <summary>
	/// First-in, first-out list of jobs waiting for the pipe to become free.
	/// </summary>
	private List<INetworkJob> m_requestQueue;
	/// <summary>
	/// Holds the job whose post coroutine is running; while it is non-empty, nothing new is sent.
	/// </summary>
	private List<INetworkJob> m_postedQueue;
	/// <summary>
	/// Jobs whose transfer has finished but whose callbacks have not run yet; Update processes one
	/// per frame.
	/// </summary>
	private List<INetworkJob> m_responseQueue;
	/// <summary>
	/// Set only by a successful login; createRequest and the failure handler dereference it, so
	/// message requests need a prior successful login.
	/// </summary>
	private RequestAuthenticationData m_authData = null;

	public static event Action<RequestResult> OnRequestMessageReceiveSuccessed;
	public static Action<RequestErrorType> ErrorPacketReceived = null;

	public static bool connectionToTheServer = true;

	/// <summary>
	/// Only the most recent send closure is kept; each RequestMessage call replaces it.
	/// </summary>
	private Action m_lastRequestedAction;

	// Use this for initialization
	public override void Initialize () 
	{
		m_requestQueue = new List<INetworkJob>();
		m_postedQueue = new List<INetworkJob>();
		m_responseQueue = new List<INetworkJob>();

		PlatformManager.Instance.OnLoginSuccessEvent += onLogin;
	}
	
	public override void Destroy()
	{
	}

	// Update is called once per frame
	private void Update () 
	{
		// canPost requires an empty response queue, so a pending response is always processed
		// before the next queued job is sent.
		if( isWaitSend() && canPost() )
		{
			sendFromQueue();
		}
		else if( isWaitProcess() )
		{
			processFromQueue();
		}
	}

	private void onLogin( LoginResult result )
	{
		if( result.isLoginSuccess )
		{
			// A fresh object per login resets the serial number to 0.
			m_authData = new RequestAuthenticationData();
			m_authData.uid = result.uid;
			m_authData.sessionKey = result.sessionKey;
			m_authData.serialNumber = 0;
		}
	}

	private void sendPacket<T, U>( string url, T requestPacket, Action<U> OnSuccessed, Action<string> OnFailed ) where T : ClientToServerPacket where U : IPacket
	{
		INetworkJob job = new WWWPostJob<T, U>( url, requestPacket, OnSuccessed, OnFailed );
		// 만일 아직 패킷을 보낼 수 없는 상황이라면 리퀘스트 큐에 잠시 대기중인다.
		if( false == isWaitSend() && true == canPost() )
		{
			// Sends at once only when nothing is queued ahead, so jobs keep their order behind
			// waiting ones.
			send( job );
		}
		else
		{
			m_requestQueue.Add( job );
		}
	}

	public void RequestJoin( string nickname, PlatformAuthenticationData platformData, Action<JoinResultData> onResponse, Action<string> onNetworkFailed )
	{
		JoinRequestData request = new JoinRequestData();

		request.authData = platformData;
		request.nickname = nickname;
		request.deviceId = SystemInfo.deviceUniqueIdentifier;
		// Any runtime other than iPhone, the editor included, reports Android.
		request.platform = ( Application.platform == RuntimePlatform.IPhonePlayer )? (int)DevicePlatformType.kIphone : ( int )DevicePlatformType.kAndroid;
		request.region = ApplicationMain.CountryCode;
		if( PlayerPrefs.HasKey( FireBaseInviteObject.kDeepLinkSaveString ) )
		{
			request.trackingLink = PlayerPrefs.GetString( FireBaseInviteObject.kDeepLinkSaveString );
		}

		this.sendPacket<JoinRequestData, JoinResultData>( NetworkConfig.JoinUrl, request, onResponse, onNetworkFailed );
	}

	public void RequestLogin( PlatformAuthenticationData platformData, Action<LoginResult> onResponse, Action<string> onNetworkFailed )
	{
		LoginRequest request = new LoginRequest();

		request.authenticationData = platformData;
		request.deviceId = SystemInfo.deviceUniqueIdentifier;
		request.deviceType = (int)SystemInfo.deviceType;

		this.sendPacket<LoginRequest, LoginResult>( NetworkConfig.LoginUrl, request, onResponse, onNetworkFailed );
	}

	/// <summary>
	/// The reply's processedMessage payload is decoded into U; each call, and each retry of the
	/// closure, builds a new Request through createRequest.
	/// </summary>
	public void RequestMessage<T, U>( T requestMessage, Action<U> OnSuccessed, Action<RequestErrorType> OnFailed ) where T : IMessage where U : IMessage, new()
	{
		// 그냥 쓰면 서버에 요청 전송에 실패할시 서버의 시리얼 넘버와 클라이언트 시리얼 넘버가 일치 하지 않는 문제가 발생하여 Action에 요청 전송을 Wrapping 하여 할 수 있도록 함
		m_lastRequestedAction = () => { 
			this.sendPacket<Request, RequestResult>( NetworkConfig.RequestUrl,this.createRequest<T>(requestMessage), 
			( RequestResult requestResult ) => { this.onRequestMessageReceiveSuccessed<U>( requestResult, OnSuccessed, OnFailed ); }, 
			( string error ) => { onRequestMessageReceiveFailed( error, OnFailed ); } ); };
		// 최근에 가장 최신 요청의 경우에만 재발송 하도록 하기 위해 m_lastRequestedAction에 값 Assign
		m_lastRequestedAction();
	}

	public void RequestMessage<T>( T requestMessage, Action OnSuccessed, Action<RequestErrorType> OnFailed ) where T : IMessage
	{
		// 그냥 쓰면 서버에 요청 전송에 실패할시 서버의 시리얼 넘버와 클라이언트 시리얼 넘버가 일치 하지 않는 문제가 발생하여 Action에 요청 전송을 Wrapping 하여 할 수 있도록 함
		m_lastRequestedAction = () => { this.sendPacket<Request, RequestResult>( NetworkConfig.RequestUrl, this.createRequest<T>(requestMessage), 
			( RequestResult requestResult ) => { onRequestMessageReceiveSuccessed( requestResult, OnSuccessed, OnFailed ); }, 
			( string error ) => { onRequestMessageReceiveFailed( error, OnFailed ); } ); };
		// 최근에 가장 최신 요청의 경우에만 재발송 하도록 하기 위해 m_lastRequestedAction에 값 Assign
		m_lastRequestedAction();
	}

	private Request createRequest<T>( T requestMessage ) where T : IMessage
	{
		// Pre-increment, so the first request after login carries serial number 1.
		++m_authData.serialNumber;

		RequestAuthenticationData authData = new RequestAuthenticationData();
		authData.uid = m_authData.uid;
		authData.sessionKey = m_authData.sessionKey;
		authData.serialNumber = m_authData.serialNumber;

		RequestMetadata metadata = new RequestMetadata();
		metadata.clientVersion = WelriMex.Version.ParseVersion( ApplicationMain.ClientVersion );

		Request request = new Request();

		MessagePacket packet = new MessagePacket();
		packet.messageType = (int)requestMessage.Type;
		packet.payload = ProtobuffUtil<T>.Serialize( requestMessage );

		request.requestedMessage = packet;
		request.authenticationData = authData;
		request.metadata = metadata;
		request.platform = ( Application.platform == RuntimePlatform.IPhonePlayer )? (int)DevicePlatformType.kIphone : ( int )DevicePlatformType.kAndroid;

		return request;
	}
	
	private void onRequestMessageReceiveSuccessed<U>( RequestResult result, Action<U> OnSuccessed, Action<RequestErrorType> OnFailed ) where U : IMessage, new()
	{
		// A null payload yields a default-constructed U instead of a deserialized one.
		onRequestMessageReceiveSuccessed( result, () => { OnSuccessed( result.processedMessage.payload == null? new U() : ProtobuffUtil<U>.Deserialize( result.processedMessage.payload ) ); }, OnFailed );
	}
	
	private void onRequestMessageReceiveSuccessed( RequestResult result, Action OnSuccessed, Action<RequestErrorType> OnFailed )
	{
		// The caller's OnSuccessed runs before the global OnRequestMessageReceiveSuccessed event.
		if( result.isRequestSuccess )
		{
			OnSuccessed();

			if( null != OnRequestMessageReceiveSuccessed )
			{
				OnRequestMessageReceiveSuccessed( result );
			}
		}
		else
		{
			RequestErrorType errorType = (RequestErrorType)result.requestErrorCode;
			// Only session expiry reaches the caller; other codes go to ErrorPacketReceived and
			// are dropped when it has no handler.
			if( RequestErrorType.kSessionExpired == errorType )
			{
				OnFailed( errorType );
			}
			else if( null != ErrorPacketReceived )
			{
				ErrorPacketReceived( errorType );
			}
		}
	}

	/// <summary>
	/// Builds a fresh Request with the next serial number; a transport failure decremented it
	/// first, so a request sent as 5 that failed becomes 4, and the retry carries 5 again.
	/// </summary>
	public void RetryLatelyRequestPacket()
	{
		if( null != m_lastRequestedAction )
		{
			m_lastRequestedAction();
		}
	}

	/// <summary>
	/// Handles transport failures: the serial number rolls back, the error text is discarded and
	/// kTimeOut is reported globally; the caller's OnFailed is not called.
	/// </summary>
	private void onRequestMessageReceiveFailed( string error, Action<RequestErrorType> OnFailed )
	{
		--m_authData.serialNumber;

		if( null != ErrorPacketReceived )
		{
			ErrorPacketReceived( RequestErrorType.kTimeOut );
		}
	}

	private void send( INetworkJob job )
	{
		StartCoroutine( sendRoutine( job ) );
	}

	/// <summary>
	/// The job stays in m_postedQueue for the whole post, blocking other sends, then moves to
	/// m_responseQueue so its callbacks run from Update rather than inside the network coroutine.
	/// </summary>
	private IEnumerator sendRoutine( INetworkJob job )
	{
		m_postedQueue.Add( job );
		yield return StartCoroutine( job.DoJob() );
		m_postedQueue.Remove( job );
		m_responseQueue.Add( job );
	}

	private void sendFromQueue()
	{
		if( 0 >= m_requestQueue.Count ) return;
		INetworkJob job = m_requestQueue[0];
		m_requestQueue.RemoveAt( 0 );
		send( job );
	}

	private void processFromQueue()
	{
		if( 0 >= m_responseQueue.Count ) return;
		INetworkJob job = m_responseQueue[0];
		m_responseQueue.RemoveAt( 0 );
		job.Process();
	}

	private bool canPost()
	{
		// True only when no job is posted and no response is waiting to be processed.
		return !( isWaitResponse() || isWaitProcess() );
	}

	private bool isWaitResponse()
	{
		return 0 < m_postedQueue.Count;
	}

	private bool isWaitSend()
	{
		return 0 < m_requestQueue.Count;
	}

	private bool isWaitProcess()
	{
		return 0 < m_responseQueue.Count;
	}
}
