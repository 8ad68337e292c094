/*
 * Covers the player's side of play: health lost in damage triggers, weapon switching after a
 * pickup, firing flags from the mouse, hit-scan shots that damage a zombie through a child
 * collider, and taking keys by clicking. Each test places objects, drives keys and time through
 * Input and Engine, then asserts on fields, active flags, played clips or the loaded scene.
 */
using UnityEngine;
using Xunit;

public class VidaYDanioTests : Prueba
{
    [Fact]
    public void CadaEntradaQuitaDanioOscureceYAlFinalVuelveAlMenu()
    {
        GameObject jugador = Objeto("Jugador", tag: "Player");
        Caja(jugador);
        Vida vida = jugador.AddComponent<Vida>();
        vida.overlay = Objeto("Overlay").AddComponent<CanvasGroup>();
        Daño zona = Objeto("Zona", 5).AddComponent<Daño>();
        Caja(zona.gameObject, 1, true);
        zona.daño = 30;
        Caja(Objeto("Caja", 5));
        // Triggers fire only when a pair starts to overlap, so the player leaves and re-enters
        // each time. Three entries of 30 leave 10, which implies Hp starts at 100.
        for (int i = 0; i < 3; i++)
        {
            jugador.transform.position = new Vector3(5, 0, 0);
            Engine.Frame();
            jugador.transform.position = new Vector3();
            Engine.Frame();
        }
        Assert.Equal(10, vida.Hp);
        Cerca(0.9f, vida.overlay.alpha);
        Assert.Equal("", Escena);
        // A fourth hit takes Hp past zero and loads UI_Principal.
        jugador.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        Assert.Equal("UI_Principal", Escena);
    }
}

public class InventarioArmaTests : Prueba
{
    /// <summary>
    /// Key-down and key-up each get their own frame.
    /// </summary>
    static void Tecla(KeyCode tecla)
    {
        Input.Press(tecla);
        Engine.Frame();
        Input.Release(tecla);
        Engine.Frame();
    }

    [Fact]
    public void F2SoloTrasRecogerLaSkorpion()
    {
        GameObject jugador = Objeto("Jugador", tag: "Player");
        Caja(jugador);
        InventarioArma inventario = jugador.AddComponent<InventarioArma>();
        inventario.M4 = Objeto("M4");
        inventario.SKP = Objeto("SKP");
        inventario.SKP.SetActive(false);
        // Before the pickup, F2 changes nothing.
        Tecla(KeyCode.F2);
        Assert.True(inventario.M4.activeSelf);
        Assert.False(inventario.SKP.activeSelf);

        // A Skorpion-tagged trigger half a unit away overlaps the player. One frame equips SKP,
        // hides M4 and removes the pickup.
        Caja(Objeto("Recogible", 0.5f, tag: "Skorpion"), 1, true);
        Engine.Frame();
        Assert.True(inventario.SKP.activeSelf);
        Assert.False(inventario.M4.activeSelf);
        Assert.Null(GameObject.Find("Recogible"));

        Tecla(KeyCode.F1);
        Assert.True(inventario.M4.activeSelf);
        Assert.False(inventario.SKP.activeSelf);
        Tecla(KeyCode.F2);
        Assert.True(inventario.SKP.activeSelf);
        Assert.False(inventario.M4.activeSelf);
    }
}

public class DisparoTests : Prueba
{
    [Fact]
    public void ElClickDisparaLaM4UnFrameYMantenerLaSkorpionCadaFrame()
    {
        RAYCAST3 armas = Objeto("Armas").AddComponent<RAYCAST3>();
        armas.M4 = Objeto("M4").AddComponent<Animator>();
        armas.Skorpion = Objeto("SKP").AddComponent<Animator>();
        int m4 = 0, skorpion = 0;
        // On each call, counts whether either Disparo flag is set.
        Objeto("Animacion").AddComponent<Cada>().accion = () =>
        {
            if (armas.M4.GetBool("Disparo")) m4++;
            if (armas.Skorpion.GetBool("Disparo")) skorpion++;
        };
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
        // M4's flag is set on the click frame and counted on only two frames. Skorpion's is
        // counted on eleven while the button is held. Both clear after release.
        Assert.True(armas.M4.GetBool("Disparo"));
        Engine.Run(0.2f);
        Input.Release(KeyCode.Mouse0);
        Engine.Run(0.2f);
        Assert.Equal(2, m4);
        Assert.Equal(11, skorpion);
        Assert.False(armas.M4.GetBool("Disparo"));
        Assert.False(armas.Skorpion.GetBool("Disparo"));
    }

