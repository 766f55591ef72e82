// Stand-in for TextMesh Pro's UI text (TMPro.TextMeshProUGUI): a text component like
// UnityEngine.UI.Text, holding its text and outline colour; there is no rendering.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public class TextMeshProUGUI : MaskableGraphic
	{
		[SerializeField] protected string m_text = "";

		public virtual string text
		{
			get { return m_text; }
			set { m_text = value ?? ""; }
		}

		public Color32 outlineColor { get; set; }
	}
}
