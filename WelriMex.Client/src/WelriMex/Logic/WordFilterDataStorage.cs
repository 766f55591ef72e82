/*
 * Loads the prohibited words from the "word_filter_new" text asset, one word per CRLF-separated
 * line, and escapes each word for use in a regular expression. The constructor loads through
 * LoadTextFile and never uses its path argument. The Load(PList) override does nothing.
 */
using System;
using WelriMex.Data;
using WelriMex.Logic;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(WordFilterDataStorage),"word_filter_new")]
    public class WordFilterDataStorage : LogicDataStorageBase
    {
		private const string m_kPlistFileName = "word_filter_new";
		#region cache data

		private string[] m_prohibitableWords;

		#endregion

		#region ctor
		
		public WordFilterDataStorage (string path)
		{
			LoadTextFile (m_kPlistFileName);
		}
		#endregion

		#region easy access
		public string[] ProhibitableWords {
			get{ return m_prohibitableWords; }
		}
		
		#endregion
		
		#region implement abstract interface
		
		public override void Load (PList plist)
		{
		}
		private string[] delimiterChars = {"\r\n"};
		
		public void LoadTextFile( string path )
		{
			var loader = new AssetBundleTextLoader();
			loader.LoadTextAsset(path);
			string data = loader.m_textAsset.text;
			// Empty lines are dropped; a file with only LF line endings yields a single entry that
			// holds the whole text.
			string[] result = data.Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < result.Length; i++)
			{
				// Escaping makes each word match literally in a pattern; "a.b" becomes "a\.b".
				result[i] = System.Text.RegularExpressions.Regex.Escape( result[i] );
				
			}
			m_prohibitableWords = result;
		}
		#endregion
    }
}
