// Stand-in for Unity's UI module (UnityEngine.UI): plain components holding their values, no rendering. Not the project's code.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color m_color = Color.white;
        public virtual Color color { get => m_color; set => m_color = value; }
    }

    public class Text : Graphic
    {
        string m_text = "";
        int m_fontSize = 14;
        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public int fontSize { get => m_fontSize; set => m_fontSize = value; }
    }

    public class Image : Graphic
    {
        Sprite m_sprite;
        public Sprite sprite { get => m_sprite; set => m_sprite = value; }
        /// <summary>
        /// Does nothing in this stub; Unity's Image resizes its RectTransform to the sprite's pixel
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class RawImage : Graphic
    {
        Texture m_texture;
        public Texture texture { get => m_texture; set => m_texture = value; }
        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour
    {
        bool m_interactable = true;
        public bool interactable { get => m_interactable; set => m_interactable = value; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_onClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_onClick; set => m_onClick = value; }
    }
}
