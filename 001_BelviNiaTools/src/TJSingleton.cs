/*
 * Keeps one static instance of T for each closed generic type. The instance is set in Awake, found
 * in the scene, or created on a new persistent GameObject on first access. A later Awake on
 * another object destroys the earlier instance's GameObject and takes over. OnDestroy clears the
 * reference only for the object that owns it.
 */
using UnityEngine;

namespace BelviNia.Tools
{
    public class TJSingleton<T>: TJMonoLogger where T : Component
    {
        protected void Awake()
        {
            if (instance != null && instance.gameObject != gameObject)
            {
                Destroy(instance.gameObject);
                instance = GetComponent<T>();
            }
            else
            {
                if (instance == null)
                {
                    instance = GetComponent<T>();
                }
            }
        }

        public static void DestroyInstance()
        {
            if (instance != null)
            {
                Destroy(instance.gameObject);
            }

            instance = null;
        }

        private static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)FindObjectOfType(typeof(T));
                    if (instance == null)
                    {
                        var mgr = new GameObject(typeof(T).Name);
                        // AddComponent runs Awake immediately, and Awake assigns instance, so the
                        // getter returns the new component rather than null.
                        mgr.AddComponent<T>();
                        DontDestroyOnLoad(mgr);
                    }
                }

                return instance;
            }
        }

        public void Setup()
        {
        }

        public static bool IsValidate
        {
            get { return instance != null; }
        }

        public void OnDestroy()
        {
            // A destroyed duplicate must not clear the reference held by the surviving object.
            if (instance != null && instance.gameObject == gameObject)
            {
                instance = null;
            }
        }
    }
}
