/*
 * Tests a zombie wave spawner. Each test builds a game with two spawn points, a hidden win object
 * and waves of 2 then 3 zombies, kills zombies by zeroing their hitpoints and steps the engine.
 * Copia.copias counts the spawned zombies, so a new wave shows as the count going from 2 to 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OleadasTests : Prueba
{
    readonly GameObject zombie;
    Transform[] puntos;
    GameObject ganaste;

    public OleadasTests()
    {
        zombie = Modelo("Zombie");
        zombie.AddComponent<VidaEjemplo>().animator = zombie.AddComponent<Animator>();
    }

    void Partida()
    {
        puntos = new[] { Objeto("P1", 10).transform, Objeto("P2", -10).transform };
        ganaste = Objeto("Ganaste");
        ganaste.SetActive(false);
        Uno_Spawns spawns = Objeto("Spawns").AddComponent<Uno_Spawns>();
        spawns.spawns = puntos;
        spawns.zombiesAleatorios = new[] { zombie };
        spawns.ganaste = ganaste;
        spawns.oleadas = new[] { 2, 3 };
        // The short run lets the first wave spawn and start, which lists its copies.
        Engine.Run(0.04f);
    }

    static void Matar(int desde, int hasta)
    {
        // Indices follow the order in which copies started, and the run lets the spawner see the
        // deaths.
        for (int i = desde; i < hasta; i++) Copia.copias[i].GetComponent<VidaEjemplo>().hitpoints = 0;
        Engine.Run(0.04f);
    }

    [Fact]
    public void CadaOleadaLlegaAlMorirLaAnteriorYAlFinalSeGana()
    {
        Partida();
        Assert.Equal(2, Copia.copias.Count);
        Assert.All(Copia.copias, c => Assert.Contains(c.transform.position.x, new[] { 10f, -10f }));
        Copia.copias[0].name = "Muerto";
        Matar(0, 1);
        Assert.Equal(2, Copia.copias.Count);
        Assert.True(Copia.copias[0].GetComponent<Animator>().GetBool("Muerte"));
        Assert.False(Copia.copias[1].GetComponent<Animator>().GetBool("Muerte"));
        Matar(1, 2);
        Assert.Equal(5, Copia.copias.Count);
        // The corpse is removed between 9.8 and 10 seconds after this point.
        Engine.Run(9.8f);
        Assert.NotNull(GameObject.Find("Muerto"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("Muerto"));

        Assert.Contains("ganaste", Salida(() => Matar(2, 5)));
        Assert.True(ganaste.activeSelf);
        // The scene changes only after about 5 seconds.
        Engine.Run(4.9f);
        Assert.Equal("", Escena);
        Engine.Run(0.1f);
        Assert.Equal("UI_Principal", Escena);
    }

    [Fact]
    public void UnaPartidaTrasOtraPerdidaTraeSuSegundaOleada()
    {
        Partida();
        SceneManager.LoadScene("UI_Principal");
        Engine.Frame();
        // Cleared so that the count covers only the new game.
        Copia.copias.Clear();
        Partida();
        Matar(0, 2);
        Assert.Equal(5, Copia.copias.Count);
    }
}
