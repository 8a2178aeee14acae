// Plain stand-in for the Unity engine's event system, scene manager and UI, and for TextMeshPro,
// written for this project; not the engine.
using System;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag;
        public Vector2 position;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    /// <summary>Calls what a scene wires to the pointer entering and leaving its object.</summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public Action pointerEnter;
        public Action pointerExit;

        public void OnPointerEnter(PointerEventData eventData) => pointerEnter?.Invoke();

        public void OnPointerExit(PointerEventData eventData) => pointerExit?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the current scene is destroyed and the one built under that index replaces it.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    /// <summary>Calls what a scene wires to its click.</summary>
    public class Button : MonoBehaviour
    {
        public Action onClick;
    }

    /// <summary>Calls what a scene wires to its value change.</summary>
    public class Slider : MonoBehaviour
    {
        public float value;
        public Action<float> onValueChanged;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : MonoBehaviour
    {
        public string text;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
