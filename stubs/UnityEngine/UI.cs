// Stand-in for the Unity engine (UI, event system, events): a plain imitation so the game's scripts run without Unity.
// Nothing is drawn: graphics keep their colour and fade their alpha over the frames; buttons and toggles answer submit events.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public sealed class CanvasRenderer : Component
	{
		float alpha = 1;
		public float GetAlpha() { return alpha; }
		public void SetAlpha(float alpha) { this.alpha = alpha; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public abstract class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

	public abstract class AbstractEventData { }

	public class BaseEventData : AbstractEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public abstract class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		static EventSystem system;
		public static EventSystem current { get { return system; } set { system = value; } }
		internal GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
		void Awake() { if (current == null) current = this; }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		public static EventFunction<ISubmitHandler> submitHandler { get { return (handler, data) => handler.OnSubmit(data); } }

		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			// Disabled components are called too, because GetComponents only drops destroyed ones,
			// whereas Unity's ExecuteEvents skips behaviours that are not active and enabled.
			T[] handlers = target.GetComponents<T>();
			foreach (T handler in handlers) functor(handler, eventData);
			return handlers.Length > 0;
		}
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		float from, to, duration, elapsed = -1;
		bool unscaled;
		public virtual Color color { get; set; } = Color.white;
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			from = canvasRenderer.GetAlpha();
			to = alpha;
			this.duration = duration;
			unscaled = ignoreTimeScale;
			elapsed = 0;
			if (duration <= 0) Tick();
		}

		internal override void Tick()
		{
			if (elapsed < 0) return;
			// With ignoreTimeScale each tick adds a fixed 1/60 second, where Unity uses the real
			// unscaled frame time, so a 0.5 second fade ends after about 30 ticks whatever the
			// frame rate.
			elapsed += unscaled ? 1f / 60 : Time.deltaTime;
			canvasRenderer.SetAlpha(duration <= 0 ? to : Mathf.Lerp(from, to, elapsed / duration));
			if (elapsed >= duration) elapsed = -1;
		}
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : MaskableGraphic
	{
		public virtual string text { get; set; } = "";
	}

	public class CanvasScaler : UIBehaviour
	{
		public float matchWidthOrHeight { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
		internal bool usable { get { return gameObject.activeInHierarchy && enabled && interactable; } }
	}

	public class Button : Selectable, ISubmitHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public void OnSubmit(BaseEventData eventData) { if (usable) onClick.Invoke(); }
	}

	public class Toggle : Selectable, ISubmitHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool on = true;

		public bool isOn
		{
			get { return on; }
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}

		public void OnSubmit(BaseEventData eventData) { if (usable) isOn = !isOn; }
	}

	public class Slider : Selectable
	{
		public virtual float value { get; set; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Imported by sampler.cs, which uses nothing from it; a namespace exists only with a type in it.
	interface ISocialPlatform { }
}
