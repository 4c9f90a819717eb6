// Stand-in of the host, Unity (not the real engine): the UI components the scripts set. Nothing is
// drawn; the start prints the texts that are shown.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class InputField : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
