// A stand-in for Unity's UI, event system and scene manager, and for TextMeshPro, not Unity: only what the game's scripts name.
namespace UnityEngine.UI {
    public class Image : Component {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems {
    /// <summary>
    /// Unity's takes an EventSystem; this one needs none.
    /// </summary>
    public class PointerEventData { }

    public interface IPointerEnterHandler {
        void OnPointerEnter (PointerEventData eventData);
    }

    public interface IPointerExitHandler {
        void OnPointerExit (PointerEventData eventData);
    }

    public interface IPointerDownHandler {
        void OnPointerDown (PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement {
    // Only named by a using; no scenes here.
    public static class SceneManager { }
}

namespace TMPro {
    public class TMP_Text : UnityEngine.Component {
        public string text;
    }
}
