/*
 * Tests the coin and sponsor shop windows using the billing and ad hooks meant for tests, the
 * ...ForTest methods. Arrancar resets those hooks and the stored prices, then starts the game;
 * Montar adds the children and links the scene provides. Each test drives the windows through
 * CompraPack, CerrarVentana and RestorePurchase before checking texts, prices, balances and
 * PlayerPrefs. One helper takes a window through each scene it can cover and checks that scene is
 * paused while it is open and given back on close.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TiendaTests
{
	// A new process: no store answer and no prices yet. The store's own products go in before the start.
	static void Arrancar(bool motos = false, string[] compras = null, params string[] productosYPrecios)
	{
		// Clears earlier store state and purchases, then replays the owned purchases before any
		// product is added.
		GoogleIAB.ResetForTest();
		foreach (string id in compras ?? new string[0]) GoogleIAB.AddPurchaseForTest(id);
		AdsManager.SetVideosForTest(false);
		InAppManager.Products_cargados = false;
		// Prices are zeroed so a test can see which ones the start parsed from the store.
		InAppManager.mdcoinpack1 = InAppManager.mdcoinpack2 = InAppManager.mdcoinpack3 = InAppManager.mdcoinpack4 = InAppManager.mdcoinpack5 = 0;
		InAppManager.mdsponsorpack1 = InAppManager.mdsponsorpack2 = InAppManager.mdlifemember = 0;
		// productosYPrecios is read as id, price pairs, e.g. ("mdcoinpack1", "0,99 €") adds one
		// product; an odd count would reach past the end on i + 1.
		for (int i = 0; i < productosYPrecios.Length; i += 2) GoogleIAB.AddProductForTest(productosYPrecios[i], productosYPrecios[i + 1]);
		Juego.Arrancar(motos);
		// Every test expects the normal build, not the demo mode.
		Assert.False(GameManager.debug_appleDemo);
	}

	// The window as the scene holds it: the paths its script finds, over the entry menu's settings screen and top bar.
	static void Montar(dynamic t, params GameObject[] porcentajes)
	{
		// t is dynamic so one helper sets the same-named fields on either window class; a member
		// that does not exist fails only when this runs, with a RuntimeBinderException.
		GameObject ventana = ((MonoBehaviour)t).gameObject;
		Host.Child(ventana, "BackgroundBlack/Background/FREE_Pack");
		Host.Child(ventana, "BackgroundBlack/Background/TextTitulo").AddComponent<Text>();
		Host.Child((GameObject)t.working, "Text").AddComponent<Text>();
		// Each percent badge gets a Text child, where the discount tests read the figure.
		foreach (GameObject p in porcentajes) Host.Child(p, "Text").AddComponent<Text>();
		((GameObject)t.flag).SetActive(false);
		// BarraSuperior and Opciones come from the scene Juego.Arrancar loaded, so Montar must run
		// after Arrancar.
		GameObject barra = GameObject.Find("BarraSuperior");
		t.barraSuperiorObject = barra;
		t.barraSuperior = barra.AddComponent<Canvas>();
		t.canvasOpciones = GameObject.Find("Opciones").GetComponent<Canvas>();
		// canvasFinalTorneo is a new empty object that the GameManager scene case hides and shows.
		t.canvasFinalTorneo = new GameObject("CanvasFinalTorneo");
	}

	static CompraMonedas TiendaMonedas()
	{
		return Host.Spawn<CompraMonedas>("CanvasMonedas", t => Montar(t, t.favouritePercent, t.largePercent, t.deluxePercent, t.premiumPercent));
	}

	static CompraPatrocinios TiendaPatrocinios()
	{
		return Host.Spawn<CompraPatrocinios>("CanvasPatrocinios", t =>
		{
			Montar(t, t.favouritePercent);
			Host.Child(t.gameObject, "BackgroundBlack/Background/Button/PurchaseText").AddComponent<Text>();
		});
	}

	/// <summary>
	/// Both helpers use paths relative to the window, the same paths Montar builds.
	/// </summary>
	static string Texto(Component ventana, string ruta) { return ventana.transform.Find(ruta).GetComponent<Text>().text; }
	static bool Free(Component ventana) { return ventana.transform.Find("BackgroundBlack/Background/FREE_Pack").gameObject.activeSelf; }

	[Fact]
	public void LaTiendaDeMonedasMuestraCadaPackYElRefrescoSigueLosAjustes()
	{
		Arrancar();
		CompraMonedas t = TiendaMonedas();
		// Before the store has answered, every price shows BUY and the badges are hidden.
		Host.Step();
		Assert.Equal("Coins", Texto(t, "BackgroundBlack/Background/TextTitulo"));
		Assert.Equal(new[] { "1,000", "3,500", "12,000", "40,000", "120,000", "250" }, new[] { t.cantidadMiniPackMonedas.text, t.cantidadFavouritePackMonedas.text,
			t.cantidadLargePackMonedas.text, t.cantidadDeluxePackMonedas.text, t.cantidadPremiumPackMonedas.text, t.cantidadFreePackMonedas.text });
		Text[] precios = { t.precioMiniPackMonedas, t.precioFavouritePackMonedas, t.precioLargePackMonedas, t.precioDeluxePackMonedas, t.precioPremiumPackMonedas };
		Assert.All(precios, p => Assert.Equal("BUY", p.text));
		Assert.All(new[] { t.favouritePercent, t.largePercent, t.deluxePercent, t.premiumPercent }, p => Assert.False(p.activeSelf));
		Assert.True(Free(t));
		try
		{
			// Turning off dejar_ver_videos hides the free pack on the next step.
			StartGame.dejar_ver_videos = false;
			Host.Step();
			Assert.False(Free(t));
			StartGame.dejar_ver_videos = true;
			// Flipping both A_pasado_revision_def flags hides the free pack too, and the prices
			// change to fixed dollar texts.
			StartGame.A_pasado_revision_def_TRUE = false;
			StartGame.A_pasado_revision_def_FALSE = true;
			Host.Step();
			Assert.False(Free(t));
			Assert.Equal(new[] { "$0.99", "$2.99", "$9.99", "$29.99", "$79.99" }, System.Array.ConvertAll(precios, p => p.text));
		}
		finally { StartGame.dejar_ver_videos = true; StartGame.A_pasado_revision_def_TRUE = true; StartGame.A_pasado_revision_def_FALSE = false; }
	}

	[Fact]
	public void LaTiendaDePatrociniosMuestraCadaPackYElRefrescoSigueLosAjustes()
	{
		Arrancar();
		CompraPatrocinios t = TiendaPatrocinios();
		Host.Step();
		// The sponsor window also labels its button for restoring purchases.
		Assert.Equal("Sponsors", Texto(t, "BackgroundBlack/Background/TextTitulo"));
		Assert.Equal("Restore purchases", Texto(t, "BackgroundBlack/Background/Button/PurchaseText"));
		Assert.Equal(new[] { "5", "20", "1" }, new[] { t.cantidadMiniPackPatrocinios.text, t.cantidadFavouritePackPatrocinios.text, t.cantidadFreePackPatrocinios.text });
		Text[] precios = { t.precioMiniPackPatrocinios, t.precioFavouritePackPatrocinios, t.precioInfinitePackPatrocinios };
		Assert.All(precios, p => Assert.Equal("BUY", p.text));
		Assert.False(t.favouritePercent.activeSelf);
		Assert.True(Free(t));
		try
		{
			StartGame.A_pasado_revision_def_TRUE = false;
			StartGame.A_pasado_revision_def_FALSE = true;
			Host.Step();
			Assert.False(Free(t));
			Assert.Equal(new[] { "$0.99", "$2.99", "$5.99" }, System.Array.ConvertAll(precios, p => p.text));
		}
		finally { StartGame.A_pasado_revision_def_TRUE = true; StartGame.A_pasado_revision_def_FALSE = false; }
	}

	[Fact]
	public void AlArrancarLaTiendaDaPreciosLimpiosDescuentosYLaMembresiaComprada()
	{
		// Store prices in the form "0,99 €" become 0.99 and are shown with a point; owning
		// mdlifemember at start sets the sponsor count to 10000000.
		Arrancar(false, new[] { "mdlifemember" }, "mdcoinpack1", "0,99 €", "mdcoinpack2", "2,99 €", "mdcoinpack3", "9,99 €", "mdcoinpack4", "29,99 €", "mdcoinpack5", "79,99 €",
			"mdsponsorpack1", "0,99 €", "mdsponsorpack2", "2,99 €", "mdlifemember", "5,99 €");
		Assert.Equal(new[] { 0.99f, 2.99f, 9.99f, 29.99f, 79.99f, 0.99f, 2.99f, 5.99f }, new[] { InAppManager.mdcoinpack1, InAppManager.mdcoinpack2,
			InAppManager.mdcoinpack3, InAppManager.mdcoinpack4, InAppManager.mdcoinpack5, InAppManager.mdsponsorpack1, InAppManager.mdsponsorpack2, InAppManager.mdlifemember });
		Assert.Equal(10000000, GameManager.patrocinios);
		CompraMonedas m = TiendaMonedas();
		CompraPatrocinios p = TiendaPatrocinios();
		Host.Step();
		Assert.Equal(new[] { "0.99", "2.99", "9.99", "29.99", "79.99" }, new[] { m.precioMiniPackMonedas.text, m.precioFavouritePackMonedas.text,
			m.precioLargePackMonedas.text, m.precioDeluxePackMonedas.text, m.precioPremiumPackMonedas.text });
		// The badges agree with the saving against the mini pack's price per unit, rounded: 3,500
		// coins at 0.99 per 1,000 would cost 3.465, and 2.99 is about 14% less; 40,000 would cost
		// 39.60, and 29.99 is about 24% less.
		Assert.Equal(new[] { "-14%", "-16%", "-24%", "-33%" }, System.Array.ConvertAll(new[] { m.favouritePercent, m.largePercent, m.deluxePercent, m.premiumPercent },
			b => b.activeSelf ? Texto(b.transform, "Text") : "hidden"));
		Assert.Equal(new[] { "0.99", "2.99", "5.99" }, new[] { p.precioMiniPackPatrocinios.text, p.precioFavouritePackPatrocinios.text, p.precioInfinitePackPatrocinios.text });
		// The same reckoning for sponsors: 20 at 0.99 per 5 would cost 3.96, and 2.99 is about 24%
		// less.
		Assert.Equal("-24%", Texto(p.favouritePercent.transform, "Text"));
	}

	// Opens the window over each scene it can cover, checks that scene is paused, closes it and checks it is back.
	static void CubreYDevuelveCadaEscena(MonoBehaviour tienda, string botonOpciones, int estadoAbierta)
	{
		dynamic t = tienda;
		GameObject ventana = tienda.gameObject;
		// Both shop fields on Opciones point at the window under test, so either settings button
		// opens it.
		Opciones opciones = GameObject.Find("Opciones").GetComponent<Opciones>();
		opciones.Tienda_Monedas = opciones.Tienda_Patrocinios = ventana;
		ventana.SetActive(false);

		// Opening from the settings screen sets buttonBackState to the value passed in and, after
		// a step, hides the settings canvas; closing shows it again and leaves 101.
		opciones.BotonConfiguracion(botonOpciones);
		Assert.Equal(estadoAbierta, GameManager.buttonBackState);
		Host.Step();
		Assert.False(opciones.GetComponent<Canvas>().enabled);
		t.CerrarVentana();
		Assert.False(ventana.activeSelf);
		Assert.True(opciones.GetComponent<Canvas>().enabled);
		Assert.Equal(101, GameManager.buttonBackState);

		// Championship scene: opening shows the flag and hides the top bar, and closing shows the
		// championship menu, hides the flag, shows the bar and leaves 201.
		Application.loadedLevelName = "MainMenu_Campeonatos";
		Host.Spawn<LoadCampeonatos>("LoadCampeonatos", l => l.enabled = false);
		((GameObject)t.canvasMenuCampeonato).SetActive(false);
		ventana.SetActive(true);
		Host.Step();
		Assert.True(((GameObject)t.flag).activeSelf);
		Assert.False(((Canvas)t.barraSuperior).enabled);
		t.CerrarVentana();
		Assert.True(((GameObject)t.canvasMenuCampeonato).activeSelf);
		Assert.False(((GameObject)t.flag).activeSelf);
		Assert.True(((Canvas)t.barraSuperior).enabled);
		Assert.Equal(201, GameManager.buttonBackState);

		// Tournament scene: parametersAreLoaded is cleared before the step and the one stage
		// button is added after it; closing re-enables the camera and canvas, sets buttonOut on
		// that button and leaves 203.
		Application.loadedLevelName = "MainMenu_Torneos";
		LoadParameters torneo = Host.Spawn<LoadParameters>("LoadParameters", l => l.enabled = false);
		CameraMainMenu camara = torneo.navigator.AddComponent<CameraMainMenu>();
		LoadParameters.parametersAreLoaded = false;
		Host.Step();
		GameObject etapa = new GameObject("Button_1");
		etapa.AddComponent<Animator>();
		CameraMainMenu.buttons.Add(etapa);
		LoadParameters.numStage = 0;
		ventana.SetActive(true);
		Host.Step();
		Assert.False(camara.enabled);
		Assert.False(torneo.canvas.enabled);
		t.CerrarVentana();
		Assert.True(camara.enabled);
		Assert.True(torneo.canvas.enabled);
		Assert.True(etapa.GetComponent<Animator>().GetBool("buttonOut"));
		Assert.Equal(203, GameManager.buttonBackState);

		// Car selection scene: opening disables the drag camera and the cars canvas, and closing
		// re-enables the canvas and leaves 300.
		Application.loadedLevelName = "SeleccionCoches";
		DragCamera drag = Camera.main.gameObject.AddComponent<DragCamera>();
		ventana.SetActive(true);
		Host.Step();
		Assert.False(drag.enabled);
		Assert.False(((Canvas)t.canvasCoches).enabled);
		drag.enabled = true;
		Host.Step();
		Assert.True(drag.enabled); // paused once per opening
		t.CerrarVentana();
		Assert.True(((Canvas)t.canvasCoches).enabled);
		Assert.Equal(300, GameManager.buttonBackState);
		ventana.SetActive(true);
		Host.Step();
		Assert.False(drag.enabled); // and again on the next opening
		t.CerrarVentana();

		// GameManager scene: opening hides the tournament-end canvas and the top bar object, and
		// closing shows both and sets ActualizaMenuSuperior.estoyClicando.
		Application.loadedLevelName = "GameManager";
		ventana.SetActive(true);
		Host.Step();
		Assert.False(((GameObject)t.canvasFinalTorneo).activeSelf);
		Assert.False(((GameObject)t.barraSuperiorObject).activeSelf);
		t.CerrarVentana();
		Assert.True(((GameObject)t.canvasFinalTorneo).activeSelf);
		Assert.True(((GameObject)t.barraSuperiorObject).activeSelf);
		Assert.True(ActualizaMenuSuperior.estoyClicando);
	}

	[Fact]
	public void LaTiendaDeMonedasParaLaEscenaQueCubreYLaDevuelveAlCerrar()
	{
		Arrancar();
		// The TIENDA button opens the coin window and is expected to set state 107.
		CubreYDevuelveCadaEscena(TiendaMonedas(), "TIENDA", 107);
	}

	[Fact]
	public void LaTiendaDePatrociniosParaLaEscenaQueCubreYLaDevuelveAlCerrar()
	{
		Arrancar();
		// The PATROCINIO button opens the sponsor window and is expected to set state 108.
		CubreYDevuelveCadaEscena(TiendaPatrocinios(), "PATROCINIO", 108);
	}

	[Fact]
	public void UnaCompraRechazadaPreguntaPorLosProductosYDevuelveLaVentanaSinAcreditar()
	{
		Arrancar();
		CompraMonedas m = TiendaMonedas();
		CompraPatrocinios p = TiendaPatrocinios();
		Host.Step();
		int monedas = GameManager.monedas, patrocinios = GameManager.patrocinios;
		// The store now offers mdcoinpack3, and Products_cargados false marks prices as not
		// loaded, so the purchase attempt asks for products again.
		GoogleIAB.AddProductForTest("mdcoinpack3", "9,99 €");
		InAppManager.Products_cargados = false;
		p.working.SetActive(true);

		// LARGE maps to mdcoinpack3; the refused purchase leaves the window open with its working
		// panel hidden, and the next step shows the new 9.99 price.
		m.CompraPack("LARGE");
		Assert.Equal("mdcoinpack3", InAppManager.Tmp_Id);
		Assert.Equal("Loading...", Texto(m.working.transform, "Text"));
		Assert.True(m.yo.activeSelf);
		Assert.False(m.working.activeSelf);
		Assert.True(p.working.activeSelf); // only the coin window was ended
		Host.Step();
		Assert.Equal("9.99", m.precioLargePackMonedas.text);

		// INFINITE maps to mdlifemember; a refused purchase changes no balance and saves no
		// No_publi key.
		p.CompraPack("INFINITE");
		Assert.Equal("mdlifemember", InAppManager.Tmp_Id);
		Assert.True(p.yo.activeSelf);
		Assert.False(p.working.activeSelf);
		Assert.Equal(monedas, GameManager.monedas);
		Assert.Equal(patrocinios, GameManager.patrocinios);
		Assert.False(PlayerPrefs.HasKey("No_publi"));
	}

	[Fact]
	public void UnaCompraPagadaAcreditaSuPackConsumeLoGastableYGuarda()
	{
		Arrancar();
		CompraMonedas m = TiendaMonedas();
		CompraPatrocinios p = TiendaPatrocinios();
		Host.Step();
		var consumidos = new List<string>();
		System.Action<GooglePurchase> consumo = c => consumidos.Add(c.productId);
		// The handler is removed in finally because the event is static and would otherwise
		// collect ids in later tests.
		GoogleIABManager.consumePurchaseSucceededEvent += consumo;
		try
		{
			int monedas = GameManager.monedas, patrocinios = GameManager.patrocinios;
			// MarkPaidForTest makes the next purchase of that id succeed; DELUXE adds 40,000
			// coins, sets No_publi to 1 and saves the new balance.
			GoogleIAB.MarkPaidForTest("mdcoinpack4");
			m.CompraPack("DELUXE");
			Assert.Equal(monedas + 40000, GameManager.monedas);
			Assert.True(m.yo.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("No_publi"));
			Assert.Equal(GameManager.monedas, PlayerPrefs.GetInt("Monedas"));

			GoogleIAB.MarkPaidForTest("mdsponsorpack2");
			// FAVOURITE on the sponsor window adds 20 and saves the new count.
			p.CompraPack("FAVOURITE");
			Assert.Equal(patrocinios + 20, GameManager.patrocinios);
			Assert.Equal(GameManager.patrocinios, PlayerPrefs.GetInt("Patrocinios"));

			// The membership sets the count to 10000000 and is not consumed, so only the two packs
			// appear in consumidos.
			GoogleIAB.MarkPaidForTest("mdlifemember");
			p.CompraPack("INFINITE");
			Assert.Equal(10000000, GameManager.patrocinios);
			Assert.True(p.yo.activeSelf);
			Assert.Equal(new[] { "mdcoinpack4", "mdsponsorpack2" }, consumidos);
		}
		finally { GoogleIABManager.consumePurchaseSucceededEvent -= consumo; }
	}

	[Fact]
	public void LaEdicionDeMotosCompraYCobraSusPropiosProductos()
	{
		// The finally clears StartGame.MiniBikers so later tests start in the car edition.
		try
		{
			// In the bike edition the store's mbcoinpack2 price fills mdcoinpack2, and the store's
			// own mdcoinpack2 price is ignored.
			Arrancar(true, null, "mbcoinpack2", "2,99 €", "mdcoinpack2", "5,00 €");
			Assert.Equal(2.99f, InAppManager.mdcoinpack2);
			CompraMonedas m = TiendaMonedas();
			CompraPatrocinios p = TiendaPatrocinios();
			Host.Step();
			var pedidos = new List<string>();
			// Each pack asks for the mb product with the matching number; none of these is paid,
			// so both windows stay open.
			foreach (string pack in new[] { "MINI", "FAVOURITE", "LARGE", "DELUXE", "PREMIUM" }) { m.CompraPack(pack); pedidos.Add(InAppManager.Tmp_Id); }
			foreach (string pack in new[] { "MINI", "FAVOURITE", "INFINITE" }) { p.CompraPack(pack); pedidos.Add(InAppManager.Tmp_Id); }
			Assert.Equal(new[] { "mbcoinpack1", "mbcoinpack2", "mbcoinpack3", "mbcoinpack4", "mbcoinpack5", "mbsponsorpack1", "mbsponsorpack2", "mblifemember" }, pedidos);
			Assert.True(m.yo.activeSelf && p.yo.activeSelf);

			int monedas = GameManager.monedas;
			GoogleIAB.MarkPaidForTest("mbcoinpack2");
			m.CompraPack("FAVOURITE");
			// A paid mbcoinpack2 credits the same 3,500 coins as the car edition's favourite pack.
			Assert.Equal(monedas + 3500, GameManager.monedas);
		}
		finally { StartGame.MiniBikers = false; }
	}

	[Fact]
	public void ElPackGratisSinVideoAvisaYConVideoVistoAcreditaYGuarda()
	{
		Arrancar();
		CompraMonedas m = TiendaMonedas();
		CompraPatrocinios p = TiendaPatrocinios();
		Host.Step();
		int monedas = GameManager.monedas, patrocinios = GameManager.patrocinios;
		GameObject alerta = GameObject.Find("AlertEventos").GetComponent<AlertEventos>().alert;

		// With no video ready, FREE opens the alert titled No videos available, shows the
		// searching text and credits nothing.
		m.CompraPack("FREE");
		Assert.True(alerta.activeSelf);
		Assert.Equal("No videos available", Texto(alerta.transform, "Ventana/Titulo"));
		Assert.Equal("Searching for a video...", Texto(m.working.transform, "Text"));
		Assert.True(m.yo.activeSelf);
		alerta.SetActive(false);
		p.CompraPack("FREE");
		Assert.True(alerta.activeSelf);
		Assert.True(p.yo.activeSelf);
		Assert.Equal(monedas, GameManager.monedas);
		Assert.Equal(patrocinios, GameManager.patrocinios);

		// With videos available, one step after both requests credits 250 coins and 1 sponsor and
		// saves both.
		AdsManager.SetVideosForTest(true);
		m.CompraPack("FREE");
		p.CompraPack("FREE");
		Host.Step();
		Assert.Equal(monedas + 250, GameManager.monedas);
		Assert.Equal(GameManager.monedas, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(patrocinios + 1, GameManager.patrocinios);
		Assert.Equal(GameManager.patrocinios, PlayerPrefs.GetInt("Patrocinios"));
		AdsManager.SetVideosForTest(false);
	}

	[Fact]
	public void RestaurarDesdeLaBarraAcreditaLaMembresiaCierraLaTiendaYLaBarraVuelveAResponder()
	{
		Arrancar();
		CompraPatrocinios p = TiendaPatrocinios();
		CompraMonedas m = TiendaMonedas();
		ActualizaMenuSuperior barra = ActualizaMenuSuperior.ActualizaMenuSuperiorScript;
		(barra.canvasPatrocinios, barra.canvasMonedas) = (p.gameObject, m.gameObject);
		p.gameObject.SetActive(false);
		m.gameObject.SetActive(false);
		// estoyClicando is cleared so the bar accepts the button press.
		ActualizaMenuSuperior.estoyClicando = false;
		barra.buttonAction("PATROCINIOS");
		Host.Step();
		GoogleIAB.AddPurchaseForTest("mdlifemember");
		// Restoring finds the owned membership, sets the count to 10000000, closes the sponsor
		// window and leaves state 101.
		p.RestorePurchase();
		Assert.Equal(10000000, GameManager.patrocinios);
		Assert.False(p.gameObject.activeSelf);
		Assert.Equal(101, GameManager.buttonBackState);
		// The bar still responds afterwards and opens the coin window.
		barra.buttonAction("MONEDAS");
		Assert.True(m.gameObject.activeSelf);
	}
}
