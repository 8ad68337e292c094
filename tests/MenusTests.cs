/*
 * Checks the menu and scene-flow scripts: buttons that load a named scene, quitting, a timed
 * intro, the hold-Escape countdown, one-shot sounds on the main camera, and cursor release. Scene
 * changes are read through Escena, which stays empty until something loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BotonesDeMenuTests : Prueba
{
    [Fact]
    public void CadaBotonCargaSuEscenaYVaciaLaAnterior()
    {
        Func<GameObject, Action<string>>[] botones =
        {
            g => g.AddComponent<CambioEscena>().CambiarEscena,
            g => g.AddComponent<CambioDeScena>().CambiarEscena,
            g => g.AddComponent<CambioSFacil>().CambiarEscena,
            g => g.AddComponent<cambioSIntermedio>().CambiarEscena,
            g => g.AddComponent<CambioSDificil>().CambiarEscena,
            g => g.AddComponent<CambioSExperto>().CambiarEscena,
        };
        // Indexes 0 to 5 give each button its own scene name, so a button that ignored its
        // argument would fail. The frame before the call lets the new component start, and the
        // null Boton afterwards shows the old scene was emptied.
        foreach (Func<GameObject, Action<string>> boton in botones)
        {
            Action<string> cambiar = boton(Objeto("Boton"));
            Engine.Frame();
            cambiar("Oleadas" + Array.IndexOf(botones, boton));
            Engine.Frame();
            Assert.Equal("Oleadas" + Array.IndexOf(botones, boton), Escena);
            Assert.Null(GameObject.Find("Boton"));
        }
    }

    [Fact]
    public void SalirVuelveAlMenuPrincipalConCualquierArgumento()
    {
        // The argument "Otra" plays no part: UI_Principal loads.
        Objeto("Boton").AddComponent<Salir>().SalirAlMenu("Otra");
        Engine.Frame();
        Assert.Equal("UI_Principal", Escena);
    }
}

public class SalirDelJuegoTests : Prueba
{
    [Fact]
    public void SalirCierraLaAplicacion()
    {
        bool cerrada = false;
        Action alCerrar = () => cerrada = true;
        Application.quitting += alCerrar;
        Objeto("Boton").AddComponent<SalirDelJuego>().Salir();
        // The handler is removed before asserting, so the quitting event keeps nothing from this
        // test.
        Application.quitting -= alCerrar;
        Assert.True(cerrada);
    }
}

public class TemporizadorTests : Prueba
{
    [Fact]
    public void CargaLaEscenaAlLlegarAlFinalNoAntes()
    {
        Temporizador t = Objeto("Intro").AddComponent<Temporizador>();
        t.Tiempo_End = 1;
        t.escena = "UI_Principal";
        // A total of 0.9 and then 1.02 seconds brackets Tiempo_End of 1.
        Engine.Run(0.9f);
        Assert.Equal("", Escena);
        Engine.Run(0.12f);
        Assert.Equal("UI_Principal", Escena);
    }
}

public class IrAlMenuPrincipalTests : Prueba
{
    IrAlMenuPrincipal MantenerEscape()
    {
        GameObject boton = Objeto("Boton");
        boton.SetActive(false);
        IrAlMenuPrincipal menu = Objeto("Menu").AddComponent<IrAlMenuPrincipal>();
        menu.Boton = boton;
        menu.Texto = boton.AddComponent<Text>();
        menu.tiempo_start = 5;
        menu.tiempo_finalizado = 0;
        menu.Desactivo = true;
        menu.Escena = "UI_Principal";
        // Holding Escape for one second counts 5 down to 4 and shows the button with its text.
        Input.Press(KeyCode.Escape);
        Engine.Run(1);
        Assert.True(boton.activeSelf);
        Assert.Equal("Saliendo En:4", menu.Texto.text);
        return menu;
    }

    [Fact]
    public void MantenerEscapeCuentaAtrasYCarga()
    {
        MantenerEscape();
        // At 4.9 seconds held nothing has loaded; by 5.1 the scene loads.
        Engine.Run(3.9f);
        Assert.Equal("", Escena);
        Engine.Run(0.2f);
        Assert.Equal("UI_Principal", Escena);
    }

    [Fact]
    public void SoltarAntesOcultaElBotonYVuelveACinco()
    {
        IrAlMenuPrincipal menu = MantenerEscape();
        // Releasing hides the button, resets tiempo_start to 5, and nothing loads in the next five
        // seconds.
        Input.Release(KeyCode.Escape);
        Engine.Run(0.04f);
        Assert.False(menu.Boton.activeSelf);
        Assert.Equal(5, menu.tiempo_start);
        Engine.Run(5);
        Assert.Equal("", Escena);
    }
}

public class SonidoAlEmpezarTests : Prueba
{
    [Fact]
    public void LaCamaraPrincipalSuenaUnaVez()
    {
        AudioSource fuente = CamaraPrincipal();
        AudioClip musica = new AudioClip(), explosion = new AudioClip();
        Objeto("Menu").AddComponent<SoundTrackMenu>().Soundtrack = musica;
        Objeto("Explosion").AddComponent<TriggerAudio>().sonidoExplosion = explosion;
        Engine.Run(1);
        // Music first, then the explosion, each exactly once.
        Assert.Equal(new[] { musica, explosion }, fuente.played);
    }
}

public class CursorTests : Prueba
{
    [Fact]
    public void BloquearCursorLoLiberaYLoMuestra()
    {
        // Starting locked and hidden, the default bloquearCursor must unlock and show the cursor
        // within one frame.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Objeto("UI").AddComponent<UI_cursor>();
        Engine.Frame();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void SinBloquearCursorNoLoToca()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Objeto("UI").AddComponent<UI_cursor>().bloquearCursor = false;
        Engine.Frame();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
    }
}
