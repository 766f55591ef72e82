using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A rich text whose &lt;a href=NAME&gt;...&lt;/a&gt; spans are links. Setting the text collects
/// the links by href; each link keeps its own colour.
/// </summary>
public class TextWithEvents : Text
{
    public class Link
    {
        public string text;
        public Color color = Color.white;

        /// <summary>
        /// Without useAlpha the link keeps its alpha. Nothing is drawn, so the change is instant.
        /// </summary>
        public void CrossFadeColor(Color targetColor, bool instant, bool ignoreTimeScale, bool useAlpha)
        {
            color = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a);
        }
    }

    private static readonly Regex s_linkRegex = new Regex("<a href=([^>]+)>(.*?)</a>");

    public Dictionary<string, List<Link>> linksList = new Dictionary<string, List<Link>>();

    public override string text
    {
        get { return base.text; }
        set
        {
            base.text = value;

            linksList.Clear();
            foreach (Match match in s_linkRegex.Matches(base.text))
            {
                string href = match.Groups[1].Value;
                if (!linksList.ContainsKey(href))
                {
                    linksList.Add(href, new List<Link>());
                }
                linksList[href].Add(new Link() { text = match.Groups[2].Value });
            }
        }
    }
}
