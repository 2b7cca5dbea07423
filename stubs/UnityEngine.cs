// A plain stand-in for the Unity engine, which these machines lack and which is not rebuilt: only the members
// that src/ calls, plus Engine, the frame loop through which a host (example/, tests/) plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        internal static AsyncOperation loading;
        internal static string scene;
        /// <summary>Tell the host that a scene became active (it builds the objects) or that the player quits.</summary>
        public static Action<string> SceneLoaded;
        public static Action Quit;

        /// <summary>Makes the scene active; the old scene's objects and their coroutines are gone.</summary>
        public static void Load(string sceneName) {
            scene = sceneName;
            coroutines.Clear();
            unstarted.Clear();
            loading = null;
            SceneLoaded?.Invoke(sceneName);
        }

        /// <summary>Start for new components, a step of each coroutine, and the scene load: 0.9, then 1 once allowed.</summary>
        public static void Frame(float step) {
            Time.time += step;
            MonoBehaviour[] fresh = unstarted.ToArray();
            unstarted.Clear();
            foreach (MonoBehaviour behaviour in fresh) {
                behaviour.Call("Start");
            }
            foreach (IEnumerator routine in coroutines.ToArray()) {
                if (!routine.MoveNext()) {
                    coroutines.Remove(routine);
                }
            }
            AsyncOperation op = loading;
            if (op != null && (op.progress = Math.Min(op.progress + 0.3f, op.allowSceneActivation ? 1f : 0.9f)) == 1f) {
                Load(op.sceneName);
            }
        }
    }

    public class GameObject {
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();
        private List<GameObject> _children = new List<GameObject>();

        public GameObject(GameObject parent = null) {
            parent?._children.Add(this);
        }

        /// <summary>Awake runs at once, as in the engine; Start before the next frame.</summary>
        public T AddComponent<T>() where T : MonoBehaviour, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.unstarted.Add(component);
            component.Call("Awake");
            return component;
        }

        internal T Find<T>() {
            return components.OfType<T>().Concat(_children.Select(child => child.Find<T>())).FirstOrDefault(found => found != null);
        }
    }

    public class MonoBehaviour {
        internal GameObject gameObject;

        public T GetComponent<T>() {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() {
            return gameObject.Find<T>();
        }

        /// <summary>Runs the routine up to its first yield now, then one step each frame.</summary>
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) {
                Engine.coroutines.Add(routine);
            }
        }

        internal void Call(string method) {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) { }
    }

    public static class Time {
        public static float time { get; internal set; }
    }

    public struct Color {
        public float a;

        public Color(float r, float g, float b, float a) {
            this.a = a;
        }
    }

    public static class Application {
        public static void Quit() => Engine.Quit?.Invoke();
    }

    public class AsyncOperation {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool allowSceneActivation;
    }
}

namespace UnityEngine.UI {
    using UnityEngine.EventSystems;

    public class Image : MonoBehaviour {
        public bool enabled;
        public Color color;
    }

    public class Selectable : MonoBehaviour {
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
}

namespace UnityEngine.EventSystems {
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }

    public interface IPointerClickHandler {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface ISubmitHandler {
        void OnSubmit(BaseEventData eventData);
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    public static class SceneManager {
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };

        public static AsyncOperation LoadSceneAsync(string sceneName) {
            return Engine.loading = new AsyncOperation { sceneName = sceneName };
        }
    }
}
