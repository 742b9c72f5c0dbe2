// Stand-in for Unity's UI (UnityEngine.UI): the components hold their values and nothing is drawn.
// Graphic.SetAllDirty runs OnPopulateMesh on a VertexHelper that keeps what it is given.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [NonSerialized] public readonly VertexHelper mesh = new VertexHelper();
        private Color m_Color = Color.white;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual void SetAllDirty()
        {
            mesh.Clear();
            OnPopulateMesh(mesh);
        }
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
    }

    public class Text : Graphic
    {
        private string m_Text = "";
        private int m_FontSize = 14;
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
    }

    public class Image : Graphic
    {
        private Sprite m_Sprite;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color selectedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        private ColorBlock m_Colors;
        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
    }

    /// <summary>A click turns the toggle on and the others of its group off, or flips it when it
    /// has no group; each change calls onValueChanged, as in Unity.</summary>
    public class Toggle : Selectable, IPointerClickHandler
    {
        private bool m_IsOn;
        public ToggleGroup group;
        public UnityEvent onValueChanged = new UnityEvent();
        /// <summary>
        /// Setting isOn here only stores the value, unlike Unity, whose setter also calls
        /// onValueChanged; only a click fires the event in this stub.
        /// </summary>
        public bool isOn { get { return m_IsOn; } set { m_IsOn = value; } }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (group == null) { Change(!m_IsOn); return; }
            if (m_IsOn) return;
            foreach (var other in Engine.TogglesInGroup(group))
                if (other != this && other.m_IsOn) other.Change(false);
            Change(true);
        }

        void Change(bool value)
        {
            m_IsOn = value;
            onValueChanged.Invoke();
        }
    }

    public class ToggleGroup : UIBehaviour { }

    /// <summary>A click calls onClick, as in Unity.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        /// <summary>
        /// A click fires onClick here even when the button is inactive or not interactable, unlike
        /// Unity, which ignores such clicks.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { m_OnClick.Invoke(); }

        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } }
    }

    public class Dropdown : Selectable
    {
        private int m_Value;
        public int value { get { return m_Value; } set { m_Value = value; } }
    }

    public class InputField : Selectable
    {
        private string m_Text = "";
        /// <summary>The Text that shows what is typed.</summary>
        public Text textComponent;
        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? "";
                if (textComponent != null) textComponent.text = m_Text;
            }
        }
    }

    public class Scrollbar : Selectable
    {
        private float m_Value;
        public UnityEvent onValueChanged = new UnityEvent();
        public float value
        {
            get { return m_Value; }
            set
            {
                // Unlike Unity, which clamps a Scrollbar's value to 0..1, this stub stores any
                // float; it does call onValueChanged only when the value changes.
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke();
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour { }

    public class VertexHelper
    {
        public readonly List<Vector3> vertices = new List<Vector3>();
        public readonly List<int> triangles = new List<int>();
        public void Clear() { vertices.Clear(); triangles.Clear(); }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { vertices.Add(position); }
        public void AddTriangle(int idx0, int idx1, int idx2) { triangles.AddRange(new[] { idx0, idx1, idx2 }); }
    }

    public static class LayoutRebuilder
    {
        /// <summary>Nothing is laid out; the calls are only counted.</summary>
        public static int rebuilds;
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { rebuilds++; }
    }
}
