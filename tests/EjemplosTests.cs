using UnityEngine;
using Xunit;

public class EjemplosDeMovimientoTests : Prueba
{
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
        m.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        Engine.Run(1);
        Cerca(new Vector3(2, 0, 0), m.transform.position);
    }

    [Fact]
    public void MovimientoflechaAvanzaSoloConLaFlecha()
    {
        Movimientoflecha m = Objeto("Flecha").AddComponent<Movimientoflecha>();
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
        Assert.Equal(3, Salida(() => Engine.Run(0.06f)).Split("la condicion es 1").Length - 1);
        si.condicion = 2;
        Assert.Equal("", Salida(() => Engine.Run(0.06f)));
    }
}
