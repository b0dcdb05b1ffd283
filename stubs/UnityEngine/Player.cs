/*
 * Stand-in for the game engine's player: the running scene and its player loop. The host builds the
 * scene with new GameObject and AddComponent, then calls Tap and Frame as the engine would.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<KeyValuePair<float, GameObject>> destroys = new List<KeyValuePair<float, GameObject>>();
        static float clock;
        static Vector3? tap;

        // Starts an empty scene, as the engine does before it loads one.
        public static void Clear()
        {
            scene.Clear();
            destroys.Clear();
            tap = null;
        }

        // Takes an object and its children out of the scene: a prefab, or a destroyed object.
        public static void Remove(GameObject go)
        {
            scene.Remove(go);
            foreach (Transform child in go.transform)
            {
                Remove(child.gameObject);
            }
        }

        internal static void Destroy(GameObject go, float t)
        {
            destroys.Add(new KeyValuePair<float, GameObject>(clock + t, go));
        }

        // A tap at a screen pixel, seen by the next frame.
        public static void Tap(float x, float y)
        {
            tap = new Vector3(x, y, 0);
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Live())
            {
                if (b.awoken || !b.gameObject.activeInHierarchy) continue;
                b.awoken = true;
                b.Message("Awake");
            }
            foreach (MonoBehaviour b in Live())
            {
                if (b.started || !b.gameObject.activeInHierarchy) continue;
                b.started = true;
                b.Message("Start");
            }
            Input.pressed = tap != null;
            if (tap != null)
            {
                Input.mousePosition = tap.Value;
                tap = null;
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
                {
                    hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
                }
            }
            Run("FixedUpdate");
            Run("Update");
            Input.pressed = false;
            clock += Time.deltaTime;
            foreach (KeyValuePair<float, GameObject> due in destroys.ToArray())
            {
                if (due.Key > clock) continue;
                destroys.Remove(due);
                Remove(due.Value);
            }
        }

        static List<MonoBehaviour> Live()
        {
            return new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
        }

        static void Run(string message)
        {
            foreach (MonoBehaviour b in Live())
            {
                if (b.started && scene.Contains(b.gameObject) && b.gameObject.activeInHierarchy) b.Message(message);
            }
        }
    }
}
