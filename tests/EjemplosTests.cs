using UnityEngine;
using Xunit;

public class EjemplosDeMovimientoTests : Prueba
{
    /// <summary>
    /// Thirty degrees per second for one second turns the object 30° about Z, which carries up
    /// (0,1,0) to (-sin 30°, cos 30°, 0) = (-0.5, 0.866, 0).
    /// </summary>
    [Fact]
    public void Rotacion1GiraVelocidadGradosPorSegundoEnZ()
    {
        Rotacion1 r = Objeto("Aspa").AddComponent<Rotacion1>();
        r.velocidad = 30;
        Engine.Run(1);
        Cerca(new Vector3(-0.5f, 0.866f, 0), r.transform.rotation * Vector3.up);
    }

    [Fact]
    public void MovimientoVariableAvanzaHaciaDondeMira()
    {
        MovimientoVariable m = Objeto("Caja").AddComponent<MovimientoVariable>();
        m.velocidad = 2;
        // A 90° turn about up points forward along +X, so two units per second for one second must
        // end at (2,0,0) rather than on Z.
        m.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        Engine.Run(1);
        Cerca(new Vector3(2, 0, 0), m.transform.position);
    }

    [Fact]
    public void MovimientoflechaAvanzaSoloConLaFlecha()
    {
        Movimientoflecha m = Objeto("Flecha").AddComponent<Movimientoflecha>();
        // The three one-second runs are idle, arrow held and released. Ending at (0,0,10) means
        // all ten units are covered in the middle second only.
        Engine.Run(1);
        Input.Press(KeyCode.UpArrow);
        Engine.Run(1);
        Input.Release(KeyCode.UpArrow);
        Engine.Run(1);
        Cerca(new Vector3(0, 0, 10), m.transform.position);
    }
}

public class ComportamientosPequenosTests : Prueba
{
    [Fact]
    public void DecalDestroyerSeQuitaTrasLifeTime()
    {
        Objeto("Decal").AddComponent<DecalDestroyer>().lifeTime = 1;
        // A total of 0.96 and then 1.02 seconds brackets the lifeTime of 1.
        Engine.Run(0.96f);
        Assert.NotNull(GameObject.Find("Decal"));
        Engine.Run(0.06f);
        Assert.Null(GameObject.Find("Decal"));
    }

    [Fact]
    public void IFImprimeCadaFrameSoloConCondicionUno()
    {
        IF si = Objeto("If").AddComponent<IF>();
        si.condicion = 1;
        // Splitting on the message gives one more piece than there are occurrences, hence the
        // minus one. Three prints in 0.06 s are expected with condicion 1, and none with 2.
        Assert.Equal(3, Salida(() => Engine.Run(0.06f)).Split("la condicion es 1").Length - 1);
        si.condicion = 2;
        Assert.Equal("", Salida(() => Engine.Run(0.06f)));
    }

    [Fact]
    public void TriggersQuitaAmbosObjetosAlTocarse()
    {
        // The plain box at x = 3 is clear of the trap, so both must survive the first frame. Only
        // the move to x = 0.5 makes them overlap.
        Caja(Objeto("Trampa").AddComponent<Triggers>().gameObject, 1, true);
        GameObject caja = Objeto("Caja", 3);
        Caja(caja);
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Trampa"));
        caja.transform.position = new Vector3(0.5f, 0, 0);
        Engine.Frame();
        Assert.Null(GameObject.Find("Trampa"));
        Assert.Null(GameObject.Find("Caja"));
    }

    [Fact]
    public void LosEjemplosDeRayoCorren()
    {
        Caja(Objeto("Pared", 0, 5));
        Objeto("Rayo").AddComponent<Ejemplocastray>();
        Objeto("Rayo2").AddComponent<RAYCAST2>().distancia = 10;
        Assert.Empty(Salida(() => Engine.Frame()));
    }
}

public class SpawnersConTiempoTests : Prueba
{
    [Fact]
    public void CopiaCadaTiempoHastaDuracionYSeQuita()
    {
        GameObject zombie = Modelo("Zombie");
        SpawnEnemigo enemigo = Objeto("SpawnEnemigo", 3, 4).AddComponent<SpawnEnemigo>();
        enemigo.objetoAInstanciar = zombie;
        SpawnAfterTime despues = Objeto("SpawnAfterTime", 3, 4).AddComponent<SpawnAfterTime>();
        despues.objetoAInstanciarAT = zombie;
        // With tiempo 2 and duracion 7, each spawner copies at 2, 4 and 6 seconds. That gives one
        // copy each by 2.1 s and three each (six in all) by 12.1 s, after which both spawner
        // objects are gone.
        enemigo.tiempo = despues.tiempo = 2;
        enemigo.duracion = despues.duracion = 7;
        Engine.Run(2.1f);
        Assert.Equal(2, Copia.copias.Count);
        Engine.Run(10);
        Assert.Equal(6, Copia.copias.Count);
        Assert.All(Copia.copias, c => Cerca(new Vector3(3, 0, 4), c.transform.position));
        Assert.Null(GameObject.Find("SpawnEnemigo"));
        Assert.Null(GameObject.Find("SpawnAfterTime"));
    }
}

public class EjemplosDeSpawnTests : Prueba
{
    [Fact]
    public void InstanciacionCopiaUnaVezAlEmpezar()
    {
        Instanciacion i = Objeto("Arma", 1, 2).AddComponent<Instanciacion>();
        i.bala = Modelo("Bala");
        Engine.Run(1);
        // Assert.Single fails on zero or several copies, so a whole second must yield exactly one
        // bullet, placed at the spawner's (1,0,2).
        Assert.Equal("Bala(Clone)", Assert.Single(Copia.copias).name);
        Cerca(new Vector3(1, 0, 2), Copia.copias[0].transform.position);
    }

    [Fact]
    public void EjemploSpanwCopiaUnoEnCadaPunto()
    {
        EjemploSpanw e = Objeto("Spawn").AddComponent<EjemploSpanw>();
        e.enemigo = Modelo("Zombie");
        e.posiciones = new[] { Objeto("A", 5).transform, Objeto("B", 0, 5).transform };
        Engine.Run(1);
        // Copies follow the order of posiciones: A at (5,0,0) first, then B at (0,0,5).
        Assert.Equal(2, Copia.copias.Count);
        Cerca(new Vector3(5, 0, 0), Copia.copias[0].transform.position);
        Cerca(new Vector3(0, 0, 5), Copia.copias[1].transform.position);
    }

    [Fact]
    public void Spawne2CopiaCantidadDentroDeLaCaja()
    {
        Spawne2 s = Objeto("Spawn", 10, 10).AddComponent<Spawne2>();
        s.enemigo = Modelo("Zombie");
        s.cantidad = 20;
        Engine.Run(1);
        Assert.Equal(20, Copia.copias.Count);
        Assert.All(Copia.copias, c => Assert.InRange(c.transform.position.x, 7, 12));
        Assert.All(Copia.copias, c => Assert.InRange(c.transform.position.z, 7, 12));
    }
}
