// Stand-in for the Unity engine: the host that runs the components frame by frame (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    /// <summary>The host's part: runs frames, resets the scene and keeps prefabs out of it.</summary>
    public static class Engine
    {
        internal sealed class Invocacion
        {
            internal readonly MonoBehaviour owner;
            internal readonly string metodo;
            internal readonly float intervalo;
            internal double vence;

            internal Invocacion(MonoBehaviour owner, string metodo, float espera, float intervalo)
            {
                this.owner = owner;
                this.metodo = metodo;
                this.intervalo = intervalo;
                vence = tiempo + Segundos(espera);
            }
        }

        const double Margen = 1e-6;
        internal static readonly List<GameObject> escena = new List<GameObject>();
        internal static readonly List<Object> porDestruir = new List<Object>();
        internal static readonly List<Invocacion> invocaciones = new List<Invocacion>();
        internal static readonly List<Coroutine> rutinas = new List<Coroutine>();
        internal static string nombreEscena = "", escenaPedida;
        internal static double tiempo;
        static double acumulado;
        static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        public static void Reset()
        {
            escena.Clear();
            porDestruir.Clear();
            invocaciones.Clear();
            rutinas.Clear();
            nombreEscena = "";
            escenaPedida = null;
            tiempo = acumulado = 0;
            frame = 0;
            Input.Reset();
            Physics.contactos.Clear();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Arbol(go)) escena.Remove(g);
            return go;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(Segundos(seconds) / 0.02 - Margen); i > 0; i--) Frame();
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            frame++;
            tiempo += Segundos(deltaTime);
            Time.deltaTime = deltaTime;
            Input.NuevoFrame();

            // Start is the only startup message sent here. Awake and OnEnable are never called by
            // this stub, while Unity calls both before a script's first Start.
            foreach (MonoBehaviour c in Scripts().Where(c => !c.started))
            {
                c.started = true;
                if (Llamar(c, "Start") is IEnumerator rutina) c.StartCoroutine(rutina);
            }

            for (acumulado += deltaTime; acumulado >= Time.fixedDeltaTime - Margen; acumulado -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour c in Scripts().Where(c => c.started)) Llamar(c, "FixedUpdate");
                Physics.Triggers();
            }
            Time.deltaTime = deltaTime;

            foreach (MonoBehaviour c in Scripts().Where(c => c.started)) Llamar(c, "Update");

            foreach (Invocacion i in invocaciones.Where(i => i.vence <= tiempo + Margen).ToList())
            {
                if (i.owner.destroyed) continue;
                if (i.intervalo < 0) invocaciones.Remove(i);
                else i.vence += Segundos(i.intervalo);
                Llamar(i.owner, i.metodo);
            }
            invocaciones.RemoveAll(i => i.owner.destroyed);

            foreach (Coroutine c in rutinas.Where(c => !c.finDeFrame && c.frame < frame && c.despertar <= tiempo + Margen).ToList()) Avanzar(c);

            foreach (NavMeshAgent a in Componentes<NavMeshAgent>().Where(a => a.enabled).ToList()) a.Mover(deltaTime);

            foreach (Coroutine c in rutinas.Where(c => c.finDeFrame).ToList()) Avanzar(c);

            // Destroyed objects and components are only marked and dropped from the scene list. No
            // OnDisable or OnDestroy is sent to their scripts, while Unity calls both.
            foreach (Object o in porDestruir.ToList())
            {
                if (o is GameObject g) Destruir(g);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            porDestruir.Clear();
            // Every object in the scene list is destroyed and only the scene name changes. Unlike
            // Unity, nothing of the new scene is loaded, so its objects have to be built by the
            // caller after the frame.
            if (escenaPedida != null)
            {
                foreach (GameObject g in escena.ToList()) Destruir(g);
                nombreEscena = escenaPedida;
                escenaPedida = null;
            }
        }

        /// <summary>Runs a coroutine to its next yield; it ends with its object's deactivation or destruction.</summary>
        internal static void Avanzar(Coroutine c)
        {
            if (!rutinas.Contains(c)) return;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !(Proteger(() => c.routine.MoveNext()) is true))
            {
                rutinas.Remove(c);
                return;
            }
            c.frame = frame;
            // Only WaitForSeconds and WaitForEndOfFrame are read. Any other yielded value, a
            // Coroutine included, simply resumes on the next frame, whereas Unity waits for a
            // yielded Coroutine to finish.
            c.finDeFrame = c.routine.Current is WaitForEndOfFrame;
            c.despertar = c.routine.Current is WaitForSeconds w ? tiempo + Segundos(w.seconds) : 0;
        }

        internal static IEnumerable<GameObject> Activos() => escena.Where(g => g.activeInHierarchy);

        /// <summary>The components of type T on active scene objects.</summary>
        internal static IEnumerable<T> Componentes<T>() => Activos().SelectMany(g => g.components).OfType<T>();

        static List<MonoBehaviour> Scripts() => Componentes<MonoBehaviour>().Where(c => c.enabled).ToList();

        /// <summary>Sends a message to the enabled scripts of an active object.</summary>
        internal static void Mensaje(GameObject g, string metodo, object arg)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour c in g.components.OfType<MonoBehaviour>().Where(c => c.enabled).ToList()) Llamar(c, metodo, arg);
        }

        /// <summary>Calls a method by name at any access level, if the script has it.</summary>
        static object Llamar(Component c, string metodo, params object[] args)
        {
            (Type, string) clave = (c.GetType(), metodo);
            if (!metodos.TryGetValue(clave, out MethodInfo m))
                metodos[clave] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == args.Length);
            return m == null ? null : Proteger(() => m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null));
        }

        /// <summary>Runs a script's code; an exception it throws is written to the console and the frame goes on, as in Unity.</summary>
        static object Proteger(Func<object> codigo)
        {
            // An exception is written as an ordinary console line holding only its type name and
            // message. Unity logs it as an error with its stack trace.
            try { return codigo(); }
            catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); return null; }
        }

        /// <summary>A float number of seconds as the decimal it stands for, so that summed frames and delays meet exactly.</summary>
        static double Segundos(float s) => (double)(decimal)s;

        static IEnumerable<GameObject> Arbol(GameObject g) =>
            new[] { g }.Concat(g.transform.hijos.ToList().SelectMany(h => Arbol(h.gameObject)));

        static void Destruir(GameObject go)
        {
            foreach (GameObject g in Arbol(go))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                escena.Remove(g);
            }
            go.transform.Colgar(null);
        }

        /// <summary>Copies an object tree into the scene; references into the tree point at the copies.</summary>
        internal static T Instanciar<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject raiz = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> copias = new Dictionary<Object, Object>();
            GameObject copia = Copiar(raiz, null, copias);
            foreach (Component c in copias.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remapear(f.GetValue(c), copias));
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return (T)copias[original];
        }

        static GameObject Copiar(GameObject g, Transform padre, Dictionary<Object, Object> copias)
        {
            GameObject n = new GameObject(padre == null ? g.name + "(Clone)" : g.name) { tag = g.tag };
            n.SetActive(g.activeSelf);
            n.transform.Colgar(padre);
            n.transform.local = g.transform.local;
            n.transform.localRotation = g.transform.localRotation;
            copias[g] = n;
            copias[g.transform] = n.transform;
            foreach (Component c in g.components.Where(c => !(c is Transform)))
            {
                // The clone is a member-by-member copy of every field, private ones included, so a
                // list or dictionary stays shared with the original unless Copiado replaces it.
                // Unity's Instantiate copies only serialized fields and gives the copy collections
                // of its own.
                Component k = (Component)c.Clonar();
                k.gameObject = n;
                k.started = false;
                k.Copiado();
                n.components.Add(k);
                copias[c] = k;
            }
            foreach (Transform h in g.transform.hijos) Copiar(h.gameObject, n.transform, copias);
            return n;
        }

        static object Remapear(object valor, Dictionary<Object, Object> copias)
        {
            if (valor is Object o) return copias.TryGetValue(o, out Object copia) ? copia : o;
            if (!(valor is Array a)) return valor;
            a = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) a.SetValue(Remapear(a.GetValue(i), copias), i);
            return a;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; } = 0.02f;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape, F1, F2, Mouse0, Mouse1, Mouse2 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pulsar = new HashSet<KeyCode>(), soltar = new HashSet<KeyCode>(),
            pulsadas = new HashSet<KeyCode>(), bajadas = new HashSet<KeyCode>(), subidas = new HashSet<KeyCode>();

        /// <summary>The key is held from the next frame until it is released.</summary>
        public static void Press(KeyCode key) => pulsar.Add(key);

        public static void Release(KeyCode key) => soltar.Add(key);

        internal static void NuevoFrame()
        {
            bajadas.Clear();
            subidas.Clear();
            foreach (KeyCode k in pulsar) if (pulsadas.Add(k)) bajadas.Add(k);
            foreach (KeyCode k in soltar) if (pulsadas.Remove(k)) subidas.Add(k);
            pulsar.Clear();
            soltar.Clear();
        }

        internal static void Reset()
        {
            foreach (HashSet<KeyCode> s in new[] { pulsar, soltar, pulsadas, bajadas, subidas }) s.Clear();
        }

        public static bool GetKey(KeyCode key) => pulsadas.Contains(key);
        public static bool GetKeyDown(KeyCode key) => bajadas.Contains(key);
        public static bool GetKeyUp(KeyCode key) => subidas.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Quit only raises quitting, and the program keeps running afterwards. A built Unity
        /// player exits when Quit is called.
        /// </summary>
        public static void Quit() => quitting?.Invoke();

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    /// <summary>Draws nothing: there is no editor.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame every object of the scene goes and the active scene is called sceneName.</summary>
        public static void LoadScene(string sceneName) => Engine.escenaPedida = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.nombreEscena };
    }
}
