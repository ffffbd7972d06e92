// Stand-in for Unity's UI, event system and video namespaces (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Video): the members the scripts use, as plain data; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button;
        public Vector2 delta;
    }
}

namespace UnityEngine.Video
{
    /// <summary>Only so that a script's using of this namespace compiles.</summary>
    public class VideoPlayer : Behaviour { }
}
