/*
 * Tests three separate rules: how Coche instances order, how an ISN_Singleton type finds or
 * creates its single instance and gives it up, and what UnsupportedAppStateClient does with its
 * calls and its message.
 */
using System;
using GooglePlayGames.Native;
using UnityEngine;
using Xunit;

public class ReglasTests
{
	// ISN_Singleton is abstract and the game has no subclass. Each type keeps its own statics, and destroying
	// or quitting shuts a type's singleton for good, so each case has its own type.
	class Servicio : ISN_Singleton<Servicio> { }
	class ServicioEnEscena : ISN_Singleton<ServicioEnEscena> { }
	class ServicioDestruido : ISN_Singleton<ServicioDestruido> { }

	[Fact]
	public void CocheCompareTo_ANullCarSortsAfterAndAnyTwoCarsCompareEqual()
	{
		var rapido = new Coche(1, "Rojo", "Rapido", 900, 1, 1, 1, 1, 1, 1, 1, 5, 5, 5, 5, 5, 5);
		var lento = new Coche(2, "Azul", "Lento", 100, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1);
		// A null car sorts after any car (-1), and two cars with different values all through
		// still compare as equal.
		Assert.Equal(-1, rapido.CompareTo(null));
		Assert.Equal(0, rapido.CompareTo(lento));
		Assert.Equal(0, lento.CompareTo(rapido));
	}

	[Fact]
	public void ISNSingleton_FindsTheSceneOneOrCreatesOneNamedAfterItsType_NullAfterQuittingOrDestroying()
	{
		Host.Reset();
		var enEscena = new GameObject("Servicios").AddComponent<ServicioEnEscena>();
		Assert.Same(enEscena, ServicioEnEscena.instance);
		// With no component of this type in the scene, instance creates one on an object named
		// after the type, and later reads return that same one.
		Servicio creado = Servicio.instance;
		Assert.Equal("Servicio", creado.name);
		Assert.Same(creado, Servicio.instance);
		Assert.Single(GameObject.FindObjectsOfType(typeof(Servicio)));
		// After quitting, instance reads as null.
		Application.Quit();
		Assert.True(Servicio.instance == null);

		// Reading instance here creates the object; destroying it and stepping leaves instance
		// null and nothing of the type in the scene.
		UnityEngine.Object.Destroy(ServicioDestruido.instance.gameObject);
		Host.Step();
		Assert.True(ServicioDestruido.instance == null);
		Assert.Empty(GameObject.FindObjectsOfType(typeof(ServicioDestruido)));
	}

	[Fact]
	public void UnsupportedAppStateClient_ThrowsNotImplementedWithItsMessage_RefusesANullMessage()
	{
		var cliente = new UnsupportedAppStateClient("Sin partidas guardadas");
		Assert.Equal("Sin partidas guardadas", Assert.Throws<NotImplementedException>(() => cliente.LoadState(0, null)).Message);
		Assert.Equal("Sin partidas guardadas", Assert.Throws<NotImplementedException>(() => cliente.UpdateState(0, new byte[1], null)).Message);
		// A null message is refused at construction with ArgumentNullException.
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}
}
