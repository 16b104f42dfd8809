// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems),
// not the engine itself: they hold what the scripts set, and draw nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth = -1;
        public float preferredHeight = -1;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem stored;

        /// <summary>As in the engine, a disabled EventSystem stops being current.</summary>
        public static EventSystem current { get => stored && stored.enabled ? stored : null; set => stored = value; }

        /// <summary>As in the engine, the scene's first EventSystem becomes current.</summary>
        private void Awake()
        {
            if (!current)
                current = this;
        }
    }
}
