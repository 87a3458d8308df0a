// Stand-in for the Unity engine's components and its UI, EventSystems and SceneManagement parts:
// they keep the state that the game's scripts set and read; nothing is drawn, heard or simulated.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Not part of Unity: the name of the last trigger set.</summary>
        public string trigger { get; private set; }
        public void SetTrigger(string name) { trigger = name; }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    public enum RigidbodyType2D { Dynamic, Kinematic }

    /// <summary>The body type is kept; there is no physics.</summary>
    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;

        /// <summary>Sprites have no size here, so this changes nothing.</summary>
        public void SetNativeSize() { }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData
    {
        public RaycastResult pointerCurrentRaycast;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only the namespace is used by the scripts.</summary>
    public static class SceneManager { }
}
