// Stand-in for Unity's UI components (Graphic, Text, Image, Scrollbar); not the real engine. Nothing is drawn.

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Scrollbar : Behaviour
    {
        float _size;

        /// <summary>Kept between 0 and 1, as Unity does.</summary>
        public float size
        {
            get { return _size; }
            set { _size = Mathf.Clamp(value, 0f, 1f); }
        }
    }
}
