// Stand-in for Unity's UnityEngine.EventSystems module: the handler interfaces, event data,
// EventSystem and EventTrigger. Pointer events come from EnginePlayer's typed taps.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void OnDestroy() { }

		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}

	public class BaseEventData
	{
		/// <summary>
		/// The event system passed in is dropped here, while Unity's BaseEventData keeps it for the
		/// event's later use.
		/// </summary>
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class AxisEventData : BaseEventData
	{
		public AxisEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public Vector2 delta { get; set; }
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem s_current;

		public static EventSystem current
		{
			get { return s_current; }
			set { s_current = value; }
		}

		public int pixelDragThreshold { get; set; } = 10;

		/// <summary>
		/// Enabling makes this the current system, and nothing clears it on disable or destroy,
		/// whereas Unity's EventSystem stops being current once it is disabled.
		/// </summary>
		protected override void OnEnable()
		{
			s_current = this;
		}
	}

	// Its entries are wired in the editor, so a placeholder's trigger has none.
	public class EventTrigger : MonoBehaviour
	{
	}

	public abstract class BaseRaycaster : UIBehaviour
	{
	}
}
