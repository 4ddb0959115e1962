// Stand-in for Unity's UI package (UnityEngine.UI, Events, EventSystems) and the UI Extensions
// plug-in: buttons, toggles, texts and events are plain state; the host raises the events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 a);

    /// <summary>Persistent calls (as wired in the scene) name a target and a method; runtime listeners are delegates.</summary>
    [Serializable]
    public class UnityEventBase
    {
        public List<Object> persistentTargets = new List<Object>();
        public List<string> persistentMethods = new List<string>();
        public void AddPersistentListener(Object target, string method) { persistentTargets.Add(target); persistentMethods.Add(method); }
        protected void InvokePersistent(object arg, bool withArg)
        {
            for (int i = 0; i < persistentTargets.Count; i++)
            {
                var t = persistentTargets[i];
                if (t is Component c) Scene.Call(c, persistentMethods[i], arg, withArg);
                else if (t is GameObject g) g.SendMessage(persistentMethods[i], arg);
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction a) { listeners.Add(a); }
        public void Invoke() { InvokePersistent(null, false); foreach (var l in listeners.ToList()) l(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) { listeners.Add(a); }
        public void Invoke(T0 a) { InvokePersistent(a, true); foreach (var l in listeners.ToList()) l(a); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase { }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { }
    public interface IPointerExitHandler : IEventSystemHandler { }
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; }
    public class Selectable : UIBehaviour
    {
        /// <summary>
        /// In this stub, Select only stores the object in a static field, EventSystem.selected.
        /// Unity instead tells the current EventSystem component through SetSelectedGameObject.
        /// </summary>
        public void Select() { EventSystem.selected = gameObject; }
    }
    public static class EventSystem { public static GameObject selected; }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>What a pointer click does: the click event, if the button is active.</summary>
        public void Press() { if (isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] bool on;
        public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged.Invoke(on); } }
    }
}

namespace UnityEngine.UI.Extensions
{
    /// <summary>Vertex colours of a UI gradient effect; plain state.</summary>
    public class Gradient : MonoBehaviour
    {
        public Color Vertex1 = Color.white, Vertex2 = Color.black;
    }

    /// <summary>A paged scroll view: only the current page changes.</summary>
    public class ScrollSnap : MonoBehaviour
    {
        public int pageCount = 1;
        [SerializeField] int page;
        public int CurrentPage() { return page; }
        public int GetTotalPageCount() { return pageCount; }
        public void ChangePage(int p) { page = Mathf.Clamp(p, 0, Math.Max(0, pageCount - 1)); }
        public void NextScreen() { ChangePage(page + 1); }
    }
}
