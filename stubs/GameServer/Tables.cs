// Part of the game server stand-in (see GameServer.cs): the shipped logic-data tables the client reads
// (the logicdata plists of the client's data folder, WelriMex.Client/data), so that the stand-in's costs,
// rewards and limits are the client's own. A small plist reader: dict -> Dictionary, array -> List,
// integer -> long, real -> double, string -> string.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace WelriMex.GameServer
{
	public class Tables
	{
		readonly Dictionary<string, Dictionary<string, object>> m_tables = new Dictionary<string, Dictionary<string, object>>();

		/// <summary>
		/// Reads every plist of dataPath/logicdata.
		/// </summary>
		public Tables( string dataPath )
		{
			foreach( string file in Directory.GetFiles( Path.Combine( dataPath, "logicdata" ), "*.xml" ) )
			{
				// As the client's loader: a DOCTYPE is allowed, its DTD is not fetched.
				using( XmlReader reader = XmlReader.Create( file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null } ) )
				{
					m_tables[Path.GetFileNameWithoutExtension( file )] = (Dictionary<string, object>)read( XDocument.Load( reader ).Root.Elements().First() );
				}
			}
		}

		/// <summary>
		/// The client's data folder as the host finds it: WELRIMEX_DATA, else WelriMex.Client/data in a
		/// folder above the program.
		/// </summary>
		public static string FindData()
		{
			string setting = Environment.GetEnvironmentVariable( "WELRIMEX_DATA" );
			if( false == string.IsNullOrEmpty( setting ) )
			{
				return setting;
			}
			for( DirectoryInfo dir = new DirectoryInfo( AppContext.BaseDirectory ); null != dir; dir = dir.Parent )
			{
				string path = Path.Combine( dir.FullName, "WelriMex.Client", "data" );
				if( Directory.Exists( path ) )
				{
					return path;
				}
			}
			throw new DirectoryNotFoundException( "WelriMex.Client/data not found above " + AppContext.BaseDirectory + "; set WELRIMEX_DATA" );
		}

		static object read( XElement e )
		{
			switch( e.Name.LocalName )
			{
				case "dict":
					var dict = new Dictionary<string, object>();
					XElement[] children = e.Elements().ToArray();
					for( int i = 0; i + 1 < children.Length; i += 2 )
					{
						dict[children[i].Value] = read( children[i + 1] );
					}
					return dict;
				case "array": return e.Elements().Select( read ).ToList();
				case "integer": return long.Parse( e.Value, CultureInfo.InvariantCulture );
				case "real": return double.Parse( e.Value, CultureInfo.InvariantCulture );
				case "true": return true;
				case "false": return false;
				default: return e.Value;
			}
		}

		/// <summary>
		/// The row reached from a table through the given keys (ids), or null when one is missing.
		/// </summary>
		public Dictionary<string, object> Row( string table, params object[] keys )
		{
			Dictionary<string, object> row;
			m_tables.TryGetValue( table, out row );
			return Sub( row, keys );
		}

		public static Dictionary<string, object> Sub( Dictionary<string, object> row, params object[] keys )
		{
			object node;
			foreach( object key in keys )
			{
				if( null == row || false == row.TryGetValue( Convert.ToString( key, CultureInfo.InvariantCulture ), out node ) )
				{
					return null;
				}
				row = node as Dictionary<string, object>;
			}
			return row;
		}

		public static long Int( Dictionary<string, object> row, string key )
		{
			return Convert.ToInt64( row[key], CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// A value of global_value.xml or guild_value.xml (each key holds a dict with its value).
		/// </summary>
		public long Global( string key ) { return Int( Row( "global_value", key ), "value" ); }
		public long GuildValue( string key ) { return Int( Row( "guild_value", key ), "value" ); }

		/// <summary>
		/// monster_card.xml: a card's row for its grade (sell_price, feed_exp, max_level...).
		/// </summary>
		public Dictionary<string, object> CardGrade( uint dataId, uint grade )
		{
			Dictionary<string, object> card = Row( "monster_card", dataId );
			return null == card ? null : ( (List<object>)card["monster_card_grade"] ).Cast<Dictionary<string, object>>().FirstOrDefault( x => Int( x, "grade" ) == grade );
		}

		/// <summary>
		/// The experience a card needs from its level to the next: the status row of that level, in
		/// the column its grade's exp_table names (ClientMonsterCard.RequireExpForNextLevel).
		/// </summary>
		public long CardExpToNext( uint level, Dictionary<string, object> grade )
		{
			return Int( Row( "monster_card_status", level ), Int( grade, "exp_table" ).ToString( CultureInfo.InvariantCulture ) );
		}

		/// <summary>
		/// battle_story.xml: the chapter (normal n or hard 100 + n) in whichever episode holds it.
		/// </summary>
		public Dictionary<string, object> StoryChapter( uint chapter )
		{
			return m_tables["battle_story"].Keys.Select( episode => Row( "battle_story", episode, "battle_story", chapter ) ).FirstOrDefault( x => null != x );
		}

		public Dictionary<string, object> StoryStage( uint chapter, uint stage )
		{
			return Sub( StoryChapter( chapter ), "battle_story_stage", stage );
		}

		/// <summary>
		/// guild.xml: the guild level that points reach (CommonDCUILogic.CalculateGuildLevel).
		/// </summary>
		public long GuildLevel( uint point )
		{
			long level = 1;
			long left = point;
			while( null != Row( "guild", level + 1 ) && left >= Int( Row( "guild", level ), "exp" ) )
			{
				left -= Int( Row( "guild", level ), "exp" );
				level++;
			}
			return level;
		}
	}
}
