// Stand-in for Unity's UI package (UnityEngine.UI): the Text, Image and RawImage graphics that the
// game's scripts fill in. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Transform rectTransform => transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        float amount = 1;
        public Type type;
        public FillMethod fillMethod;
        public float fillAmount { get => amount; set => amount = Mathf.Clamp(value, 0, 1); }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
