/*
 * Tests the race-track pieces of a Unity game one behaviour at a time: power-up boxes, oil, water,
 * ice shots and blocks, tires, wings, ground sensors and small effects. Each test rebuilds a race
 * through Carrera.Nueva and adds cars from Carrera.Coche. It then fires physics callbacks by name
 * with SendMessage and advances time with Host.Step or Host.Run before asserting. Shared statics
 * such as GameManager.Sonido_Status, GameManager.tiempoHieloMax, GameManager.camaraGuardada and
 * StartGame.MiniBikers are put back in finally blocks, so one test's settings do not reach the
 * next.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Builds a race level as its scene would: the race logic object and the cars.</summary>
static class Carrera
{
	/// <summary>Empties the world and puts "Logica_Juego/RaceManager" in it.</summary>
	public static RaceManager Nueva()
	{
		Host.Reset();
		// Each race starts with sound on, because GameManager.Sonido_Status is static and a test
		// that switched it off could otherwise leak into this one.
		GameManager.Sonido_Status = true;
		// The RaceManager is returned so tests can read the counters and flags it keeps, such as
		// logroAqua and logroBuenConductor.
		return Host.Child(new GameObject("Logica_Juego"), "RaceManager").AddComponent<RaceManager>();
	}

	/// <summary>A car as a root object with its driver: the player's (layer 31, tagged "Player") or an AI's (layer 8).</summary>
	public static GameObject Coche(string nombre, bool jugador)
	{
		var go = new GameObject(nombre) { layer = jugador ? 31 : 8, tag = jugador ? "Player" : "Untagged" };
		// soyIA is set to the opposite of jugador, so the AI flag on carComponent always agrees
		// with the layer chosen above.
		go.AddComponent<carComponent>().soyIA = !jugador;
		go.AddComponent<CarControl>();
		// The Rigidbody and Collider let a test hand the car to trigger and collision callbacks
		// and then read its drag and angular velocity.
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		go.AddComponent<IRDSCarControllerAI>();
		return go;
	}

	/// <summary>Runs a step in the bike edition, then goes back to the car edition.</summary>
	public static void Motos(System.Action prueba)
	{
		StartGame.MiniBikers = true;
		// The finally puts the car edition back even when an assertion inside prueba fails, so the
		// static flag cannot carry over to later tests.
		try { prueba(); } finally { StartGame.MiniBikers = false; }
	}
}

public class PistaTests
{
	/// <summary>Records the messages a car is sent.</summary>
	class Receptor : MonoBehaviour
	{
		/// <summary>
		/// Messages are stored in arrival order, and the ice tests compare the whole list, so order
		/// matters; the handlers can stay private because SendMessage finds methods by name.
		/// </summary>
		public List<string> recibidos = new List<string>();
		void reciboHieloDeOponente(string n) { recibidos.Add("hielo " + n); }
		void reciboVenganza(string n) { recibidos.Add("venganza " + n); }
		void iceHit() { recibidos.Add("iceHit"); }
		void tireHit() { recibidos.Add("tireHit"); }
	}

	// ---- powUpCube ----

	static powUpCube Caja()
	{
		Carrera.Nueva();
		var caja = Host.Spawn<powUpCube>("PowerUp", c => {
			// Each of these three parts gets a MeshRenderer because Visible reads renderer.enabled
			// on all of them.
			foreach (Transform t in new[] { c.frame, c.questionMark, c.shadow }) t.gameObject.AddComponent<MeshRenderer>();
			c.powCogido.clip = new AudioClip("Cogido");
			c.PwSounds = new[] { new AudioClip("Pw0"), new AudioClip("Pw1") };
			c.gameObject.AddComponent<AudioSource>();
			// The glow is started here so that Visible(caja, true) already holds before any
			// pickup.
			c.glowFx.Play();
		});
		// One step runs the box's first frame before the test sends anything to it.
		Host.Step();
		return caja;
	}

	/// <summary>
	/// Checks the three renderers, the collider, the sphere object and the glow together, so a
	/// pickup must hide every one of them and a respawn must bring every one back.
	/// </summary>
	static void Visible(powUpCube c, bool v)
	{
		Assert.Equal(v, c.frame.renderer.enabled);
		Assert.Equal(v, c.questionMark.renderer.enabled);
		Assert.Equal(v, c.shadow.renderer.enabled);
		Assert.Equal(v, c.powUpCollider.enabled);
		Assert.Equal(v, c.esferaPow.gameObject.activeSelf);
		Assert.Equal(v, c.glowFx.isPlaying);
	}

	[Fact]
	public void PowUpCube_ACarTakesTheBoxAndItComesBack3sLater()
	{
		var caja = Caja();
		// The AI car is on layer 8, so its collider is one that may take the box.
		caja.SendMessage("OnTriggerEnter", Carrera.Coche("IA_1", false).GetComponent<Collider>());
		Assert.True(caja.powCogido.isPlaying);
		Visible(caja, false);
		// At 2.9 s the box is still hidden and at 3.1 s it is back, which pins the respawn delay
		// between those two times.
		Host.Run(2.9f);
		Visible(caja, false);
		Host.Run(0.2f);
		Visible(caja, true);
	}

	[Fact]
	public void PowUpCube_OnlyLayers31And8TakeIt()
	{
		var caja = Caja();
		// A bare object is on the default layer, so the box ignores it and stays visible.
		caja.SendMessage("OnTriggerEnter", new GameObject("Piedra").AddComponent<Collider>());
		Visible(caja, true);
		caja.SendMessage("OnTriggerEnter", Carrera.Coche("P_Jugador(Clone)", true).GetComponent<Collider>());
		Visible(caja, false);
	}

	[Fact]
	public void PowUpCube_PickupSoundFollowsTheFlagAndSonidoPwPlaysThePickedClipOnlyWithTheFlagOn()
	{
		var caja = Caja();
		try
		{
			GameManager.Sonido_Status = false;
			// The flag is read again each frame: one step after turning it off the pickup
			// AudioSource is disabled, and one step after turning it back on it is enabled.
			Host.Step();
			Assert.False(caja.powCogido.enabled);
			// SonidoPw(1) picks PwSounds[1], the clip named Pw1; with the flag off the box's
			// AudioSource stays silent.
			caja.SonidoPw(1);
			Assert.False(caja.audio.isPlaying);
			GameManager.Sonido_Status = true;
			Host.Step();
			Assert.True(caja.powCogido.enabled);
			caja.SonidoPw(1);
			Assert.Equal("Pw1", caja.audio.clip.name);
			Assert.True(caja.audio.isPlaying);
		}
		finally { GameManager.Sonido_Status = true; }
	}

	// ---- aceiteScript ----

	static aceiteScript Aceite()
	{
		Carrera.Nueva();
		// The skid clip is set so that pilotoEnAceite.isPlaying can show whether a contact made
		// the patch react.
		return Host.Spawn<aceiteScript>("Aceite", a => a.pilotoEnAceite.clip = new AudioClip("Patina"));
	}

	[Fact]
	public void Aceite_ACarSpinsGetsTheOilFlagAndLeavesWithDrag0()
	{
		var aceite = Aceite();
		var coche = Carrera.Coche("IA_1", false);
		var cc = coche.GetComponent<carComponent>();
		// Tm_aceite starts at 4 so that its reset to 0 on entry is visible.
		cc.Tm_aceite = 4;
		// A drag of 2 likewise makes the drop to 0 on exit visible.
		coche.rigidbody.drag = 2;
		aceite.SendMessage("OnTriggerEnter", coche.GetComponent<Collider>());
		Assert.True(cc.hePisadoAceite);
		Assert.Equal(0f, cc.Tm_aceite);
		Assert.False(cc.hePisadoMantequilla);
		Assert.Equal(800f, coche.rigidbody.angularVelocity.y, 3); // 40000 up for one 0.02 s step, mass 1
		Assert.True(aceite.pilotoEnAceite.isPlaying);
		aceite.SendMessage("OnTriggerExit", coche.GetComponent<Collider>());
		Assert.Equal(0f, coche.rigidbody.drag);
	}

	[Fact]
	public void Aceite_AnyRigidbodySpinsButOnlyCarsGetFlags_NoRigidbodyNothing()
	{
		var aceite = Aceite();
		var muro = new GameObject("Muro").AddComponent<Collider>();
		// A collider without a Rigidbody leaves the patch silent on both enter and exit.
		aceite.SendMessage("OnTriggerEnter", muro);
		aceite.SendMessage("OnTriggerExit", muro);
		Assert.False(aceite.pilotoEnAceite.isPlaying);
		var caja = new GameObject("Caja");
		caja.AddComponent<Rigidbody>();
		aceite.SendMessage("OnTriggerEnter", caja.AddComponent<Collider>());
		// The same 800 as the car: the box keeps its default mass, so the spin does not depend on
		// the contact being a car.
		Assert.Equal(800f, caja.rigidbody.angularVelocity.y, 3);
		Assert.True(aceite.pilotoEnAceite.isPlaying);
	}

	[Fact]
	public void Aceite_BikesGetButterAndLeaveWithDrag03()
	{
		var aceite = Aceite();
		// The object is a player car; only the bike-edition flag set by Carrera.Motos makes the
		// patch treat it as a bike.
		var moto = Carrera.Coche("P_Moto(Clone)", true);
		var cc = moto.GetComponent<carComponent>();
		// Tm_mantequilla starts at 4 so its reset to 0 is visible; hePisadoAceite staying false
		// shows bikes get the butter flag instead of the oil flag.
		cc.Tm_mantequilla = 4;
		Carrera.Motos(() => {
			aceite.SendMessage("OnTriggerEnter", moto.GetComponent<Collider>());
			aceite.SendMessage("OnTriggerExit", moto.GetComponent<Collider>());
		});
		Assert.True(cc.hePisadoMantequilla);
		Assert.Equal(0f, cc.Tm_mantequilla);
		Assert.False(cc.hePisadoAceite);
		Assert.Equal(0.3f, moto.rigidbody.drag);
	}

	[Fact]
	public void Aceite_SizeAddsToXAndZAndTimeSetsTheParticlesLifetime()
	{
		var aceite = Aceite();
		// nivelAceite_Size adds to the starting scale of 1 on x and z, so 0.5 gives 1.5 there
		// while y stays 1.
		aceite.nivelAceite_Size(0.5f);
		aceite.nivelAceite_Time(7f);
		Assert.Equal(new Vector3(1.5f, 1, 1.5f), aceite.transform.localScale);
		Assert.Equal(7f, aceite.aceiteParticles.startLifetime);
	}

	// ---- agua, waterSplash ----

	[Fact]
	public void Agua_ThePlayerLeavingCountsForTheAchievementAndEveryCarIsRestored()
	{
		var rm = Carrera.Nueva();
		var charco = new GameObject("Agua").AddComponent<agua>();
		var jugador = Carrera.Coche("P_Jugador(Clone)", true);
		var ia = Carrera.Coche("IA_1(Clone)", false);
		var cc = jugador.GetComponent<carComponent>();
		// These flags, the 0.2 height and the drag of 3 are what leaving the water must undo.
		cc.Estoy_chafado = cc.sonidoApiDone = true;
		jugador.transform.localScale = ia.transform.localScale = new Vector3(1, 0.2f, 1);
		jugador.rigidbody.drag = 3;
		Host.Step();
		// The contact is a child wheel, yet the test expects the root car restored and the count
		// raised, so a wheel's contact counts as its car's.
		charco.SendMessage("OnCollisionExit", new Collision(Host.Child(jugador, "Rueda")));
		Assert.Equal(1, rm.logroAqua);
		Assert.Equal(Vector3.one, jugador.transform.localScale);
		Assert.False(cc.Estoy_chafado || cc.sonidoApiDone);
		Assert.Equal(0f, jugador.rigidbody.drag);
		// An AI car leaving is restored as well, but logroAqua stays at 1 because only the
		// player's exit counts.
		charco.SendMessage("OnCollisionExit", new Collision(ia));
		Assert.Equal(1, rm.logroAqua);
		Assert.Equal(Vector3.one, ia.transform.localScale);
		// In the bike edition the drag left after the water is 0.3, not the car edition's 0.
		Carrera.Motos(() => charco.SendMessage("OnCollisionExit", new Collision(ia)));
		Assert.Equal(0.3f, ia.rigidbody.drag);
	}

	static waterSplash Charco()
	{
		Carrera.Nueva();
		var charco = new GameObject("Charco").AddComponent<waterSplash>();
		// Splashes are spawned from this prefab, so each shows up as a Salpicon(Clone) object that
		// Salpicones counts.
		charco.splashObject = Host.MakePrefab(new GameObject("Salpicon"));
		Host.Step();
		return charco;
	}

	static int Salpicones()
	{
		return System.Array.FindAll(GameObject.FindObjectsOfType(typeof(GameObject)), o => o.name == "Salpicon(Clone)").Length;
	}

	[Fact]
	public void WaterSplash_OneSplashPerVehicleEntering()
	{
		var charco = Charco();
		var coche = Carrera.Coche("IA_1(Clone)", false);
		var delante = Host.Child(coche, "RuedaD").AddComponent<Collider>();
		var detras = Host.Child(coche, "RuedaT").AddComponent<Collider>();
		// Two wheels of the same car enter and only one splash appears: the vehicle is recorded on
		// its first entry.
		charco.SendMessage("OnTriggerEnter", delante);
		charco.SendMessage("OnTriggerEnter", detras);
		Assert.Equal(1, Salpicones());
		// After one wheel exits, the other wheel entering splashes again, so an exit clears the
		// car's record even while another of its colliders is still inside.
		charco.SendMessage("OnTriggerExit", delante);
		charco.SendMessage("OnTriggerEnter", detras);
		Assert.Equal(2, Salpicones());
	}

	[Fact]
	public void WaterSplash_SoundOffStillRecordsTheVehicle_ThePresetNamesNeverSplash()
	{
		var charco = Charco();
		var coche = Carrera.Coche("IA_1(Clone)", false).GetComponent<Collider>();
		try
		{
			// With sound off the entry makes no splash but still records the car, so the second
			// entry with sound on makes none either.
			GameManager.Sonido_Status = false;
			charco.SendMessage("OnTriggerEnter", coche);
		}
		finally { GameManager.Sonido_Status = true; }
		charco.SendMessage("OnTriggerEnter", coche);
		Assert.Equal(0, Salpicones());
		// A vehicle named MINIBIKER_SWIM makes no splash on either entry, even with an exit in
		// between.
		var nadador = Carrera.Coche("MINIBIKER_SWIM", false).GetComponent<Collider>();
		charco.SendMessage("OnTriggerEnter", nadador);
		charco.SendMessage("OnTriggerExit", nadador);
		charco.SendMessage("OnTriggerEnter", nadador);
		Assert.Equal(0, Salpicones());
	}

	// ---- ice, iceBlock, iceBlock_Faces ----

	static ice Bala()
	{
		return Host.Spawn<ice>("Hielo", i => {
			i.cubito = i.gameObject;
			i.cubohielo = Host.MakePrefab(new GameObject("BloqueHielo"));
			// esUnaBala marks the shot that flies; Bala leaves building the race to the caller.
			i.esUnaBala = true;
		});
	}

	[Fact]
	public void Ice_TheBulletMoves2UnitsForwardEachPhysicsStep()
	{
		Carrera.Nueva();
		var bala = Bala();
		// Turned 90 degrees about y, the shot's forward is +x; five 0.02 s steps at 2 units each
		// give x = 10.
		bala.transform.rotation = Quaternion.Euler(0, 90, 0);
		var cubo = Bala();
		// With esUnaBala cleared the same kind of object stays at the origin.
		cubo.esUnaBala = false;
		for (int i = 0; i < 5; i++) Host.Step(0.02f);
		Assert.Equal(new Vector3(10, 0, 0), bala.transform.position);
		Assert.Equal(Vector3.zero, cubo.transform.position);
	}

	[Fact]
	public void Ice_AHitOnLayer31TellsWhoThrewItFreezesTheCarAndDestroysTheShot()
	{
		Carrera.Nueva();
		var jugador = Carrera.Coche("P_Jugador(Clone)", true);
		var r = jugador.AddComponent<Receptor>();
		var bala = Bala();
		Host.Step();
		// The thrower and the revenge target are set before the hit, and the car receives them in
		// that order, followed by iceHit.
		bala.heSidolanzadoPor("IA_1");
		bala.hayVenganzaHacia("IA_2");
		bala.SendMessage("OnCollisionEnter", new Collision(jugador));
		Assert.Equal(new[] { "hielo IA_1", "venganza IA_2", "iceHit" }, r.recibidos);
		// The block is spawned from cubohielo as the car's first child.
		Assert.Equal("BloqueHielo(Clone)", jugador.transform.GetChild(0).name);
		// The shot goes at the end of the frame, so only after one step does the == null check on
		// it hold.
		Host.Step();
		Assert.True(bala == null);
	}

	[Fact]
	public void Ice_OnBikesNoBlock_NoRevengeUnlessSet_OtherContactsDestroyTheShot()
	{
		Carrera.Nueva();
		var jugador = Carrera.Coche("P_Jugador(Clone)", true);
		var r = jugador.AddComponent<Receptor>();
		// In the bike edition no block is added, and without hayVenganzaHacia no revenge message
		// is sent; the thrower's name is empty because heSidolanzadoPor was never called.
		Carrera.Motos(() => Bala().SendMessage("OnCollisionEnter", new Collision(jugador)));
		Assert.Equal(new[] { "hielo ", "iceHit" }, r.recibidos);
		Assert.Equal(0, jugador.transform.childCount);

		var suelo = new GameObject("Suelo");
		var enJugador = Bala();
		var contraMuro = Bala();
		var quieta = Bala();
		var saliendo = Bala();
		// Staying on and leaving the player keep the shot alive; hitting a scenario-tagged object,
		// or staying on or leaving any other object, destroys it by the next step.
		enJugador.SendMessage("OnCollisionStay", new Collision(jugador));
		enJugador.SendMessage("OnCollisionExit", new Collision(jugador));
		contraMuro.SendMessage("OnCollisionEnter", new Collision(new GameObject("Muro") { tag = "scenario" }));
		quieta.SendMessage("OnCollisionStay", new Collision(suelo));
		saliendo.SendMessage("OnCollisionExit", new Collision(suelo));
		Host.Step();
		Assert.True(enJugador != null);
		Assert.True(contraMuro == null && quieta == null && saliendo == null);
	}

	[Fact]
	public void IceBlock_ClosesAfterTiempoHieloMaxAndItsParentGoes03sLater()
	{
		Carrera.Nueva();
		float antes = GameManager.tiempoHieloMax;
		try
		{
			// tiempoHieloMax is read when the block starts: it is 2 during the first step and
			// changed to 10 right after, yet the block still closes near 2 s.
			GameManager.tiempoHieloMax = 2f;
			var cubo = new GameObject("BloqueHielo(Clone)");
			var pieza = Host.Child(cubo, "Bloque");
			var anim = pieza.AddComponent<Animator>();
			pieza.AddComponent<iceBlock>();
			Host.Step();
			GameManager.tiempoHieloMax = 10f;
			Assert.True(anim.GetBool("hit"));
			// At 1.9 s the hit flag is still set and at 2.1 s it is cleared; the parent block
			// object stays until 0.3 s later.
			Host.Run(1.9f);
			Assert.True(anim.GetBool("hit"));
			Host.Run(0.2f);
			Assert.False(anim.GetBool("hit"));
			Assert.True(cubo != null);
			Host.Run(0.3f);
			Assert.True(cubo == null);
		}
		finally { GameManager.tiempoHieloMax = antes; }
	}

	[Fact]
	public void IceBlockFaces_TwoSidedOnlyInCameraMode3OnThePlayersOwnCar()
	{
		Carrera.Nueva();
		var normal = new Mesh("Normal");
		var doble = new Mesh("DosCaras");
		// Each call builds a new car, parents a faces object to it, and returns the MeshFilter the
		// test reads the chosen mesh from.
		System.Func<string, bool, MeshFilter> bloque = (coche, jugador) => Host.Spawn<iceBlock_Faces>("Caras", f => {
			f.transform.parent = Carrera.Coche(coche, jugador).transform;
			f.meshNormal = normal;
			f.mesh2Sided = doble;
		}).bloqueHielo.AddComponent<MeshFilter>();
		var enJugador = bloque("P_Jugador(Clone)", true);
		var enIA = bloque("IA_1(Clone)", false);
		int antes = GameManager.camaraGuardada;
		try
		{
			// Mode 3 gives the two-sided mesh only on the player's car; the AI car keeps the
			// normal mesh.
			GameManager.camaraGuardada = 3;
			Host.Step();
			Assert.Same(doble, enJugador.mesh);
			Assert.Same(normal, enIA.mesh);
			// The choice is made again each step, so leaving mode 3 puts the normal mesh back.
			GameManager.camaraGuardada = 0;
			Host.Step();
			Assert.Same(normal, enJugador.mesh);
		}
		finally { GameManager.camaraGuardada = antes; }
	}

	// ---- tire ----

	static tire Neumatico()
	{
		// The tire is its own neumatico object, so destroying that object destroys the script the
		// test holds.
		return Host.Spawn<tire>("Neumatico", t => t.neumatico = t.gameObject);
	}

	[Fact]
	public void Tire_SurvivesRebotesMaxBouncesAndGoesOnTheNext()
	{
		Carrera.Nueva();
		var rueda = Neumatico();
		// With a limit of 2 the ground and a car both count as bounces and the tire survives them;
		// the third contact destroys it.
		rueda.rebotes_Nivel(2);
		rueda.SendMessage("OnCollisionEnter", new Collision(new GameObject("Suelo")));
		rueda.SendMessage("OnCollisionEnter", new Collision(Carrera.Coche("IA_1(Clone)", false)));
		Host.Step();
		Assert.True(rueda != null);
		rueda.SendMessage("OnCollisionEnter", new Collision(new GameObject("Suelo")));
		Host.Step();
		Assert.True(rueda == null);
	}

	[Fact]
	public void Tire_LimitsDestroyItAtOnceAndSizeAddsEachCall()
	{
		Carrera.Nueva();
		var rueda = Neumatico();
		rueda.rebotes_Nivel(5);
		// An object tagged Limites destroys the tire on the first contact, however many bounces
		// remain.
		rueda.SendMessage("OnCollisionEnter", new Collision(new GameObject("Borde") { tag = "Limites" }));
		var grande = Neumatico();
		// Each call adds to the current scale: 1 + 0.5 + 0.5 = 2 on every axis.
		grande.tamanyo_Nivel(0.5f);
		grande.tamanyo_Nivel(0.5f);
		Host.Step();
		Assert.True(rueda == null);
		Assert.Equal(new Vector3(2, 2, 2), grande.transform.localScale);
	}

	[Fact]
	public void Tire_APlayerHitByItsOwnTireAddsProgressWhileBelowTarget_32Or30ForBikes()
	{
		Carrera.Nueva();
		// Thirty-eight entries make indexes 30 and 32 exist; each is built with 2, the value the
		// progress stops at below.
		GameManager.listaLogros.Clear();
		for (int i = 0; i < 38; i++) GameManager.listaLogros.Add(new Logro("", "", 2, false));
		var jugador = Carrera.Coche("P_Jugador(Clone)", true);
		var r = jugador.AddComponent<Receptor>();
		System.Action<string> golpe = lanzador => {
			var t = Neumatico();
			t.heSidoLanzadoPor(lanzador);
			t.SendMessage("OnCollisionEnter", new Collision(jugador));
		};
		// A tire thrown by another car adds no progress to entry 32.
		golpe("IA_1(Clone)");
		Assert.Equal(0, StartGame.leeProgresoDelLogro(32));
		// Three hits from the player's own tires raise entry 32 only to 2.
		for (int i = 0; i < 3; i++) golpe(jugador.name);
		Assert.Equal(2, StartGame.leeProgresoDelLogro(32));
		// In the bike edition the same hit counts towards entry 30 instead.
		Carrera.Motos(() => golpe(jugador.name));
		Assert.Equal(1, StartGame.leeProgresoDelLogro(30));
		Host.Step();
		// Every one of the five hits sends tireHit, counted or not, and after the step every tire
		// has been destroyed.
		Assert.Equal(5, r.recibidos.FindAll(m => m == "tireHit").Count);
		Assert.Empty(GameObject.FindObjectsOfType(typeof(tire)));
	}

	// ---- aleronScript ----

	static GameObject Aleron(GameObject coche)
	{
		var aleron = Host.Child(coche, "Aleron");
		// The wing sits at (0, 1, -2) under the car, which is used below to check the loose copy's
		// world position.
		aleron.transform.localPosition = new Vector3(0, 1, -2);
		aleron.AddComponent<aleronScript>();
		return aleron;
	}

	[Fact]
	public void Aleron_AHitFromLayer31LeavesAFreeWingThatGoesAway()
	{
		Carrera.Nueva();
		var coche = Carrera.Coche("P_Jugador(Clone)", true);
		coche.transform.position = new Vector3(3, 0, 0);
		var aleron = Aleron(coche);
		Host.Step();
		// A contact from any layer 31 object, here not a car, detaches the wing: the original is
		// deactivated and a copy named Aleron(Clone) takes its place.
		aleron.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rival") { layer = 31 }));
		Assert.False(aleron.activeSelf);
		var suelto = GameObject.Find("Aleron(Clone)");
		Assert.True(suelto.transform.parent == null);
		// The car at (3, 0, 0) plus the local (0, 1, -2) gives (3, 1, -2); the copy keeps that
		// world position with no parent.
		Assert.Equal(new Vector3(3, 1, -2), suelto.transform.position);
		Assert.True(suelto.GetComponent<Rigidbody>() != null);
		Assert.True(suelto.GetComponent<DestroyThisTimed>() != null);
		Host.Step();
		// DontRequireReceiver keeps the call from raising an error if the copy has no handler;
		// either way a scenario hit must not spawn a further copy.
		suelto.SendMessage("OnCollisionEnter", new Collision(new GameObject("Muro") { tag = "scenario" }), SendMessageOptions.DontRequireReceiver);
		Assert.True(suelto.activeSelf);
		Assert.True(GameObject.Find("Aleron(Clone)(Clone)") == null);
		// DestroyThisTimed removes the copy within 5.1 s.
		Host.Run(5.1f);
		Assert.True(GameObject.Find("Aleron(Clone)") == null);
	}

	[Fact]
	public void Aleron_ScenarioDetachesIt_OtherContactsDoNot()
	{
		Carrera.Nueva();
		var aleron = Aleron(Carrera.Coche("IA_1(Clone)", false));
		// A layer 8 car and an untagged object leave the wing on; a scenario-tagged object
		// detaches it.
		aleron.SendMessage("OnCollisionEnter", new Collision(Carrera.Coche("IA_2(Clone)", false)));
		aleron.SendMessage("OnCollisionEnter", new Collision(new GameObject("Suelo")));
		Assert.True(aleron.activeSelf);
		aleron.SendMessage("OnCollisionEnter", new Collision(new GameObject("Muro") { tag = "scenario" }));
		Assert.False(aleron.activeSelf);
		Assert.True(GameObject.Find("Aleron(Clone)") != null);
	}

	// ---- sensor, sensorPianos, cesped ----

	static Collider Suelo(string material)
	{
		var c = new GameObject("Suelo").AddComponent<Collider>();
		// With no material name the collider has no shared material, the case the sensor test uses
		// for a missing material.
		if (material != null) c.sharedMaterial = new PhysicMaterial(material);
		return c;
	}

	static void Entradas(IRDSCarControllInput i, float acelerador, float freno, float frenoMano)
	{
		// The three inputs are compared as one array so a failure shows all three values.
		Assert.Equal(new[] { acelerador, freno, frenoMano }, new[] { i.getThrottleInput(), i.getBrakeInput(), i.getHandBrakeInput() });
	}

	static sensor Sensor(GameObject coche)
	{
		coche.AddComponent<IRDSCarControllInput>();
		// The input component goes on the root and the sensor on a child; the step runs the
		// sensor's first frame.
		var s = Host.Child(coche, "Sensor").AddComponent<sensor>();
		Host.Step();
		return s;
	}

	[Fact]
	public void Sensor_TheMaterialUnderThePlayersCarSetsItsAIInputs()
	{
		var rm = Carrera.Nueva();
		var coche = Carrera.Coche("P_Jugador(Clone)", true);
		var s = Sensor(coche);
		var input = coche.GetComponent<IRDSCarControllInput>();
		var cc = coche.GetComponent<carComponent>();
		// OffroadTrack sets throttle 0, brake 1 and hand brake 1, marks the car as in water and
		// clears the good-driver flag.
		s.SendMessage("OnTriggerStay", Suelo("OffroadTrack"));
		Entradas(input, 0, 1, 1);
		Assert.True(cc.estoyEnAgua);
		Assert.False(rm.logroBuenConductor);
		rm.logroBuenConductor = true;
		// A name with the " (Instance)" suffix still matches, here grass: throttle 0.5, no brakes,
		// out of water, and the flag cleared again.
		s.SendMessage("OnTriggerStay", Suelo("Grass (Instance)"));
		Entradas(input, 0.5f, 0, 0);
		Assert.False(cc.estoyEnAgua);
		Assert.False(rm.logroBuenConductor);
		cc.estoyEnAgua = true;
		// TrackMaterial gives full throttle and also clears the water flag.
		s.SendMessage("OnTriggerStay", Suelo("TrackMaterial"));
		Entradas(input, 1, 0, 0);
		Assert.False(cc.estoyEnAgua);
	}

	[Fact]
	public void Sensor_OnlyPCarsLoseTheAchievement_UnknownOrNoMaterialChangesNothing()
	{
		var rm = Carrera.Nueva();
		var coche = Carrera.Coche("IA_1(Clone)", false);
		var s = Sensor(coche);
		var input = coche.GetComponent<IRDSCarControllInput>();
		// On an AI car, grass and offroad leave logroBuenConductor set; the flag is lost only on
		// the player's car.
		s.SendMessage("OnTriggerStay", Suelo("Grass"));
		s.SendMessage("OnTriggerStay", Suelo("OffroadTrack (Instance)"));
		Assert.True(rm.logroBuenConductor);
		// An unknown material name and a missing material leave the inputs where the offroad
		// contact put them.
		s.SendMessage("OnTriggerStay", Suelo("Hielo"));
		s.SendMessage("OnTriggerStay", Suelo(null));
		Entradas(input, 0, 1, 1);
		Assert.True(coche.GetComponent<carComponent>().estoyEnAgua);
	}

	[Fact]
	public void SensorPianos_SparksPlayOverAPianoAndStopOtherwise_NothingWithoutACurrentCar()
	{
		Carrera.Nueva();
		var coche = Carrera.Coche("P_Jugador(Clone)", true);
		// The car at y 2 with the sensor 1 below places the sensor at world y 1, over the flat
		// piano at the origin.
		coche.transform.position = new Vector3(0, 2, 0);
		var chispas = Host.Child(coche, "Sparks").AddComponent<ParticleSystem>();
		var s = Host.Child(coche, "Sensor");
		s.transform.localPosition = new Vector3(0, -1, 0);
		s.AddComponent<sensorPianos>();
		var piano = new GameObject("Piano") { tag = "piano" };
		piano.transform.localScale = new Vector3(4, 0.2f, 4);
		piano.AddComponent<Collider>();
		// No callback is sent: the sensor finds the piano on its own each step, a piano tag starts
		// the sparks and losing the tag stops them.
		Host.Step();
		Assert.True(chispas.isPlaying);
		piano.tag = "Untagged";
		Host.Step();
		Assert.False(chispas.isPlaying);
		piano.tag = "piano";
		Host.Step();
		// A deactivated piano also stops the sparks.
		piano.SetActive(false);
		Host.Step();
		Assert.False(chispas.isPlaying);
		chispas.Play();
		// Once the car is no longer tagged Player, steps leave the sparks as they are, here
		// playing after the manual Play.
		coche.tag = "Untagged";
		Host.Step();
		Assert.True(chispas.isPlaying);
	}

	[Fact]
	public void Cesped_ContactSetsTheGrassFlagAndLeavingClearsIt()
	{
		Carrera.Nueva();
		var hierba = new GameObject("Cesped").AddComponent<cesped>();
		var coche = new Collision(Carrera.Coche("IA_1(Clone)", false));
		// enCesped is a static on CarMain, so contact and exit set and clear one shared flag, not
		// one per car.
		hierba.SendMessage("OnCollisionEnter", coche);
		Assert.True(CarMain.enCesped);
		hierba.SendMessage("OnCollisionExit", coche);
		Assert.False(CarMain.enCesped);
	}

	// ---- shieldSpawn, Rotate, ragdollForce, playAnimation, starAnims ----

	[Fact]
	public void ShieldSpawn_GrowsToItsTargetAndShrinksToZero()
	{
		Carrera.Nueva();
		var escudo = new GameObject("Escudo");
		escudo.transform.localScale = Vector3.zero;
		var s = escudo.AddComponent<shieldSpawn>();
		s.targetScale = new Vector3(1, 3, 1);
		s.incrementaScale = new Vector3(2, 2, 2);
		s.animShield = true;
		// Growing at 2 per second for 0.25 s adds 0.5 to each axis from zero; the next 0.3 s step
		// reaches the full target.
		Host.Step(0.25f);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), escudo.transform.localScale);
		Host.Step(0.3f);
		Assert.Equal(new Vector3(1, 3, 1), escudo.transform.localScale);
		s.animShield = false;
		// Shrinking takes 2 × 0.25 = 0.5 off each axis, so (1, 3, 1) becomes (0.5, 2.5, 0.5); the
		// next 0.3 s would take 0.6 and ends clamped at zero.
		Host.Step(0.25f);
		Assert.Equal(new Vector3(0.5f, 2.5f, 0.5f), escudo.transform.localScale);
		Host.Step(0.3f);
		Assert.Equal(Vector3.zero, escudo.transform.localScale);
	}

	[Fact]
	public void Rotate_Turns100DegreesASecondFromTheSceneRotation()
	{
		Carrera.Nueva();
		var moneda = new GameObject("Moneda");
		moneda.transform.rotation = Quaternion.Euler(10, 30, 0);
		moneda.AddComponent<Rotate>();
		// The turn adds to the rotation set in the scene: 30 + 100 × 0.5 = 80 on y, and x keeps
		// its 10.
		Host.Step(0.5f);
		Assert.Equal(new Vector3(10, 80, 0), moneda.transform.eulerAngles);
	}

	[Fact]
	public void AutoRotate_TurnsByItsSpeedsInDegreesPerSecond()
	{
		Carrera.Nueva();
		var aspa = new GameObject("Aspa");
		aspa.AddComponent<autoRotate>().yRotVelocity = 90;
		// 90 degrees per second for 0.5 s gives 45.
		Host.Step(0.5f);
		Assert.Equal(45f, aspa.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void RagdollForce_PushesUpOnceAtStart()
	{
		Carrera.Nueva();
		var piloto = new GameObject("Piloto");
		piloto.AddComponent<Rigidbody>().mass = 10;
		piloto.AddComponent<ragdollForce>();
		// The velocity after the second step is still that of the single push, so the push is not
		// repeated.
		Host.Step();
		Host.Step();
		Assert.Equal(new Vector3(0, 4, 0), piloto.rigidbody.velocity);
	}

	[Fact]
	public void PlayAnimation_PlaysItsAnimationAtStart()
	{
		Carrera.Nueva();
		var bandera = new GameObject("Bandera");
		var anim = bandera.AddComponent<Animation>();
		bandera.AddComponent<playAnimation>();
		Host.Step();
		Assert.True(anim.isPlaying);
	}

	[Fact]
	public void StarAnims_TrailOffAnimationAfterARandomWaitTrailBackAt2s()
	{
		Carrera.Nueva();
		var estrella = new GameObject("Estrella");
		var estela = estrella.AddComponent<TrailRenderer>();
		var anim = estrella.AddComponent<Animation>();
		estrella.AddComponent<starAnims>();
		var sinEstela = new GameObject("Estrella2");
		var anim2 = sinEstela.AddComponent<Animation>();
		sinEstela.AddComponent<starAnims>();
		// After the first step the trail is off and neither animation plays yet.
		Host.Step();
		Assert.False(estela.enabled);
		Assert.False(anim.isPlaying || anim2.isPlaying);
		// By 0.62 s both animations run, so the random wait ends before then; the star without a
		// trail behaves the same.
		Host.Run(0.62f);
		Assert.True(anim.isPlaying && anim2.isPlaying);
		// At 1.92 s the trail is still off and at 2.07 s it is back on, placing its return at 2 s.
		Host.Run(1.3f);
		Assert.False(estela.enabled);
		Host.Run(0.15f);
		Assert.True(estela.enabled);
	}
}
