// Stand-in for Unity's UnityEngine.UI module: graphics, selectables and layout with working
// state and events; nothing is drawn, so layout sizes are the ones set.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		[SerializeField] protected Material m_Material;
		[SerializeField] bool m_RaycastTarget = true;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual Material material
		{
			get { return m_Material; }
			set { m_Material = value; }
		}

		public virtual bool raycastTarget
		{
			get { return m_RaycastTarget; }
			set { m_RaycastTarget = value; }
		}

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}

		public Canvas canvas
		{
			get { return gameObject.GetComponentInParent<Canvas>(); }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum VerticalWrapMode { Truncate, Overflow }

	public class TextGenerator
	{
		internal Text m_Text;

		public int fontSizeUsedForBestFit
		{
			// Returns the fontSize that was set, not a size chosen by best fit as in Unity.
			get { return m_Text.fontSize; }
		}
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] Font m_Font;
		[SerializeField] int m_FontSize = 14;
		[SerializeField] FontStyle m_FontStyle;
		[SerializeField] TextAnchor m_Alignment;
		[SerializeField] bool m_BestFit;
		[SerializeField] int m_MaxSize = 40;
		[SerializeField] bool m_RichText = true;
		[SerializeField] HorizontalWrapMode m_HorizontalOverflow;
		[SerializeField] VerticalWrapMode m_VerticalOverflow;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		public Font font { get { return m_Font; } set { m_Font = value; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
		public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; } }
		public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public bool supportRichText { get { return m_RichText; } set { m_RichText = value; } }
		public HorizontalWrapMode horizontalOverflow { get { return m_HorizontalOverflow; } set { m_HorizontalOverflow = value; } }
		public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; } }

		public TextGenerator cachedTextGenerator
		{
			get { return new TextGenerator { m_Text = this }; }
		}

		// Laid out as one line of half-em wide characters.
		public virtual float preferredWidth
		{
			get { return m_Text.Split('\n').Max(l => l.Length) * m_FontSize * 0.5f; }
		}
	}

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		public void SetNativeSize()
		{
			if (m_Sprite != null)
			{
				rectTransform.sizeDelta = m_Sprite.rect.size;
			}
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}

	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		public Image image
		{
			get { return m_TargetGraphic as Image; }
			set { m_TargetGraphic = value; }
		}

		public virtual bool IsInteractable()
		{
			// Checks only its own flag and whether it is active, while Unity also lets an
			// enclosing CanvasGroup block interaction.
			return m_Interactable && IsActive();
		}

		public virtual void OnSelect(BaseEventData eventData) { }
		public virtual void OnMove(AxisEventData eventData) { }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			// Any pointer button clicks here, while Unity's Button ignores all but the left one.
			if (IsInteractable())
			{
				m_OnClick.Invoke();
			}
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		[SerializeField] bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn != value)
				{
					m_IsOn = value;
					onValueChanged.Invoke(value);
				}
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsInteractable())
			{
				isOn = !isOn;
			}
		}
	}

	public class Slider : Selectable
	{
		[SerializeField] float m_MinValue;
		[SerializeField] float m_MaxValue = 1f;
		[SerializeField] protected float m_Value;

		public virtual float value
		{
			get { return m_Value; }
			// Setting only clamps, while Unity also rounds for whole numbers and raises
			// onValueChanged.
			set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
		}
	}

	public class InputField : Selectable
	{
		public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		[SerializeField] protected Text m_TextComponent;
		[SerializeField] protected string m_Text = "";
		[SerializeField] int m_CharacterLimit;
		[SerializeField] ContentType m_ContentType;
		[SerializeField] TouchScreenKeyboardType m_KeyboardType;
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();

		public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = value; } }
		public TouchScreenKeyboardType keyboardType { get { return m_KeyboardType; } set { m_KeyboardType = value; } }
		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

		// The text shows through the text component, masked for a password.
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				m_Text = m_CharacterLimit > 0 && v.Length > m_CharacterLimit ? v.Substring(0, m_CharacterLimit) : v;
				if (m_TextComponent != null)
				{
					m_TextComponent.text = m_ContentType == ContentType.Password ? new string('*', m_Text.Length) : m_Text;
				}
			}
		}

		/// <summary>
		/// Does nothing here, while Unity starts editing and may open the touch keyboard.
		/// </summary>
		public void ActivateInputField()
		{
		}
	}

	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}

		[SerializeField] RectTransform m_Content;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public float horizontalNormalizedPosition
		{
			get { return m_NormalizedPosition.x; }
			set { Move(new Vector2(value, m_NormalizedPosition.y)); }
		}

		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { Move(new Vector2(m_NormalizedPosition.x, value)); }
		}

		/// <summary>
		/// Stores the clamped position and raises onValueChanged on every set, even with an
		/// unchanged value, without moving content, while Unity moves the content and reports only
		/// real changes.
		/// </summary>
		void Move(Vector2 position)
		{
			m_NormalizedPosition = new Vector2(Mathf.Clamp01(position.x), Mathf.Clamp01(position.y));
			m_OnValueChanged.Invoke(m_NormalizedPosition);
		}

		public void StopMovement()
		{
		}
	}

	public class Mask : UIBehaviour
	{
	}

	public interface ILayoutElement
	{
		float preferredHeight { get; }
	}

	public class LayoutElement : UIBehaviour, ILayoutElement
	{
		[SerializeField] float m_MinHeight = -1f, m_PreferredWidth = -1f, m_PreferredHeight = -1f;

		public float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
		public float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
		public float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
	}

	public abstract class LayoutGroup : UIBehaviour
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();

		public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float m_Spacing;

		public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

		[SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField] Vector2 m_Spacing;
		[SerializeField] Constraint m_Constraint = Constraint.FixedColumnCount;
		[SerializeField] int m_ConstraintCount = 1;

		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
		public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Math.Max(1, value); } }
	}

	public class ContentSizeFitter : UIBehaviour
	{
	}

	public class GraphicRaycaster : BaseRaycaster
	{
	}

	public static class LayoutUtility
	{
		public static float GetPreferredHeight(RectTransform rect)
		{
			// Takes the largest preferredHeight of the rect's ILayoutElement components, where -1
			// means unset, and otherwise falls back to sizeDelta.y: a lone LayoutElement at -1
			// with sizeDelta.y 50 gives 50, where Unity would also weigh min height and default to
			// 0.
			return Preferred(rect, e => e.preferredHeight, rect.sizeDelta.y);
		}

		static float Preferred(RectTransform rect, Func<ILayoutElement, float> get, float size)
		{
			float best = rect.GetComponents<ILayoutElement>().Select(get).DefaultIfEmpty(-1f).Max();
			return best >= 0f ? best : size;
		}
	}

	[Serializable]
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class VertexHelper : IDisposable
	{
		internal readonly List<UIVertex> m_Verts = new List<UIVertex>();
		internal readonly List<int> m_Indices = new List<int>();

		public VertexHelper()
		{
		}

		/// <summary>
		/// Ignores the mesh and starts empty, while Unity copies the mesh's vertices in.
		/// </summary>
		public VertexHelper(Mesh m)
		{
		}

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(m_Indices.Select(i => m_Verts[i]));
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			foreach (UIVertex v in verts)
			{
				m_Indices.Add(m_Verts.Count);
				m_Verts.Add(v);
			}
		}

		public void FillMesh(Mesh mesh)
		{
		}

		public void Dispose()
		{
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		/// <summary>
		/// Does nothing here, while Unity builds a VertexHelper from the mesh, calls ModifyMesh
		/// with it and fills the mesh back.
		/// </summary>
		public virtual void ModifyMesh(Mesh mesh)
		{
		}

		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		[SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);
		[SerializeField] bool m_UseGraphicAlpha = true;

		protected Shadow()
		{
		}

		public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
		public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; } }

		protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex v = verts[i];
				verts.Add(v);
				v.position = v.position + new Vector3(x, y, 0f);
				Color32 c = color;
				if (m_UseGraphicAlpha)
				{
					c.a = (byte)(c.a * verts[i].color.a / 255);
				}
				v.color = c;
				verts[i] = v;
			}
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive())
			{
				return;
			}
			var verts = new List<UIVertex>();
			vh.GetUIVertexStream(verts);
			ApplyShadowZeroAlloc(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
			vh.m_Verts.Clear();
			vh.m_Indices.Clear();
			vh.AddUIVertexTriangleStream(verts);
		}
	}

	/// <summary>
	/// Adds no behaviour of its own, so it draws a single offset copy like Shadow, while Unity's
	/// Outline draws four, one in each diagonal direction.
	/// </summary>
	public class Outline : Shadow
	{
		protected Outline()
		{
		}
	}
}
