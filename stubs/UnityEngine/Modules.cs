// Stand-in for the Unity engine: UI image, navmesh agent, events, pointer clicks and scene loading,
// written from what src/ calls. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Type type;
        public FillMethod fillMethod;
        public int fillOrigin;
        public float fillAmount = 1f;
        public float alphaHitTestMinimumThreshold;

        public enum Type
        {
            Simple,
            Filled
        }

        public enum FillMethod
        {
            Horizontal,
            Vertical
        }

        public enum OriginVertical
        {
            Bottom,
            Top
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks its object in a straight line toward the destination; there is no navmesh.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        private Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal override void Tick()
        {
            if (destination == null)
                return;
            Vector3 gap = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = gap.magnitude <= step ? destination.Value : transform.position + gap.normalized * step;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Asks the host to load the scene after this frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