    static void CastRayos(System.Action<GameObject, AudioClip> preparar, System.Action castRayos)
    {
        AudioSource fuente = CamaraPrincipal();
        GameObject arma = Objeto("Arma"), mira = Objeto("Mira");
        AudioClip clip = new AudioClip();
        mira.SetActive(false);
        preparar(mira, clip);
        GameObject zombie = Objeto("Zombie", 0, 10);
        VidaEjemplo vida = zombie.AddComponent<VidaEjemplo>();
        GameObject cuerpo = Objeto("Cuerpo", 0, 10);
        cuerpo.transform.parent = zombie.transform;
        // The box is on a child, yet the damage must show on the parent's VidaEjemplo.
        Caja(cuerpo, 2);
        Engine.Frame();

        castRayos();
        // One hit leaves 20 hitpoints, shows the sight and plays the clip once on the main
        // camera's source.
        Assert.Equal(20, vida.hitpoints);
        Assert.True(mira.activeSelf);
        Assert.Equal(new[] { clip }, fuente.played);
        // The sight is still shown at 0.16 s and hidden by 0.22 s.
        Engine.Run(0.16f);
        Assert.True(mira.activeSelf);
        Engine.Run(0.06f);
        Assert.False(mira.activeSelf);

        // Moved off the firing line, a second cast brings no damage, sight or sound.
        zombie.transform.position = new Vector3(10, 0, 0);
        castRayos();
        Engine.Run(0.1f);
        Assert.Equal(20, vida.hitpoints);
        Assert.False(mira.activeSelf);
        Assert.Single(fuente.played);
    }

    [Fact]
    public void RayCastEventDaniaAlZombieMuestraLaMiraYSuena()
    {
        RayCastEvent m4 = null;
        CastRayos((mira, clip) =>
        {
            m4 = Objeto("M4").AddComponent<RayCastEvent>();
            m4.Spawns = m4.transform;
            m4.Mira = mira;
            m4.Ametralladora = clip;
        }, () => m4.CastRayos());
    }

    [Fact]
    public void CastEventSKPDaniaAlZombieMuestraLaMiraYSuena()
    {
        CastEventSKP skp = null;
        CastRayos((mira, clip) =>
        {
            skp = Objeto("SKP").AddComponent<CastEventSKP>();
            skp.Spawns = skp.transform;
            skp.Mira = mira;
            skp.AmetralladoraSKP = clip;
        }, () => skp.CastRayos());
    }
}

public class LlavesTests : Prueba
{
    [Fact]
    public void ElClickTomaLaLlaveDeEnfrenteYNadaMas()
    {
        Ray ray = Objeto("Jugador").AddComponent<Ray>();
        Click();
        // Clicks at nothing, then at an untagged wall, take no key and leave the wall.
        Caja(Objeto("Pared", 0, 5));
        Click();
        Assert.False(ray.Llave1 || ray.Llave2 || ray.Llave3);
        Assert.NotNull(GameObject.Find("Pared"));

        foreach (string llave in new[] { "Llave1", "Llave2", "Llave3" })
            Caja(Objeto(llave, 0, 2, llave));
        Click();
        Assert.True(ray.Llave1);
        Assert.False(ray.Llave2);
        Assert.Null(GameObject.Find("Llave1"));
        Click();
        Click();
        Assert.True(ray.Llave2 && ray.Llave3);
        Assert.Null(GameObject.Find("Llave3"));
    }
}
