/*
 * Holds the localized strings for one language at a time and switches language at run time. The
 * constructor registers four languages and picks one from a saved PlayerPrefs value or the device
 * language. It then calls LoadDefaultKeys, which fills the string bag from a Resources text asset.
 * ChangeLanguage can later reload from an asset bundle, save the choice and raise the static
 * LanguageChanged event. LoadString parses the text into m_stringBag, which GetString reads. A
 * CultureInfo matching the language is kept for date formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;

namespace WelriMex.Logic
{
    [PlistDataSaveKey(typeof(StringBagStorage))]
    public class StringBagStorage : LogicDataStorageBase
    {
        /// <summary>
        /// Set to true only by ChangeLanguage; the constructor and LoadDefaultKeys leave it false.
        /// </summary>
        public bool LoadingDone = false;
        /// <summary>
        /// Static, so its handlers are shared by every instance; ChangeLanguage raises it with the
        /// language after the fallback to the default.
        /// </summary>
        public static Action<SupportLanguage> LanguageChanged;

        private const SupportLanguage DefaultLanguage = SupportLanguage.kEnglish;
        private const string m_kLanguageString = "StringBagLanguage";

        /// <summary>
        /// Its keys are the accepted languages; any other language falls back to DefaultLanguage.
        /// ChangeLanguage reads only the first code in each list.
        /// </summary>
        private Dictionary<SupportLanguage, List<string>> m_plistFileName;
        private Dictionary<string, string> m_stringBag;

        private readonly string m_kDatabasePath;
        public SupportLanguage CurrentSupportedLanguage;
        private System.Globalization.CultureInfo m_cultureInfo;
        #region ctor

        public StringBagStorage(string path)
        {
            m_kDatabasePath = path;
            m_plistFileName = new Dictionary<SupportLanguage, List<string>>();
            addSupportLanguage(SupportLanguage.kEnglish, "en");
            addSupportLanguage(SupportLanguage.kChineseCn, "cn");
            addSupportLanguage(SupportLanguage.kChineseTw, "tw");
            addSupportLanguage(SupportLanguage.kJapanese, "ja");
			SupportLanguage deviceLanguage = SupportLanguage.kEnglish;
			// A saved choice wins over the system language; the stored int is cast to the enum
			// without a range check.
			if (PlayerPrefs.HasKey (m_kLanguageString)) {
				deviceLanguage = (SupportLanguage)PlayerPrefs.GetInt (m_kLanguageString); 
			}
			else {
				
				// Both simplified and plain Chinese map to the "cn" strings, and any language not
				// listed gets English.
				switch (Application.systemLanguage)
			    {
				    case SystemLanguage.English:		deviceLanguage = SupportLanguage.kEnglish; break;
				    case SystemLanguage.ChineseSimplified:	deviceLanguage = SupportLanguage.kChineseCn; break;
				    case SystemLanguage.ChineseTraditional:	deviceLanguage = SupportLanguage.kChineseTw; break;
				    case SystemLanguage.Chinese:		deviceLanguage = SupportLanguage.kChineseCn; break;
				    case SystemLanguage.Japanese:		deviceLanguage = SupportLanguage.kJapanese; break;	
				    default:		deviceLanguage = SupportLanguage.kEnglish; break;
			    }
			}
			CurrentSupportedLanguage = deviceLanguage;
			 m_cultureInfo = new System.Globalization.CultureInfo(ConvertCultureTypeString(deviceLanguage));
            LoadDefaultKeys(deviceLanguage);
        }

        #endregion

        #region easy access

        public Dictionary<string, string> GetStringBag()
        {
            return m_stringBag;
        }
        /// <summary>
        /// Any language not listed returns "en"; the four codes match the ones registered in the
        /// constructor.
        /// </summary>
        public string GetLanguageCode(SupportLanguage language)
        {
            string code = "en";
            switch (language)
            {
                case SupportLanguage.kEnglish: code = "en"; break;
                case SupportLanguage.kChineseCn: code = "cn"; break;
                case SupportLanguage.kChineseTw: code = "tw"; break;
                case SupportLanguage.kJapanese: code = "ja"; break;
            }
			return code;
        }

        public string CurrentLanguageCode
        {
            get
            {
                return GetLanguageCode(CurrentSupportedLanguage);
            }
        }


        /// <summary>
        /// Covers more languages than are registered, so the culture and the string set can come
        /// from different tables; unlisted languages use "en-us".
        /// </summary>
        private string ConvertCultureTypeString(SupportLanguage language)
        {
            string temp = "en-us";
            switch (language)
            {
                case SupportLanguage.kEnglish: temp = "en-us"; break;
                case SupportLanguage.kKorean: temp = "ko-kr"; break;
                case SupportLanguage.kJapanese: temp = "ja-jp"; break;
                case SupportLanguage.kChineseCn: temp = "zh-cn"; break;
                case SupportLanguage.kChineseTw: temp = "zh-hk"; break;
                case SupportLanguage.kRussian: temp = "ru-ru"; break;
                case SupportLanguage.kFrench: temp = "fr-ch"; break;
                case SupportLanguage.kDutch: temp = "nl-nl"; break;
                case SupportLanguage.kSpanish: temp = "es-es"; break;
                case SupportLanguage.kPortuguese: temp = "pt-pt"; break;
                default: temp = "en-us"; break;
            }
            return temp;
        }

        private void addSupportLanguage(SupportLanguage language, string code)
        {
            m_plistFileName.Add(language, new List<string>() { code });
        }

        #endregion

        #region implement abstract interface

        /// <summary>
        /// Adds the plist entries to the bag that already exists; Add throws ArgumentException on a
        /// key that is already present.
        /// </summary>
        public override void Load(PList plist)
        {
            foreach (var bagKeyValue in plist)
            {
                m_stringBag.Add(bagKeyValue.Key, (string)bagKeyValue.Value);
            }
        }

        public bool ContainsKey(string key)
        {
            return m_stringBag.ContainsKey(key);
        }
        public string GetString(string key)
        {
            // A null or unknown key returns visible placeholder text that includes the key instead
            // of throwing, so missing strings show up on screen.
            if ((null == key) || (!m_stringBag.ContainsKey(key))) return string.Format("String Bag Key Not Found\n{0}", key);
			// Only the &lt; and &gt; entities are turned back into angle brackets, on each call;
			// the stored text keeps the encoded form.
			return m_stringBag[key].Replace ("&lt;", "<").Replace ("&gt;", ">");
            
        }

        public string GetString(string key, string item)
        {
            // The stored string serves as the format, with {0} replaced by item; stray braces in
            // the text make string.Format throw FormatException.
            return string.Format(GetString(key), item);
        }

        public void LoadDefaultKeys(SupportLanguage language)
        {
            
            // Always starts from an empty bag, unlike ChangeLanguage with reset set to false.
            m_stringBag = new Dictionary<string, string>();
            // Does not update CurrentSupportedLanguage; the constructor sets it before calling
            // this.
            language = m_plistFileName.ContainsKey(language) ? language : DefaultLanguage;
            var plistFileName = GetLanguageCode(language);
			// Forces the Resources path, since no asset bundle is needed to load the start-up
			// strings.
			m_useAssetBundle = false;
			// Saving here means the next start picks this language over the system language.
			PlayerPrefs.SetInt(m_kLanguageString , (int)language);
			LoadString(plistFileName);
			 m_cultureInfo = new System.Globalization.CultureInfo(ConvertCultureTypeString(language));
        }

        public void ChangeLanguage(SupportLanguage language, bool useAssetBundle = true, bool reset = true)
        {
           
            // With reset false the old entries stay, and LoadString's Add throws ArgumentException
            // on any key the new file repeats.
            if (reset)
            {
                m_stringBag = new Dictionary<string, string>();
            }
            language = m_plistFileName.ContainsKey(language) ? language : DefaultLanguage;
			m_useAssetBundle = useAssetBundle;
			CurrentSupportedLanguage = language;
			PlayerPrefs.SetInt(m_kLanguageString , (int)language);
			// After the fallback above the key is always registered, so this lookup and the [0]
			// index cannot miss.
			LoadString(m_plistFileName[language][0]);
            m_cultureInfo = new System.Globalization.CultureInfo(ConvertCultureTypeString(language));
            LoadingDone = true;
            if (LanguageChanged != null)
            {
                LanguageChanged(language);
            }
        }
		/// <summary>
		/// Each entry ends with a line holding only "&amp;end;", and key and value are split by a
		/// line holding only "&amp;pair;", both with CRLF on each side. Text with only LF line
		/// endings therefore does not split. Example:
		/// "title\r\n&amp;pair;\r\nHello\r\n&amp;end;\r\n" splits into
		/// "title\r\n&amp;pair;\r\nHello" and "", which gives the key "title" with the value
		/// "Hello".
		/// </summary>
		string[] m_delimiterPair = new string[]{"\r\n&pair;\r\n"};
		string[] m_delimiterData = new string[]{"\r\n&end;\r\n"};
		public void LoadString(string code)
		{
			TextAsset keyData;
			// Reads the asset named by the language code from the "stringbag" bundle; otherwise it
			// loads "StringBag/<code>" from Resources.
			if( m_useAssetBundle )
			{
				keyData = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<TextAsset>("stringbag", code);
				
			}
			else
			{
				
				var fileName = string.Format("StringBag/{0}", code);
				keyData = Resources.Load<TextAsset>(fileName);
			}
			
			var result = keyData.text.Split(m_delimiterData, System.StringSplitOptions.None);
			for( int i = 0 ; i < result.Length ; ++i)
			{
				
				var pair = result[i].Split(m_delimiterPair, System.StringSplitOptions.None);
				// Chunks without exactly one pair separator, or with an empty value, are skipped
				// silently, such as the empty chunk after the last "&end;". A repeated key throws
				// from Add.
				if( pair.Length == 2 && !string.IsNullOrEmpty( pair[1] ) ) m_stringBag.Add( pair[0], pair[1] );
			}
			
	    }
		#region Extentions

		/// <summary>
		/// Uses the current language's culture, so month and day names in the format follow the
		/// chosen language.
		/// </summary>
		public string GetDateTimeCultureStringFormat(string format, DateTime time)
		{
			return time.ToString(format, m_cultureInfo);
		}
		#endregion
		#endregion
	}
}
