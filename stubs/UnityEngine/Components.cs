// Stand-in for the Unity engine: animation, sound, camera, UI and navigation components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Keeps its bools; plays no animation.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        internal override void Copiado() => bools = new Dictionary<string, bool>(bools);
    }

    public class AudioClip : Object { }

    /// <summary>Makes no sound: records each clip it plays, in order.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public List<AudioClip> played = new List<AudioClip>();

        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);

        internal override void Copiado() => played = new List<AudioClip>(played);
    }

    public class Camera : Behaviour
    {
        /// <summary>The first camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.Activos().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.AI
{
    /// <summary>There is no navmesh: the agent walks straight to its destination.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3? destino;
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;

        public Vector3 destination { get => destino ?? transform.position; set => destino = value; }

        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;

        /// <summary>One frame's walk, facing the way it goes; it halts once within stoppingDistance.</summary>
        internal void Mover(float deltaTime)
        {
            if (isStopped || destino == null) return;
            Vector3 d = destino.Value - transform.position;
            if (d.magnitude <= stoppingDistance) return;
            transform.position = Vector3.MoveTowards(transform.position, destino.Value, speed * deltaTime);
            Vector3 plano = new Vector3(d.x, 0, d.z);
            if (plano.magnitude > 1e-5f) transform.rotation = Quaternion.LookRotation(plano);
        }
    }
}
