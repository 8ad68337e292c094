using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of every test: the engine is static, so each test starts from an empty scene.</summary>
public abstract class Prueba
{
    protected Prueba()
    {
        Engine.Reset();
        Copia.copias.Clear();
    }

    /// <summary>A prefab whose copies are listed in Copia.copias once they start.</summary>
    protected static GameObject Modelo(string nombre) => Engine.Prefab(Objeto(nombre)).AddComponent<Copia>().gameObject;

    protected static GameObject Objeto(string nombre, float x = 0, float z = 0, string tag = "Untagged")
    {
        GameObject g = new GameObject(nombre) { tag = tag };
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    /// <summary>AddComponent of a script type known only at run time.</summary>
    protected static MonoBehaviour Agregar(GameObject g, Type tipo) =>
        (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(tipo).Invoke(g, null);

    /// <summary>A box collider of the given size on the object.</summary>
    protected static BoxCollider Caja(GameObject g, float lado = 1, bool trigger = false)
    {
        BoxCollider c = g.AddComponent<BoxCollider>();
        c.size = new Vector3(lado, lado, lado);
        c.isTrigger = trigger;
        return c;
    }

    protected static AudioSource CamaraPrincipal()
    {
        GameObject camara = Objeto("Camara", tag: "MainCamera");
        camara.AddComponent<Camera>();
        return camara.AddComponent<AudioSource>();
    }

    protected static string Escena => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>What the scripts print while the action runs.</summary>
    protected static string Salida(Action accion)
    {
        TextWriter antes = Console.Out;
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        try { accion(); }
        finally { Console.SetOut(antes); }
        return salida.ToString();
    }

    protected static void Cerca(float esperado, float real) => Assert.InRange(real, esperado - 0.01f, esperado + 0.01f);

    protected static void Cerca(Vector3 esperado, Vector3 real) => Assert.True(Vector3.Distance(esperado, real) < 0.01f, $"esperado {esperado}, real {real}");

    protected static void Click()
    {
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
        Input.Release(KeyCode.Mouse0);
        Engine.Frame();
    }
}

/// <summary>Marks a prefab: each copy of it that starts is listed.</summary>
public class Copia : MonoBehaviour
{
    public static readonly List<Copia> copias = new List<Copia>();

    void Start() => copias.Add(this);
}

/// <summary>Runs an action in its Update, after the scripts created before it.</summary>
public class Cada : MonoBehaviour
{
    public Action accion;

    void Update() => accion();
}
