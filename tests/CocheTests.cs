using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CocheTests
{
	// ---- ActivoPowerUpBoton ----

	static BotonesControlCoche Botones(out CarManager manager)
	{
		Carrera.Nueva();
		manager = new GameObject("CarManager").AddComponent<CarManager>();
		var botones = Host.Spawn<BotonesControlCoche>("BotonPowerUp", b => {
			b.bttnOff.AddComponent<Image>();
			b.powerUpsImg = Imagenes(b, "Pw");
			b.powerUpsImg_MB = Imagenes(b, "PwMB");
		});
		botones.DesactivaInnerImages();
		botones.gameObject.AddComponent<ActivoPowerUpBoton>();
		return botones;
	}

	static GameObject[] Imagenes(BotonesControlCoche b, string nombre)
	{
		var imagenes = new GameObject[3];
		for (int i = 0; i < 3; i++) (imagenes[i] = Host.Child(b.gameObject, nombre + i)).AddComponent<Image>();
		return imagenes;
	}

	static bool Visible(GameObject imagen) { return imagen.GetComponent<Image>().enabled; }

	[Fact]
	public void ActivoPowerUpBoton_ATakenPowerUpShowsTheOffButtonAndItsImage_OtherwiseAllHide()
	{
		var b = Botones(out CarManager cm);
		cm.powerUpCogido = true;
		cm.numeroPowerUp = 2;
		Host.Step();
		Assert.True(Visible(b.bttnOff) && Visible(b.powerUpsImg[2]));
		Assert.False(Visible(b.powerUpsImg[1]) || Visible(b.powerUpsImg_MB[2]));
		cm.powerUpCogido = false;
		Host.Step();
		Assert.False(Visible(b.bttnOff) || Visible(b.powerUpsImg[2]));
	}

	[Fact]
	public void ActivoPowerUpBoton_BikesShowTheBikeImage()
	{
		var b = Botones(out CarManager cm);
		cm.powerUpCogido = true;
		cm.numeroPowerUp = 1;
		Carrera.Motos(() => Host.Step());
		Assert.True(Visible(b.bttnOff) && Visible(b.powerUpsImg_MB[1]));
		Assert.False(Visible(b.powerUpsImg[1]));
	}

	// ---- InMoto ----

	static InMoto Tablero(out carComponent cc, out CarControl control)
	{
		Carrera.Nueva();
		new GameObject("Nivel").AddComponent<IRDSLevelLoadVariables>().selectedCar = "P_Moto";
		var moto = Carrera.Coche("P_Moto(Clone)", true);
		cc = moto.GetComponent<carComponent>();
		control = moto.GetComponent<CarControl>();
		return Host.Spawn<InMoto>("Tablero");
	}

	static void Agujas(InMoto t, float vel, float rpm)
	{
		Assert.Equal(vel, t.vel.transform.localEulerAngles.z, 3);
		Assert.Equal(rpm, t.rpm.transform.localEulerAngles.z, 3);
	}

	[Fact]
	public void InMoto_NeedlesFollowSpeedAndRevolutionsInGearD()
	{
		var t = Tablero(out carComponent cc, out CarControl control);
		cc.velocitat = 20;
		cc.revolutions = 1500;
		control.velocidad = 20;
		Host.Step();
		Agujas(t, 90, 120); // 20 * 6 - 30, 1500 / 10 - 30
	}

	[Fact]
	public void InMoto_NeedlesStopAt210AndRestAtMinus30OutOfGearDOrStopped()
	{
		var t = Tablero(out carComponent cc, out CarControl control);
		cc.velocitat = 50;
		cc.revolutions = 3000;
		control.velocidad = 50;
		Host.Step();
		Agujas(t, 210, 210);
		control.velocidad = -5;
		Host.Step();
		Agujas(t, 330, 330); // -30 reads 330
		control.velocidad = 50;
		Host.Step();
		cc.velocitat = 0;
		Host.Step();
		Agujas(t, 330, 330);
	}

	// ---- Leaning ----

	static Leaning Piloto(out GameObject moto)
	{
		Carrera.Nueva();
		var m = moto = Carrera.Coche("P_Moto(Clone)", true);
		return Host.Spawn<Leaning>("Piloto", l => {
			l.transform.parent = m.transform;
			l.target = Host.Child(m, "Objetivo");
			l.bikeMesh.AddComponent<Animator>();
		});
	}

	static void Ruedas(Leaning l, float grados)
	{
		Assert.Equal(grados, l.steerWheel.transform.localEulerAngles.x, 3);
		Assert.Equal(grados, l.rearWheel.transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void Leaning_FeedsFilteredSpeedAndSteerSpinsTheWheelsAndKeepsRollZero()
	{
		var l = Piloto(out GameObject moto);
		var anim = l.bikeMesh.GetComponent<Animator>();
		var control = moto.GetComponent<CarControl>();
		control.velocidad = 1;
		control.steerInput = 0.04f;
		moto.GetComponent<carComponent>().estoyEnAgua = true;
		l.target.transform.rotation = Quaternion.Euler(10, 20, 30);
		Host.Step();
		Assert.Equal(0.3f, anim.GetFloat("Velocity"), 4); // 0.1 step and 0.2 extra
		Assert.Equal(1.04f, anim.GetFloat("Steer"), 4);
		Assert.True(anim.GetBool("Agua"));
		Ruedas(l, 0.3f);
		Assert.Equal(new Vector3(10, 20, 0), l.transform.eulerAngles);
	}

	[Fact]
	public void Leaning_AISteerDoubles_PauseStopsTheWheels_SpeedPassesThroughZero_LeavingWaterIdles()
	{
		var l = Piloto(out GameObject moto);
		var anim = l.bikeMesh.GetComponent<Animator>();
		var control = moto.GetComponent<CarControl>();
		var cc = moto.GetComponent<carComponent>();
		cc.soyIA = true;
		cc.estoyEnAgua = true;
		control.velocidad = 1;
		control.steerInput = 0.04f;
		Host.Step();
		Assert.Equal(1.08f, anim.GetFloat("Steer"), 4);
		RaceManager.RaceManagerScript.togglePause = true;
		Host.Step();
		Assert.Equal(0.6f, anim.GetFloat("Velocity"), 4);
		Ruedas(l, 0.3f);
		control.velocidad = -1;
		cc.estoyEnAgua = false;
		Host.Step();
		Assert.Equal(0f, anim.GetFloat("Velocity"));
		Assert.False(anim.GetBool("Agua"));
		Assert.Equal("IdleBike_Parado", anim.playingState);
	}

	// ---- BikeWheelCorrection ----

	static BikeWheelCorrection Correccion(out GameObject moto)
	{
		Carrera.Nueva();
		var m = moto = Carrera.Coche("P_Moto(Clone)", true);
		return Host.Spawn<BikeWheelCorrection>("Correccion", b => {
			b.transform.parent = m.transform;
			b.min = 0.2f;
			b.max = 0.8f;
			b.ori = 0.5f;
			b.FRwheel.transform.localPosition = new Vector3(1, 0.4f, 2);
			b.FLwheel.transform.localPosition = new Vector3(-1, 0.4f, 2);
			b.RRwheel.transform.localPosition = new Vector3(1, 0.4f, -2);
			b.RLwheel.transform.localPosition = new Vector3(-1, 0.4f, -2);
		});
	}

	static void Alturas(BikeWheelCorrection b, GameObject moto, float roll, float derecha, float izquierda)
	{
		moto.transform.rotation = Quaternion.Euler(0, 0, roll);
		Host.Step();
		Assert.Equal(new[] { derecha, derecha, izquierda, izquierda },
			new[] { b.FRwheel.transform.localPosition.y, b.RRwheel.transform.localPosition.y, b.FLwheel.transform.localPosition.y, b.RLwheel.transform.localPosition.y });
	}

	[Fact]
	public void BikeWheelCorrection_LeaningRightOrLeftRaisesOnePairAndLowersTheOther()
	{
		var b = Correccion(out GameObject moto);
		Alturas(b, moto, 32, 0.2f, 0.8f);
		Assert.Equal(new Vector3(1, 0.2f, 2), b.FRwheel.transform.localPosition);
		Alturas(b, moto, -35, 0.8f, 0.2f); // reads 325
	}

	[Fact]
	public void BikeWheelCorrection_LeansOnlyAbove30UpTo35OrFrom325Below330_ElseOri()
	{
		var b = Correccion(out GameObject moto);
		Alturas(b, moto, 30, 0.5f, 0.5f);
		Alturas(b, moto, 35, 0.2f, 0.8f);
		Alturas(b, moto, 36, 0.5f, 0.5f);
		Alturas(b, moto, -34, 0.8f, 0.2f); // reads 326
		Alturas(b, moto, -29, 0.5f, 0.5f);
	}

	// ---- RestartRace ----

	/// <summary>Two drivers (the player first, on grid place 2) and a grid of two places 5 units apart.</summary>
	static void Parrilla(out IRDSCarControllerAI jugador, out IRDSCarControllerAI ia)
	{
		Carrera.Nueva();
		jugador = Carrera.Coche("P_Jugador(Clone)", true).GetComponent<IRDSCarControllerAI>();
		ia = Carrera.Coche("IA_1(Clone)", false).GetComponent<IRDSCarControllerAI>();
		jugador.myGridPosition = ia.racePosition = 2;
		ia.myGridPosition = jugador.racePosition = 1;
		var grid = new GameObject("Parrilla");
		for (int i = 0; i < 2; i++)
		{
			Transform sitio = Host.Child(grid, "Sitio" + i).transform;
			sitio.position = new Vector3(0, 0, -5 * i);
			sitio.rotation = Quaternion.Euler(0, 10 * i, 0);
		}
		new GameObject("PlaceCars").AddComponent<IRDSPlaceCars>().gridPositions = grid;
		new GameObject("Reinicio").AddComponent<RestartRace>();
		foreach (var c in new[] { jugador, ia })
		{
			c.transform.position = new Vector3(7, 0, 7);
			c.rigidbody.velocity = c.rigidbody.angularVelocity = Vector3.one;
		}
		Host.Step();
	}

	static void EnSitio(IRDSCarControllerAI c, int sitio)
	{
		Assert.Equal(new Vector3(0, 0, -5 * sitio), c.transform.position);
		Assert.Equal(10 * sitio, c.transform.eulerAngles.y, 3);
		Assert.Equal(Vector3.zero, c.rigidbody.velocity);
		Assert.Equal(Vector3.zero, c.rigidbody.angularVelocity);
	}

	[Fact]
	public void RestartRace_RRegridsThroughTheRacingAIAndResetsTheCamera()
	{
		Parrilla(out var jugador, out var ia);
		IRDSCarCamera.initialViewRequested = false;
		Host.KeyUp(KeyCode.R);
		Host.Step();
		EnSitio(jugador, 1);
		EnSitio(ia, 0);
		Assert.True(IRDSCarCamera.initialViewRequested);
	}

	[Fact]
	public void RestartRace_SpaceListsEachDriverWithGridAndRacePosition()
	{
		Parrilla(out var jugador, out var ia);
		TextWriter antes = Console.Error;
		var salida = new StringWriter();
		Console.SetError(salida);
		try
		{
			Host.KeyUp(KeyCode.Space);
			Host.Step();
		}
		finally { Console.SetError(antes); }
		Assert.Contains("P_Jugador  2 1", salida.ToString());
		Assert.Contains("IA_1  1 2", salida.ToString());
	}

	[Fact]
	public void RestartRace_YPutsEachCarOnTheNextGridPlaceInFoundOrderStillsItAndRestartsTheStatistics()
	{
		Parrilla(out var jugador, out var ia);
		Host.KeyUp(KeyCode.Y);
		Host.Step();
		EnSitio(jugador, 0);
		EnSitio(ia, 1);
		Assert.Equal(2, jugador.racePosition);
		Assert.Equal(1, ia.racePosition);
	}
}
