// Stand-in for Unity's UI components (UnityEngine.UI): what each shows is kept for the example's
// screen; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
    }
}
