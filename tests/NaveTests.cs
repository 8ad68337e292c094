/*
 * Tests the shooter minigame. The ship moves with the arrows and fires from two child muzzles, and
 * its bullets destroy an enemy, leaving an explosion. An aiming turret then kills the ship and
 * later loads the UI scene.
 */
using UnityEngine;
using Xunit;

public class NaveTests : Prueba
{
    static Transform Disparador(GameObject nave, float x)
    {
        Transform t = Objeto("Disparador", x, 1).transform;
        t.parent = nave.transform;
        return t;
    }

    [Fact]
    public void FlechasMuevenEspacioDisparaYLaBalaDestruyeAlEnemigo()
    {
        Moverte nave = Objeto("Nave").AddComponent<Moverte>();
        nave.bala = Modelo("Bala");
        nave.bala.AddComponent<MovimientoBala>();
        Caja(nave.bala, 0.2f, true);
        nave.disparadorA = Disparador(nave.gameObject, -1);
        nave.disparadorB = Disparador(nave.gameObject, 1);
        // One second up-right, then half a second down-left, nets half a second each way. Ending
        // at (4,0,4) means 8 units per second per axis.
        Input.Press(KeyCode.UpArrow);
        Input.Press(KeyCode.RightArrow);
        Engine.Run(1);
        Input.Release(KeyCode.UpArrow);
        Input.Release(KeyCode.RightArrow);
        Input.Press(KeyCode.DownArrow);
        Input.Press(KeyCode.LeftArrow);
        Engine.Run(0.5f);
        Input.Release(KeyCode.DownArrow);
        Input.Release(KeyCode.LeftArrow);
        Engine.Frame();
        Cerca(new Vector3(4, 0, 4), nave.transform.position);

        VidaEnemigo enemigo = Objeto("Enemigo", 4, 24, "enemigo").AddComponent<VidaEnemigo>();
        Caja(enemigo.gameObject, 4);
        enemigo.hp = 2;
        enemigo.spawn = enemigo.transform;
        enemigo.efecto = Modelo("Explosion");
        Input.Press(KeyCode.Space);
        Engine.Run(0.5f);
        Input.Release(KeyCode.Space);
        Assert.Equal(2, Copia.copias.Count);
        // Muzzle A sits at (-1, 1) from the ship at (4, 4), so the bullet starts at (3, 0, 5).
        // After 0.48 s at 20 units per second it is at z = 5 + 9.6.
        Cerca(new Vector3(3, 0, 5 + 0.48f * 20), Copia.copias[0].transform.position);
        Engine.Run(0.5f);
        Assert.Null(GameObject.Find("Bala(Clone)"));
        // Half a second later the bullets have reached the enemy box (z 22 to 26). Its hp of 2 is
        // gone, and the explosion copy sits at (4,0,24).
        Assert.Null(GameObject.Find("Enemigo"));
        Cerca(new Vector3(4, 0, 24), GameObject.Find("Explosion(Clone)").transform.position);
    }

}

public class TorretaTests : Prueba
{
    [Fact]
    public void LaTorretaApuntaDisparaYLaNaveMuereYCargaUI()
    {
        VidaPlayer nave = Objeto("Nave", 10, 0, "personaje").AddComponent<VidaPlayer>();
        Caja(nave.gameObject);
        nave.hpP = 2;
        nave.spawnP = nave.transform;
        nave.efectoP = Modelo("Explosion");
        BalaEnemiga torreta = Objeto("Torreta").AddComponent<BalaEnemiga>();
        torreta.tiempo = 1;
        torreta.bala = Modelo("Bala");
        torreta.bala.AddComponent<DireccionBalaEnemiga>();
        Caja(torreta.bala, 0.2f, true);
        Engine.Frame();
        // One frame turns the turret toward the ship on +X. The first hit lands by 1.6 s and the
        // ship is gone by 2.6 s; UI loads between 4.5 and 4.6 s.
        Cerca(new Vector3(1, 0, 0), torreta.transform.forward);
        Engine.Run(1.6f);
        Assert.Equal(1, nave.hpP);
        Engine.Run(1);
        Assert.False(nave.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Engine.Run(1.9f);
        Assert.Equal("", Escena);
        Engine.Run(0.1f);
        Assert.Equal("UI", Escena);
    }
}
