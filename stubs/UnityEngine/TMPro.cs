// Stand-in for the TextMesh Pro plug-in: texts, input fields and dropdowns as plain state; setting
// a dropdown's value raises its change event, as the plug-in does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text = "";
        public void SetText(string t) { text = t; }
    }
    public class TextMeshPro : TMP_Text { }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [SerializeField] string value = "";
        /// <summary>
        /// Setting text raises no change event here, whereas TextMesh Pro's input field calls
        /// onValueChanged when text is assigned.
        /// </summary>
        public string text { get { return value; } set { this.value = value ?? ""; } }
    }

    public class TMP_Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] int current;
        public int value
        {
            get { return current; }
            set
            {
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(current);
            }
        }
        public void ClearOptions() { options.Clear(); current = 0; }
        public void AddOptions(List<string> o) { foreach (var s in o) options.Add(new OptionData(s)); }
    }
}
