/*
 * Masks or detects listed words in text using one case-insensitive regex built by joining the
 * words with alternation; each match is replaced by the mask string repeated once per matched
 * character.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class BadWordFilter
{
	private Regex m_regex;
	private MatchEvaluator m_matchEvalueator;
	private string m_replaceString;
	private StringBuilder m_stringBuilder;

	public BadWordFilter(string[] prohibitableWords, string replaceString = "*")
	{
		m_stringBuilder = new StringBuilder();
		m_replaceString = replaceString;
		// Words are used as regex patterns without escaping, and IgnorePatternWhitespace drops
		// unescaped spaces inside them.
		m_regex = new Regex(string.Join("|", prohibitableWords), RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
		m_matchEvalueator = new MatchEvaluator(replaceProhibitableWordString);
	}

	public string FilterProhibitableWords(string text)
	{
		return m_regex.Replace(text, m_matchEvalueator);
	}

	private string replaceProhibitableWordString(Match m)
	{
		// The builder is cleared and reused for every match, so "bad" masked with "*" becomes
		// "***".
		m_stringBuilder.Remove(0, m_stringBuilder.Length);
		for (var i = 0; i < m.Length; i++)
		{
			m_stringBuilder.Append(m_replaceString);
		}
		return m_stringBuilder.ToString();
	}

	public bool CheckUsingProhibitableWord(string text)
	{
		return m_regex.IsMatch(text);
	}

	public bool CheckUsingProhibitableWord(string text, out List<string> usingProhibitableWords)
	{
		MatchCollection matchResults = m_regex.Matches(text);
		usingProhibitableWords = new List<string>();
		for (var i = 0; i < matchResults.Count; ++i)
		{
			// Group 0 is the whole match, so the list keeps the casing found in the text.
			usingProhibitableWords.Add(matchResults[i].Groups[0].Value);
		}
		return matchResults.Count > 0;
	}
}
