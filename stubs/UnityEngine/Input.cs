// Stand-in for Unity's mouse input, camera and screen. The host presses, moves and releases the pointer at a
// screen point (StandIn.Host); each frame the press reaches the objects under it as Unity delivers it:
// OnMouseDown / OnMouseUpAsButton to the collider's behaviours, and the EventSystem's pointer and drag handlers
// (a UI image under the point first, then the colliders).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Input
    {
        static Vector3 _position, _pendingPosition, _lastPosition;
        static bool _held, _pendingHeld, _down, _up;

        // pointer state of the press being dispatched
        static GameObject _mouseTarget, _pressTarget, _dragTarget;
        static bool _dragging;
        static Vector3 _pressPosition;
        const float DRAG_THRESHOLD = 10f;

        public static Vector3 mousePosition => _position;
        /// <summary>
        /// Only button 0 is ever pressed here, so buttons 1 and 2 always report false; Unity
        /// reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && _down;
        public static bool GetMouseButtonUp(int button) => button == 0 && _up;
        public static bool GetMouseButton(int button) => button == 0 && _held;

        internal static void Set(Vector3 position, bool held)
        {
            _pendingPosition = position;
            _pendingHeld = held;
        }

        internal static void Reset()
        {
            _position = _pendingPosition = Vector3.zero;
            _held = _pendingHeld = _down = _up = _dragging = false;
            _mouseTarget = _pressTarget = _dragTarget = null;
        }

        internal static void BeginFrame()
        {
            _lastPosition = _position;
            _down = _pendingHeld && !_held;
            _up = !_pendingHeld && _held;
            _held = _pendingHeld;
            _position = _pendingPosition;
        }

        // the nearest object under the screen point: 2D colliders and 3D boxes, nearest to the camera first
        static GameObject HitAt(Vector3 screen)
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            Vector3 world = cam.ScreenToWorldPoint(screen);
            var hits = new List<GameObject>();
            hits.AddRange(Physics2D.Colliders().Where(c => c.Contains(world)).Select(c => c.gameObject));
            if (Physics.Raycast(cam.ScreenPointToRay(screen), out RaycastHit hit, float.MaxValue)) hits.Add(hit.collider.gameObject);
            return hits.OrderBy(go => go.transform.position.z).ThenByDescending(go => World._objects.IndexOf(go)).FirstOrDefault();
        }

        // the latest UI image under the screen point, in the space of its canvas (the graphic raycaster's hit)
        static GameObject UiAt(Vector3 screen) => World._objects.LastOrDefault(go =>
            go.transform is RectTransform rect && go.GetComponent<UI.Image>() is UI.Image image && image.isActiveAndEnabled && rect.Contains(screen));

        static GameObject HandlerOf<T>(GameObject go) where T : class
        {
            for (Transform t = go?.transform; t != null; t = t.parent)
                if (t.gameObject._components.Any(c => c is T && !(c is Behaviour b && !b.isActiveAndEnabled))) return t.gameObject;
            return null;
        }

        static void Execute<T>(GameObject go, System.Action<T> action) where T : class
        {
            if (go == null) return;
            foreach (Component c in go._components.ToArray())
                if (c is T handler && !(c is Behaviour b && !b.isActiveAndEnabled))
                {
                    try { action(handler); }
                    catch (System.Exception e) { World.Report(e); }
                }
        }

        static void Mouse(GameObject go, string message)
        {
            if (go == null) return;
            foreach (Component c in go._components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) World.Invoke(mb, message);
        }

        internal static void Dispatch()
        {
            var data = new PointerEventData { position = _position };
            if (_down)
            {
                GameObject hit = HitAt(_position);
                _mouseTarget = hit;
                _pressPosition = _position;
                _dragging = false;
                Mouse(hit, "OnMouseDown");
                GameObject pointed = UiAt(_position) ?? hit;
                _pressTarget = HandlerOf<IPointerDownHandler>(pointed) ?? HandlerOf<IPointerUpHandler>(pointed);
                Execute<IPointerDownHandler>(_pressTarget, h => h.OnPointerDown(data));
                _dragTarget = HandlerOf<IDragHandler>(pointed);
            }
            // drag events come only while the pointer moves, as the EventSystem sends them
            if (_held && !_down && _dragTarget != null && _position != _lastPosition)
            {
                if (!_dragging && (_position - _pressPosition).magnitude >= DRAG_THRESHOLD)
                {
                    _dragging = true;
                    Execute<IBeginDragHandler>(_dragTarget, h => h.OnBeginDrag(data));
                }
                if (_dragging) Execute<IDragHandler>(_dragTarget, h => h.OnDrag(data));
            }
            if (_up)
            {
                Execute<IPointerUpHandler>(_pressTarget, h => h.OnPointerUp(data));
                if (_dragging) Execute<IEndDragHandler>(_dragTarget, h => h.OnEndDrag(data));
                if (_mouseTarget != null && HitAt(_position) == _mouseTarget) Mouse(_mouseTarget, "OnMouseUpAsButton");
                _mouseTarget = _pressTarget = _dragTarget = null;
                _dragging = false;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless the host sets them; Unity reports the size of the actual
        /// game window.
        /// </summary>
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        /// <summary>
        /// Only stored here; in Unity, setting it changes whether the device screen dims.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // the enabled camera tagged MainCamera
        public static Camera main =>
            World._objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
                .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// Always maps as if the camera were orthographic and unrotated, adding screen.z to the
        /// camera's z; Unity also handles perspective and rotated cameras.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 p = transform.position;
            return new Vector3(
                p.x + (screen.x / Screen.width - 0.5f) * 2f * HalfWidth,
                p.y + (screen.y / Screen.height - 0.5f) * 2f * orthographicSize,
                p.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 p = transform.position;
            return new Vector3(
                ((world.x - p.x) / (2f * HalfWidth) + 0.5f) * Screen.width,
                ((world.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height,
                world.z - p.z);
        }

        /// <summary>
        /// The ray always points along +z from the mapped point, whatever the camera's rotation or
        /// projection, unlike Unity.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 screen) => new Ray(ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0f)), new Vector3(0, 0, 1));
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Carries only position; Unity's PointerEventData also holds the button, press position, delta
    /// and raycast results.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
