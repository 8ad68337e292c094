// The engine's host part for the main game, not part of the game: it builds the scenes that the
// editor would hold, plays the player (aim and click) and the weapon animation's event, and shows
// the console and the sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

ConsolaColapsada consola = new ConsolaColapsada(Console.Out);
Console.SetOut(consola);
Engine.Reset();

// El menu principal: la musica en la camara y el boton de la partida facil.
GameObject camaraMenu = new GameObject("Camara") { tag = "MainCamera" };
camaraMenu.AddComponent<Camera>();
camaraMenu.AddComponent<AudioSource>();
camaraMenu.AddComponent<SoundTrackMenu>().Soundtrack = new AudioClip { name = "Soundtrack" };
CambioSFacil boton = new GameObject("BotonFacil").AddComponent<CambioSFacil>();
string escena = "";
int sonidos = 0;
Frame();
boton.CambiarEscena("OleadasF");
Frame();

// La escena OleadasF: el jugador con la camara y la M4, y las oleadas de zombis.
GameObject jugador = new GameObject("Jugador") { tag = "Player" };
jugador.AddComponent<BoxCollider>();
jugador.AddComponent<Vida>().overlay = new GameObject("Overlay").AddComponent<CanvasGroup>();
GameObject camara = Hijo("Camara", jugador);
camara.tag = "MainCamera";
camara.AddComponent<Camera>();
camara.AddComponent<AudioSource>();
GameObject skorpion = Hijo("Skorpion", jugador);
skorpion.SetActive(false);
GameObject m4 = Hijo("M4", jugador);
m4.transform.position = new Vector3(0.2f, 0, 0.2f);
RAYCAST3 gatillo = m4.AddComponent<RAYCAST3>();
gatillo.M4 = m4.AddComponent<Animator>();
gatillo.Skorpion = skorpion.AddComponent<Animator>();
RayCastEvent disparo = m4.AddComponent<RayCastEvent>();
disparo.Spawns = m4.transform;
disparo.Mira = Hijo("Mira", camara);
disparo.Mira.SetActive(false);
disparo.Ametralladora = new AudioClip { name = "Ametralladora" };

GameObject zombie = new GameObject("Zombie");
zombie.AddComponent<BoxCollider>();
Animator animacion = zombie.AddComponent<Animator>();
zombie.AddComponent<VidaEjemplo>().animator = animacion;
zombie.AddComponent<AI_Zombi>().animator = animacion;
zombie.AddComponent<NavMeshAgent>();
zombie.AddComponent<Censo>();
Uno_Spawns oleadas = new GameObject("Spawns").AddComponent<Uno_Spawns>();
oleadas.spawns = new[] { Punto(-4, -12), Punto(4, -12), Punto(0, -15) };
oleadas.zombiesAleatorios = new[] { Engine.Prefab(zombie) };
oleadas.ganaste = new GameObject("Ganaste");
oleadas.ganaste.SetActive(false);
oleadas.oleadas = new[] { 2, 3 };

// El jugador apunta la M4 al zombi vivo mas cercano y hace click cada 0.2 s; la animacion del
// disparo llama a CastRayos mientras "Disparo" esta puesto.
for (int frame = 0; escena != "UI_Principal" && frame < 9000; frame++)
{
    VidaEjemplo objetivo = Censo.zombis.Where(z => z.hitpoints > 0)
        .OrderBy(z => Vector3.Distance(z.transform.position, jugador.transform.position)).FirstOrDefault();
    if (objetivo != null && frame % 10 == 0)
    {
        m4.transform.LookAt(objetivo.transform);
        Input.Press(KeyCode.Mouse0);
    }
    Frame();
    Input.Release(KeyCode.Mouse0);
    if (gatillo.M4.GetBool("Disparo")) disparo.CastRayos();
}
consola.Flush();

// Un frame del motor; muestra cada escena que se activa y cada sonido de la camara principal.
void Frame()
{
    Engine.Frame();
    if (SceneManager.GetActiveScene().name != escena)
    {
        escena = SceneManager.GetActiveScene().name;
        sonidos = 0;
        Console.WriteLine("== Escena: " + escena);
    }
    List<AudioClip> sonando = Camera.main?.GetComponent<AudioSource>().played;
    for (; sonando != null && sonidos < sonando.Count; sonidos++) Console.WriteLine("(sonido) " + sonando[sonidos].name);
}

GameObject Hijo(string nombre, GameObject padre)
{
    GameObject hijo = new GameObject(nombre);
    hijo.transform.parent = padre.transform;
    return hijo;
}

Transform Punto(float x, float z)
{
    Transform punto = new GameObject("Punto").transform;
    punto.position = new Vector3(x, 0, z);
    return punto;
}

/// <summary>The host's view of the zombies in the scene: each copy tells it when it starts.</summary>
class Censo : MonoBehaviour
{
    public static readonly List<VidaEjemplo> zombis = new List<VidaEjemplo>();

    void Start() => zombis.Add(GetComponent<VidaEjemplo>());
}

/// <summary>The console as the editor's Collapse shows it: a run of equal lines once, with its count.</summary>
class ConsolaColapsada : TextWriter
{
    readonly TextWriter salida;
    string ultima;
    int veces;

    public ConsolaColapsada(TextWriter salida) => this.salida = salida;

    public override Encoding Encoding => salida.Encoding;

    public override void WriteLine(string linea)
    {
        if (linea == ultima && veces++ > 0) return;
        Flush();
        salida.WriteLine(ultima = linea);
        veces = 1;
    }

    public override void Flush()
    {
        if (veces > 1) salida.WriteLine($"   (x{veces})");
        veces = 0;
        salida.Flush();
    }
}
