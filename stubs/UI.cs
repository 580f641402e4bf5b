// A stand-in for the Unity engine, not Unity itself: the UI components that the scripts call.
namespace UnityEngine.UI {
    public class Text : Component {
        public string text = "";
    }

    public class Image : Component {
        public Sprite sprite;
    }
}
