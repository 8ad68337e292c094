// Stand-in for the Unity engine: axis-aligned colliders, raycasts and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Sits at the object's position + center; rotation and scale are ignored.</summary>
    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 Centro(Vector3 center) => transform.position + center;

        /// <summary>The point of the collider nearest to p (p itself when inside).</summary>
        internal abstract Vector3 Cercano(Vector3 p);

        /// <summary>How far along the unit direction the ray enters the collider, or null.</summary>
        internal abstract float? Entrada(Vector3 origen, Vector3 direccion);

        internal bool Contiene(Vector3 p) => Vector3.Distance(Cercano(p), p) < 1e-5f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Min => Centro(center) - size * 0.5f;
        internal Vector3 Max => Centro(center) + size * 0.5f;

        internal override Vector3 Cercano(Vector3 p) =>
            new Vector3(Math.Clamp(p.x, Min.x, Max.x), Math.Clamp(p.y, Min.y, Max.y), Math.Clamp(p.z, Min.z, Max.z));

        internal override float? Entrada(Vector3 o, Vector3 d)
        {
            float cerca = 0, lejos = float.PositiveInfinity;
            float[] origen = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, min = { Min.x, Min.y, Min.z }, max = { Max.x, Max.y, Max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (origen[i] < min[i] || origen[i] > max[i]) return null;
                    continue;
                }
                float a = (min[i] - origen[i]) / dir[i], b = (max[i] - origen[i]) / dir[i];
                cerca = Math.Max(cerca, Math.Min(a, b));
                lejos = Math.Min(lejos, Math.Max(a, b));
            }
            return cerca <= lejos ? cerca : null;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Vector3 Cercano(Vector3 p)
        {
            Vector3 d = p - Centro(center);
            return d.magnitude <= radius ? p : Centro(center) + d.normalized * radius;
        }

        internal override float? Entrada(Vector3 o, Vector3 d)
        {
            Vector3 m = o - Centro(center);
            float b = m.x * d.x + m.y * d.y + m.z * d.z;
            float discriminante = b * b - (m.magnitude * m.magnitude - radius * radius);
            if (discriminante < 0) return null;
            float t = -b - (float)Math.Sqrt(discriminante);
            return t >= 0 ? t : null;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Engine.Componentes<Collider>().ToList();

        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, out _);

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance);

        /// <summary>The nearest collider along the ray, skipping those that hold its origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            Vector3 d = direction.normalized;
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider c in Colliders().Where(c => !c.Contiene(origin)))
            {
                float? t = c.Entrada(origin, d);
                if (t <= maxDistance && t < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = t.Value, point = origin + d * t.Value };
            }
            return hitInfo.collider != null;
        }

        static bool Solapan(Collider a, Collider b)
        {
            if (a is BoxCollider x && b is BoxCollider y)
                return x.Min.x <= y.Max.x && y.Min.x <= x.Max.x && x.Min.y <= y.Max.y && y.Min.y <= x.Max.y && x.Min.z <= y.Max.z && y.Min.z <= x.Max.z;
            SphereCollider s = a as SphereCollider ?? (SphereCollider)b;
            Collider otro = s == a ? b : a;
            Vector3 centro = s.Centro(s.center);
            return Vector3.Distance(otro.Cercano(centro), centro) <= s.radius;
        }

        /// <summary>After a fixed step: each pair that starts to overlap, one a trigger, tells both objects.</summary>
        internal static void Triggers()
        {
            List<Collider> cs = Colliders();
            HashSet<(Collider, Collider)> ahora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                    if (cs[i].gameObject != cs[j].gameObject && (cs[i].isTrigger || cs[j].isTrigger) && Solapan(cs[i], cs[j]))
                        ahora.Add((cs[i], cs[j]));
            // Only OnTriggerEnter is sent here. Unity also sends OnTriggerStay and OnTriggerExit,
            // and it raises trigger messages only when one of the two objects has a Rigidbody;
            // this stub never checks for one.
            foreach ((Collider a, Collider b) in ahora.Where(p => !contactos.Contains(p)).ToList())
            {
                Engine.Mensaje(a.gameObject, "OnTriggerEnter", b);
                Engine.Mensaje(b.gameObject, "OnTriggerEnter", a);
            }
            contactos = ahora;
        }
    }
}
