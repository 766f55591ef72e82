// Stand-in for the game's server, not a rebuilt server: plain HTTP on 127.0.0.1 at the port given by
// the first argument or the GAMESERVER_PORT variable; new accounts start at the level given by the
// second argument or GAMESERVER_START_LEVEL (1 when unset). Each POST to .../login, .../join or .../rq
// carries one form field holding a base64url packet (HttpBinaryEncodingUtility, ProtobufSerializer)
// and is answered in the same encoding. State is kept in memory, one Account per user (Account.cs);
// the request handlers are in Handlers.cs. Purchases are never validated: nothing here is paid.
// Costs, rewards and limits come from the client's logic-data tables (Tables.cs) in its data folder:
// the one the host passes, else WELRIMEX_DATA, else WelriMex.Client/data in a folder above the program.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using WelriMex.Data;

namespace WelriMex.GameServer
{
	public class Server : IDisposable
	{
		readonly HttpListener m_listener = new HttpListener();
		readonly World m_world;
		Thread m_thread;

		public int Port { get; private set; }
		public string LoginUrl { get { return Url( "login.aspx" ); } }
		public string JoinUrl { get { return Url( "join.aspx" ); } }
		public string RequestUrl { get { return Url( "rq.aspx" ); } }

		public Server( int port ) : this( port, Tables.FindData() )
		{
		}

		/// <summary>
		/// dataPath is the client's data folder, whose logic-data tables give the costs and rewards;
		/// new accounts start at startLevel.
		/// </summary>
		public Server( int port, string dataPath, uint startLevel = 1 )
		{
			Port = port;
			m_world = new World( new Tables( dataPath ) );
			m_world.m_startLevel = startLevel;
			m_listener.Prefixes.Add( Url( string.Empty ) );
		}

		public string Url( string file )
		{
			return "http://127.0.0.1:" + Port + "/" + file;
		}

		public void Start()
		{
			m_listener.Start();
			m_thread = new Thread( serveLoop ) { IsBackground = true, Name = "GameServer" };
			m_thread.Start();
		}

		public void Dispose()
		{
			m_listener.Close();
		}

		void serveLoop()
		{
			while( true )
			{
				HttpListenerContext context;
				try
				{
					context = m_listener.GetContext();
				}
				catch( Exception )
				{
					return;
				}
				serve( context );
			}
		}

		void serve( HttpListenerContext context )
		{
			string body;
			using( var reader = new StreamReader( context.Request.InputStream, Encoding.UTF8 ) )
			{
				body = reader.ReadToEnd();
			}
			string answer = null;
			try
			{
				answer = Answer( Path.GetFileNameWithoutExtension( context.Request.Url.AbsolutePath ), FormValue( body ) );
			}
			catch( Exception e )
			{
				Console.Error.WriteLine( e );
			}
			byte[] output = Encoding.UTF8.GetBytes( answer ?? string.Empty );
			context.Response.StatusCode = answer == null ? 400 : 200;
			context.Response.ContentType = "text/plain";
			context.Response.ContentLength64 = output.Length;
			context.Response.OutputStream.Write( output, 0, output.Length );
			context.Response.Close();
		}

		/// <summary>
		/// The client posts one field ("d" for login and join, "r" for requests); its value is the packet.
		/// </summary>
		public static string FormValue( string body )
		{
			string field = body.Split( '&' )[0];
			return WebUtility.UrlDecode( field.Substring( field.IndexOf( '=' ) + 1 ) );
		}

		/// <summary>
		/// Answers one packet posted to a route (login, join or rq); a packet that does not decode gets the
		/// route's invalid-data error, a route the server lacks gets null.
		/// </summary>
		public string Answer( string route, string packet )
		{
			byte[] data = null;
			try
			{
				data = HttpBinaryEncodingUtility.FromBase64UrlString( packet );
			}
			catch( FormatException )
			{
			}
			object result;
			switch( route )
			{
				case "login": result = m_world.Login( data ); break;
				case "join": result = m_world.Join( data ); break;
				case "rq": result = m_world.Process( data ); break;
				default: return null;
			}
			return HttpBinaryEncodingUtility.ToBase64UrlString( World.Encode( result ) );
		}

		/// <summary>
		/// The level new accounts start at: the setting given, else GAMESERVER_START_LEVEL, else 1.
		/// </summary>
		public static uint StartLevel( string setting )
		{
			uint level;
			return uint.TryParse( setting ?? Environment.GetEnvironmentVariable( "GAMESERVER_START_LEVEL" ), out level ) && 0 < level ? level : 1;
		}

		public static int Main( string[] args )
		{
			int port;
			string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable( "GAMESERVER_PORT" );
			if( false == int.TryParse( setting, out port ) )
			{
				Console.Error.WriteLine( "usage: GameServer PORT [START_LEVEL] (or set GAMESERVER_PORT, GAMESERVER_START_LEVEL)" );
				return 2;
			}
			using( var server = new Server( port, Tables.FindData(), StartLevel( args.Length > 1 ? args[1] : null ) ) )
			{
				server.Start();
				Console.WriteLine( "game server stand-in: " + server.Url( "{login,join,rq}.aspx" ) );
				Thread.Sleep( Timeout.Infinite );
			}
			return 0;
		}
	}
}
