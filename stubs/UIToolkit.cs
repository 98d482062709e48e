// Stand-in for the 2D UI toolkit the game was built on (Screen2D, Screen2DManager, Screen2DTransition, Element2D,
// Quad2D, Sprite2D, Button2D, Toggle2D, QuadUI and its event type Event2D), written from the game's calls: listeners per
// event name, "press" and "release" dispatched on an enabled, visible, on-screen button of a shown screen while
// QuadUI lets input through, a toggle's value flipped before "release", screens opening and closing with their state
// and telling their manager. Nothing is drawn: visibility is a renderer's enabled flag.
using System.Collections.Generic;
using UnityEngine;

public class Event2D
{
	public delegate void EventHandler(Event2D e);
}

public class QuadUI
{
	static bool s_Interactive = true;
	public static bool Interactive { get { return s_Interactive; } set { s_Interactive = value; } }
}

[RequireComponent(typeof(Renderer))]
public class Element2D : MonoBehaviour
{
	public bool Visible
	{
		get { return renderer.enabled; }
		set { renderer.enabled = value; }
	}

	// The game hides an element by moving it two UI screens' widths (2048 pixels) or more away, where no finger reaches.
	public static float s_OFFSCREEN = 2048f;

	// Shown: visible, on the screen, and no screen above it that its manager has closed.
	public static bool IsShown(GameObject go)
	{
		Renderer r = go.GetComponent<Renderer>();
		if (r != null && !r.enabled) return false;
		Vector3 p = go.transform.position;
		if (System.Math.Abs(p.x) >= s_OFFSCREEN || System.Math.Abs(p.y) >= s_OFFSCREEN) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			Screen2D scr = t.GetComponent<Screen2D>();
			if (scr != null && !scr.IsShown) return false;
		}
		return true;
	}
}

public class Quad2D : Element2D
{
	public Vector3 GetScale() { return transform.localScale; }
}

public class Sprite2D : Element2D
{
	bool m_Animating;
	public bool animating { get { return m_Animating; } }
	public void PlayAnimation() { m_Animating = true; }
	public void StopAnimation() { m_Animating = false; }
}

// The listeners of one control, by event name.
public class EventDispatcher2D
{
	readonly Dictionary<string, List<Event2D.EventHandler>> m_Listeners = new Dictionary<string, List<Event2D.EventHandler>>();

	public void Add(string type, Event2D.EventHandler handler)
	{
		List<Event2D.EventHandler> list;
		if (!m_Listeners.TryGetValue(type, out list)) m_Listeners[type] = list = new List<Event2D.EventHandler>();
		list.Add(handler);
	}

	public void Dispatch(string type)
	{
		List<Event2D.EventHandler> list;
		if (!m_Listeners.TryGetValue(type, out list)) return;
		Event2D e = new Event2D();
		foreach (Event2D.EventHandler h in list.ToArray()) h(e);
	}
}

public class Button2D : Element2D
{
	public AudioClip _ClickSound;
	public string _ClickSoundStr;
	bool m_Enabled = true;
	bool m_Pressed;
	readonly EventDispatcher2D m_Events = new EventDispatcher2D();

	public bool isEnabled { get { return m_Enabled; } }
	public void Enable() { m_Enabled = true; }
	public void Disable() { m_Enabled = false; m_Pressed = false; }
	public void AddEventListener(string type, Event2D.EventHandler handler) { m_Events.Add(type, handler); }
	public void UserRelease() { m_Pressed = false; }

	public bool CanTouch { get { return m_Enabled && QuadUI.Interactive && IsShown(gameObject); } }

	// A touch going down on the control, then lifted.
	public bool Press()
	{
		if (!CanTouch) return false;
		m_Pressed = true;
		m_Events.Dispatch("press");
		return true;
	}
	public void Release()
	{
		if (!m_Pressed) return;
		m_Pressed = false;
		if (!CanTouch) return;
		Released();
		m_Events.Dispatch("release");
	}
	protected virtual void Released() { }
}

// A button that holds an on/off value, flipped when it is released.
public class Toggle2D : Button2D
{
	public AudioClip _OnSound;
	public AudioClip _OffSound;
	public string _OnSoundStr;
	public string _OffSoundStr;
	bool m_Val;

	public bool val { get { return m_Val; } }
	public void SetVal(bool v) { m_Val = v; }
	protected override void Released() { m_Val = !m_Val; }
}

// Runs a screen's transition: it takes s_DURATION seconds of real time, so it also ends while the game is paused.
public class Screen2DTransition : MonoBehaviour
{
	public static float s_DURATION = 0.3f;
	Screen2D m_Screen;
	ScreenState m_Target;
	float m_EndTime = -1f;

	public void Initialize() { m_EndTime = -1f; }

	public void Begin(Screen2D scr, ScreenState target)
	{
		m_Screen = scr;
		m_Target = target;
		m_EndTime = Time.realtimeSinceStartup + s_DURATION;
	}

	void Update()
	{
		if (m_EndTime < 0 || Time.realtimeSinceStartup < m_EndTime) return;
		m_EndTime = -1f;
		m_Screen.EndTransition(m_Target);
	}
}

public class Screen2D : MonoBehaviour
{
	public int id;
	Screen2DManager m_Manager;
	ScreenState m_State = ScreenState.Closed;
	bool m_IsOpen;

	public Screen2DManager manager { get { return m_Manager; } set { m_Manager = value; } }
	public ScreenState state { get { return m_State; } }
	public bool IsOpen { get { return m_IsOpen; } }
	public Screen2DTransition transition
	{
		get { return GetComponent<Screen2DTransition>() ?? gameObject.AddComponent<Screen2DTransition>(); }
	}

	// A screen without a manager is shown as it lies; a managed one only while open or opening.
	public bool IsShown { get { return m_Manager == null || m_IsOpen; } }

	void Awake()
	{
		Init();
	}

	protected virtual void Init() { }

	public void Open() { Begin(ScreenState.Open, true); }
	public void Close() { Begin(ScreenState.Closed, false); }
	public void Expand() { Begin(ScreenState.Expanded, true); }
	public void Collapse() { Begin(ScreenState.Collapsed, false); }

	void Begin(ScreenState target, bool open)
	{
		m_IsOpen = open;
		m_State = ScreenState.InTransition;
		if (m_Manager != null) m_Manager.TransitionDidBegin();
		transition.Begin(this, target);
	}

	public void EndTransition(ScreenState target)
	{
		m_State = target;
		if (m_Manager == null) return;
		if (m_IsOpen) m_Manager.ScreenDidOpen(this);
		else m_Manager.ScreenDidClose(this);
		m_Manager.TransitionDidEnd();
	}
}

public class Screen2DManager : MonoBehaviour
{
	public Screen2D[] screens;
	Screen2D m_Default;

	public Screen2D _default { get { return m_Default; } set { m_Default = value; } }

	void Awake()
	{
		LinkScreens();
	}

	// Each screen of the list belongs to this manager, its id its place in the list.
	public void LinkScreens()
	{
		if (screens == null) return;
		for (int i = 0; i < screens.Length; i++)
		{
			screens[i].manager = this;
			screens[i].id = i;
		}
	}

	public void Launch()
	{
		if (m_Default != null) m_Default.Open();
	}

	public virtual void TransitionDidBegin() { }
	public virtual void TransitionDidEnd() { }
	public virtual void ScreenDidOpen(Screen2D scr) { }
	public virtual void ScreenDidClose(Screen2D scr) { }
}
