/*
 * Drives each enemy AI script through a shared scene. Enemigo builds a zombie at the origin with
 * the components the scripts look up, adds the script under test by reflection and places the
 * player. Jugador moves the player along a fixed unit direction so every distance is exact. The
 * main theory walks every script through hidden, blocked, chasing, attacking and dead phases,
 * while the other tests pin script-specific rules. PatrullasTests records waypoint visits to check
 * looping patrols and stopping at low health.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemigosQueCazanTests : Prueba
{
    GameObject jugador, enemigo;
    Animator animator;

    /// <summary>An enemy at the origin facing +Z, with what its scripts read beside it, and the player (behind it, or enVista ahead).</summary>
    MonoBehaviour Enemigo(Type tipo, float enVista = 0)
    {
        CamaraPrincipal();
        enemigo = Objeto("Zombie");
        // Added disabled. The main theory later sets its hitpoints to 0 to kill the enemy.
        enemigo.AddComponent<VidaEjemplo>().enabled = false;
        animator = enemigo.AddComponent<Animator>();
        enemigo.AddComponent<NavMeshAgent>();
        // The patrol and follow components get empty, non-null waypoint arrays; some tests read
        // their flags (Patrullaje, IrAJugadorLentaMente).
        enemigo.AddComponent<MovimientoEnemigoAnimacion>().posiciones = new Transform[0];
        enemigo.AddComponent<IrAjugador>().posiciones = new Transform[0];
        IrAlJugadorZombieComun irA = enemigo.AddComponent<IrAlJugadorZombieComun>();
        irA.posiciones = new Transform[0];
        // GetField is used without ?. here, so every type passed in must declare a public animator
        // field.
        MonoBehaviour ai = Agregar(enemigo, tipo);
        tipo.GetField("animator").SetValue(ai, animator);
        // The player starts at (0,0,-10), behind an enemy facing +Z.
        jugador = Objeto("Jugador", 0, -10, "Player");
        Caja(jugador);
        if (enVista > 0) Jugador(enVista);
        Engine.Frame();
        return ai;
    }

    /// <summary>
    /// (0.6, 0, 0.8) has length 1, so distancia is the exact distance from the origin, about 37°
    /// right of the enemy's facing.
    /// </summary>
    void Jugador(float distancia) => jugador.transform.position = new Vector3(0.6f, 0, 0.8f) * distancia;

    /// <summary>
    /// Counts as spotted when either movement flag is set; Attack alone does not count.
    /// </summary>
    bool Visto => animator.GetBool("Run") || animator.GetBool("Walk");

    /// <summary>
    /// Each row gives the distance at which that script must notice and chase the player once the
    /// wall is gone.
    /// </summary>
    [Theory]
    [InlineData(typeof(AI_Zombi), 10)]
    [InlineData(typeof(AIFacilBusqueda), 10)]
    [InlineData(typeof(DeteccionPlayer), 18)]
    [InlineData(typeof(AI_GirlBusqueda), 10)]
    [InlineData(typeof(AI_Mortiner), 10)]
    [InlineData(typeof(AI_zombi), 10)]
    [InlineData(typeof(AI_ActisDatoCop), 10)]
    [InlineData(typeof(AI_BusquedaJaku), 10)]
    [InlineData(typeof(AI_GirlBoss), 18.5f)]
    [InlineData(typeof(BusquedaZombieComun), 10)]
    public void VeAlJugadorEnElAbanicoLoPersigueYLoAtacaHastaMorir(Type tipo, float distancia)
    {
        Enemigo(tipo);
        Engine.Run(0.5f);
        // First behind, then ahead but 35 away: neither position may start a chase.
        Jugador(35);
        Engine.Run(0.5f);
        Jugador(10);
        // A wall centred at (0,0,4) with size 4 spans x -2..2 and z 2..6. The sight line to
        // (6,0,8) crosses z = 2 at x = 1.5, inside the wall, so the player is hidden.
        GameObject pared = Objeto("Pared", 0, 4);
        Caja(pared, 4);
        Engine.Run(0.5f);
        Assert.False(Visto);
        Cerca(new Vector3(), enemigo.transform.position);

        UnityEngine.Object.Destroy(pared);
        Jugador(distancia);
        Engine.Run(10);
        Assert.True(animator.GetBool("Attack"));
        // After ten seconds the enemy must be closer by more than 2 units, attacking, and facing
        // (0.6, 0, 0.8).
        Assert.True(Vector3.Distance(enemigo.transform.position, jugador.transform.position) < distancia - 2);
        Cerca(new Vector3(0.6f, 0, 0.8f), enemigo.transform.forward);

        // Once dead, the enemy must stay put even with the player at 19 for two seconds.
        enemigo.GetComponent<VidaEjemplo>().hitpoints = 0;
        Engine.Frame();
        Vector3 muerto = enemigo.transform.position;
        Jugador(19);
        Engine.Run(2);
        Cerca(muerto, enemigo.transform.position);
    }

    /// <summary>
    /// Each row gives the script's wait. At 0.1 s before it the player is seen but the enemy has
    /// not moved; 0.4 s after it, the enemy has left z = 0.
    /// </summary>
    [Theory]
    [InlineData(typeof(AI_ActisDatoCop), 2.2f)]
    [InlineData(typeof(AI_BusquedaJaku), 4)]
    public void EsperaAntesDeActuar(Type tipo, float espera)
    {
        Enemigo(tipo);
        Jugador(10);
        Engine.Run(espera - 0.1f);
        Assert.True(Visto);
        Cerca(new Vector3(), enemigo.transform.position);
        Engine.Run(0.5f);
        Assert.NotEqual(0, enemigo.transform.position.z);
    }

    [Fact]
    public void AI_BusquedaJakuAtacaDeCercaYLuegoLoSigue()
    {
        // The player is 1.5 ahead, so after the wait the enemy attacks. Moving the player to 10
        // must end the attack and start a pursuit.
        Enemigo(typeof(AI_BusquedaJaku), 1.5f);
        Engine.Run(4.1f);
        Assert.True(animator.GetBool("Attack"));
        Jugador(10);
        Engine.Run(1);
        Assert.False(animator.GetBool("Attack"));
        Assert.NotEqual(0, enemigo.transform.position.z);
    }

    [Fact]
    public void AI_ActisDatoCopSigueHasta200()
    {
        AI_ActisDatoCop ai = (AI_ActisDatoCop)Enemigo(typeof(AI_ActisDatoCop));
        Jugador(10);
        Engine.Run(3);
        // Once the player is spotted the range reads 200, so a player at 150 is still followed
        // with the agent running.
        Assert.Equal(200, ai.RangoDeteccion);
        Jugador(150);
        Engine.Run(1);
        Assert.True(enemigo.transform.position.z > 2);
        Assert.False(enemigo.GetComponent<NavMeshAgent>().isStopped);
    }

    [Fact]
    public void AI_GirlBossGritaYDejaAIrAjugadorLejos()
    {
        Enemigo(typeof(AI_GirlBoss), 18.5f);
        IrAjugador irA = enemigo.GetComponent<IrAjugador>();
        Engine.Run(1);
        // After one second the enemy screams in place and the slow approach is off. By six seconds
        // the scream is over and the enemy has moved. At 250, the slow approach is back on within
        // 0.1 s.
        Assert.True(animator.GetBool("Scream"));
        Assert.False(irA.IrAJugadorLentaMente);
        Cerca(new Vector3(), enemigo.transform.position);
        Engine.Run(5);
        Assert.False(animator.GetBool("Scream"));
        Assert.NotEqual(0, enemigo.transform.position.z);
        Jugador(250);
        Engine.Run(0.1f);
        Assert.True(irA.IrAJugadorLentaMente);
    }

    [Fact]
    public void BusquedaZombieComunApagaIrAlJugadorZombieComun()
    {
        BusquedaZombieComun ai = (BusquedaZombieComun)Enemigo(typeof(BusquedaZombieComun));
        Jugador(10);
        Engine.Frame();
        Assert.False(enemigo.GetComponent<IrAlJugadorZombieComun>().IrAJugadorLentaMente);
        Assert.Equal(200, ai.rangoDeteccion);
    }

    [Fact]
    public void DeteccionPlayerApagaLaPatrulla()
    {
        Enemigo(typeof(DeteccionPlayer));
        Jugador(18);
        Engine.Run(0.1f);
        Assert.False(enemigo.GetComponent<MovimientoEnemigoAnimacion>().Patrullaje);
    }

    [Theory]
    [InlineData(typeof(AI_GirlBusqueda))]
    [InlineData(typeof(AI_Mortiner))]
    [InlineData(typeof(AI_zombi))]
    public void LejosLoSigueLento(Type tipo)
    {
        Enemigo(tipo);
        NavMeshAgent agente = enemigo.GetComponent<NavMeshAgent>();
        Jugador(10);
        Engine.Run(0.5f);
        // Near the player the agent runs at 3.5. Far away it drops to 1 with Walk set, so one
        // second covers about one unit.
        Assert.Equal(3.5f, agente.speed);
        Jugador(40);
        Vector3 antes = enemigo.transform.position;
        Engine.Run(1);
        Assert.Equal(1, agente.speed);
        Assert.True(animator.GetBool("Walk"));
        Assert.InRange(Vector3.Distance(antes, enemigo.transform.position), 0.9f, 1.1f);
    }

    [Theory]
    [InlineData(typeof(AI_Zombi), "Run")]
    [InlineData(typeof(AIFacilBusqueda), "Walk")]
    public void FueraDeRangoVuelveABuscar(Type tipo, string animacion)
    {
        Enemigo(tipo);
        Jugador(10);
        Engine.Run(0.5f);
        Jugador(30);
        Engine.Run(0.5f);
        // At 30 the flag clears and the agent stops; bringing the player back to 10 must restore
        // the flag in one frame.
        Assert.False(animator.GetBool(animacion));
        Assert.True(enemigo.GetComponent<NavMeshAgent>().isStopped);
        Jugador(10);
        Engine.Frame();
        Assert.True(animator.GetBool(animacion));
    }
}

public class PatrullasTests : Prueba
{
    /// <summary>The waypoints the walker comes within 0.55 of, in order.</summary>
    static string Recorrido(GameObject caminante, float segundos, params Transform[] puntos)
    {
        // A name is appended whenever the walker is within 0.55 of that point, unless it was the
        // last one appended. Lingering at a point therefore adds it once, and "ABA" means A, B,
        // then A again.
        string visitados = "";
        Objeto("Observador").AddComponent<Cada>().accion = () =>
        {
            foreach (Transform p in puntos)
                if (Vector3.Distance(caminante.transform.position, p.position) < 0.55f && !visitados.EndsWith(p.name)) visitados += p.name;
        };
        Engine.Run(segundos);
        return visitados;
    }

    [Fact]
    public void MovimientoEnemigoAnimacionRecorreSusPuntosEnBucle()
    {
        GameObject zombie = Objeto("Zombie");
        Animator animator = zombie.AddComponent<Animator>();
        // Stopping distance 0.5 sits inside the 0.55 that Recorrido counts as a visit.
        zombie.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
        Transform a = Objeto("A", 0, 3).transform, b = Objeto("B", 3, 3).transform;
        zombie.AddComponent<MovimientoEnemigoAnimacion>().posiciones = new[] { a, b };
        Assert.Equal("ABA", Recorrido(zombie, 9, a, b));
        Assert.True(animator.GetBool("Run"));
    }

    [Fact]
    public void MovimientoEnemigoRecorreSusPuntosEnBucle()
    {
        MovimientoEnemigo m = Objeto("Zombie").AddComponent<MovimientoEnemigo>();
        m.posiciones = new[] { Objeto("A", 0, 2).transform, Objeto("B", 2, 2).transform };
        Assert.Equal("ABA", Recorrido(m.gameObject, 6.5f, m.posiciones));
        // After returning to A the walker heads for B again, which lies along +X.
        Assert.True(m.transform.forward.x > 0.9f);

        // The only waypoint sits at the walker's own spot; one frame must still return within five
        // seconds.
        Objeto("Quieto").AddComponent<MovimientoEnemigo>().posiciones = new[] { Objeto("C").transform };
        Assert.True(Task.Run(() => Engine.Frame()).Wait(5000));
    }

    [Theory]
    [InlineData(typeof(IrAjugador), 1)]
    [InlineData(typeof(IrAljugadorFacil), 1)]
    [InlineData(typeof(IrAlJugadorZombieComun), 3.5f)]
    public void IrAlPrimerPuntoHastaQuedarConUnPuntoDeVida(Type tipo, float velocidad)
    {
        GameObject zombie = Objeto("Zombie");
        VidaEjemplo vida = zombie.AddComponent<VidaEjemplo>();
        vida.enabled = false;
        zombie.AddComponent<NavMeshAgent>();
        MonoBehaviour irA = Agregar(zombie, tipo);
        tipo.GetField("posiciones").SetValue(irA, new[] { Objeto("Meta", 0, 20).transform });
        // The animator field is set only where the type declares one, hence ?.
        tipo.GetField("animator")?.SetValue(irA, zombie.AddComponent<Animator>());
        Engine.Run(2);
        // Two seconds at velocidad 1 or 3.5 gives z = 2 or 7. With one hitpoint left, the enemy
        // must hold that spot.
        Cerca(new Vector3(0, 0, 2 * velocidad), zombie.transform.position);
        vida.hitpoints = 1;
        Engine.Run(2);
        Cerca(new Vector3(0, 0, 2 * velocidad), zombie.transform.position);
    }

    [Fact]
    public void InfoNavMeshVaASuPosicionConElAgenteQuePide()
    {
        GameObject g = Objeto("Agente");
        InfoNavMesh info = g.AddComponent<InfoNavMesh>();
        info.irAPosicion = Objeto("Meta", 5).transform;
        // The test adds no NavMeshAgent itself.
        Assert.NotNull(g.GetComponent<NavMeshAgent>());
        Engine.Run(2);
        Cerca(new Vector3(5, 0, 0), g.transform.position);
    }
}
