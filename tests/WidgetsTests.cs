/*
 * Checks small menu components one at a time: canvas swapping with its sounds, button and toggle
 * images, setting toggles, a colour tint, scroll easing, aspect-ratio offsets, download progress
 * and gamepad polling. Each test starts with Host.Reset, then advances frames with Host.Step and
 * simulated time with Host.Run. GameManager.Sonido_Status and StartGame.MiniBikers are static and
 * shared between tests, so tests that change them set them back afterwards. The download test
 * serves a real HTTP response from a loopback socket through a proxy, so progress can be observed
 * while the data arrives in two parts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WidgetsTests
{
	/// <summary>An empty world with the audio manager holding the two menu clips.</summary>
	static AudioManager Mundo()
	{
		Host.Reset();
		AudioManager audio = new GameObject("GameManager").AddComponent<AudioManager>();
		// The order matters: the click clip comes first and the back clip second, and the tests
		// read the source's clip name to see which one played.
		audio.efectos = new[] { new AudioClip("Click"), new AudioClip("Back") };
		return audio;
	}

	/// <summary>The names of the enabled images among a toggle's four.</summary>
	static string Visible(MonoBehaviour boton)
	{
		// The names come back comma-joined in child order; when no image is enabled the result is
		// an empty string.
		return string.Join(",", boton.GetComponentsInChildren<Image>().Where(i => i.enabled).Select(i => i.gameObject.name));
	}

	[Fact]
	public void GenericCanvasSwapsOpensAndClosesWithItsSoundOnlyWhenSoundIsOn()
	{
		AudioManager audio = Mundo();
		GameManager.Sonido_Status = true;
		GenericCanvas g = Host.Spawn<GenericCanvas>("Menu");
		var otro = new GameObject("Otro");
		otro.SetActive(false);
		// Swapping turns the target on, turns canvasParaApagar off and plays the click.
		g.swapCanvas(otro);
		Assert.True(otro.activeSelf);
		Assert.False(g.canvasParaApagar.activeSelf);
		Assert.Equal("Click", audio.fuenteEfectos.clip.name);
		g.closeCanvas(otro);
		Assert.False(otro.activeSelf);
		Assert.Equal("Back", audio.fuenteEfectos.clip.name);

		GameManager.Sonido_Status = false;
		// The clip is cleared first, so a click left over from before cannot pass for a new sound.
		audio.fuenteEfectos.clip = null;
		g.openCanvas(otro);
		Assert.True(otro.activeSelf);
		Assert.Null(audio.fuenteEfectos.clip);
		// When the target is also the canvas to turn off, it ends inactive.
		g.canvasParaApagar.SetActive(true);
		g.swapCanvas(g.canvasParaApagar);
		Assert.False(g.canvasParaApagar.activeSelf);
		// The sound flag is static and is restored for the other tests.
		GameManager.Sonido_Status = true;
	}

	[Fact]
	public void RepeatButtonShowsItsOnImageOnlyWhileHeldAndCloseButtonTakesThePointerEvents()
	{
		Host.Reset();
		newUI_RepeatButton b = Host.Spawn<newUI_RepeatButton>("Boton");
		Host.Step();
		// The images change only on the next frame after the press state changes.
		Assert.Equal("imagenOFF", Visible(b));
		b.pressed(new BaseEventData());
		Host.Step();
		Assert.Equal("imagenON", Visible(b));
		b.notpressed(new BaseEventData());
		Host.Step();
		Assert.Equal("imagenOFF", Visible(b));

		newUI_CloseButton cerrar = Host.Spawn<newUI_CloseButton>("Cerrar");
		FieldInfo pulsado = typeof(newUI_CloseButton).GetField("buttonHeld", BindingFlags.NonPublic | BindingFlags.Instance);
		cerrar.pressed(new BaseEventData());
		Host.Step();
		// The release is read back without a frame in between, unlike the press.
		Assert.True((bool)pulsado.GetValue(cerrar));
		cerrar.notpressed(new BaseEventData());
		Assert.False((bool)pulsado.GetValue(cerrar));
	}

	[Fact]
	public void RepeatToggleButtonsFollowTheSoundAndMusicFlagsAndTheHold()
	{
		Host.Reset();
		GameManager.Sonido_Status = true;
		GameManager.Musica_Status = false;
		newUI_RepeatToggleButton sonido = Host.Spawn<newUI_RepeatToggleButton>("Sonido");
		// soySonido false makes this toggle follow Musica_Status instead of Sonido_Status.
		newUI_RepeatToggleButton musica = Host.Spawn<newUI_RepeatToggleButton>("Musica", m => m.soySonido = false);
		Host.Step();
		Assert.Equal("imagenON_NOTpressed", Visible(sonido));
		Assert.Equal("imagenOFF_NOTpressed", Visible(musica));
		sonido.pressed(null);
		musica.pressed(null);
		Host.Step();
		Assert.Equal("imagenON_pressed", Visible(sonido));
		Assert.Equal("imagenOFF_pressed", Visible(musica));
		// Changing the flags alone switches the ON/OFF image on the next frame and keeps the
		// pressed variant.
		GameManager.Sonido_Status = false;
		GameManager.Musica_Status = true;
		Host.Step();
		Assert.Equal("imagenOFF_pressed", Visible(sonido));
		Assert.Equal("imagenON_pressed", Visible(musica));
		sonido.notpressed(null);
		musica.notpressed(null);
		Host.Step();
		Assert.Equal("imagenOFF_NOTpressed", Visible(sonido));
		Assert.Equal("imagenON_NOTpressed", Visible(musica));
		GameManager.Sonido_Status = true;
	}

	[Fact]
	public void GenericToggleButtonsFlipTheirSettingBetweenZeroAndOneAndTheImagesFollow()
	{
		Mundo();
		GameManager.showRaceLine = 0;
		GameManager.transparencyButtons = 1;
		GameManager.invertedButtons = 0;
		GameManager.showButtonGas = 1;
		// Each key is an eventTypeButton value paired with a reader of the setting that toggle
		// flips.
		var ajustes = new Dictionary<string, Func<int>> { { "RACELINE", () => GameManager.showRaceLine }, { "TRANSPARENCY", () => GameManager.transparencyButtons }, { "INVCONTROLS", () => GameManager.invertedButtons }, { "ONEBUTTONGAS", () => GameManager.showButtonGas } };
		foreach (var ajuste in ajustes)
		{
			int antes = ajuste.Value();
			newUI_GenericToggleButton t = Host.Spawn<newUI_GenericToggleButton>(ajuste.Key, b => b.eventTypeButton = ajuste.Key);
			Host.Step();
			Assert.Equal(antes == 1 ? "imagenON_NOTpressed" : "imagenOFF_NOTpressed", Visible(t));
			// Toggle flips the setting between 0 and 1, so a second call restores it. For example,
			// TRANSPARENCY goes from 1 to 0 and shows imagenOFF_pressed.
			t.Toggle(ajuste.Key);
			t.pressed(null);
			Host.Step();
			Assert.Equal(1 - antes, ajuste.Value());
			Assert.Equal(antes == 1 ? "imagenOFF_pressed" : "imagenON_pressed", Visible(t));
			t.Toggle(ajuste.Key);
			Assert.Equal(antes, ajuste.Value());
		}
	}

	[Fact]
	public void CambioColorTintsYellowWhileHeld()
	{
		Host.Reset();
		// The child image starts black, so the white after the first frame shows that the
		// component sets the tint itself.
		newUI_CambioColor c = Host.Spawn<newUI_CambioColor>("Boton", b => Host.Child(b.gameObject, "image").AddComponent<Image>().color = Color.black);
		Image imagen = c.transform.Find("image").GetComponent<Image>();
		Host.Step();
		Assert.Equal(Color.white, imagen.color);
		c.pressed(null);
		Host.Step();
		Assert.Equal(new Color(1f, 0.867f, 0.067f), imagen.color);
		c.notpressed(null);
		Host.Step();
		Assert.Equal(Color.white, imagen.color);
	}

	[Fact]
	public void SonidoOnOffMutesTheClickWhileTheSoundFlagIsOn()
	{
		Host.Reset();
		sonidoON_OFF s = Host.Spawn<sonidoON_OFF>("Click");
		GameManager.Sonido_Status = true;
		Host.Step();
		// The click source is muted while the sound flag is on and unmuted when it is off.
		Assert.True(s.soundClick.mute);
		GameManager.Sonido_Status = false;
		Host.Step();
		Assert.False(s.soundClick.mute);
		GameManager.Sonido_Status = true;
	}

	static readonly string[] Decadas = { "50s", "60s", "70s", "80s", "90s", "00s", "10s" };

	static ActivarScroll Scroll()
	{
		return Host.Spawn<ActivarScroll>("Campeonatos", a =>
		{
			// The panel gets one child per decade and six championship children, matching the
			// names the component looks for.
			foreach (string hijo in Decadas.Concat(Enumerable.Range(1, 6).Select(i => "Campeonato" + i))) Host.Child(a.scroll.gameObject, "Panel/" + hijo);
		});
	}

	static RectTransform Panel(ActivarScroll a, string ruta) { return a.scroll.transform.Find(ruta).GetComponent<RectTransform>(); }

	[Fact]
	public void ActivarScrollEasesThePanelInAndEnablesTheScrollAfterOneAndAHalfSeconds()
	{
		Host.Reset();
		StartGame.MiniBikers = false;
		ActivarScroll a = Scroll();
		// The scroll turns on between 1.4 and 1.6 seconds.
		Host.Run(1.4f);
		Assert.False(a.scroll.enabled);
		Host.Run(0.2f);
		Assert.True(a.scroll.enabled);
		// At 1.6 seconds the panel already sits at about x 270, and it does not move in the next
		// half second.
		float x = Panel(a, "Panel").anchoredPosition.x;
		Assert.InRange(x, 269f, 270f);
		Host.Run(0.5f);
		Assert.Equal(x, Panel(a, "Panel").anchoredPosition.x);
		Assert.True(a.scroll.transform.Find("Panel/50s").gameObject.activeSelf);
	}

	[Fact]
	public void ActivarScrollInTheBikeEditionHidesTheDecadesAndMovesItsSixChampionships()
	{
		Host.Reset();
		StartGame.MiniBikers = true;
		try
		{
			ActivarScroll a = Scroll();
			// In the bike edition the scroll stays off even after 3 seconds and every decade entry
			// is hidden.
			Host.Run(3f);
			Assert.False(a.scroll.enabled);
			Assert.InRange(Panel(a, "Panel").anchoredPosition.x, 269.9f, 270f);
			foreach (string d in Decadas) Assert.False(a.scroll.transform.Find("Panel/" + d).gameObject.activeSelf);
			// The six championships form two rows of three at x -475, -270 and -72, with the
			// second row 6 units lower.
			float[] xs = { -475, -270, -72, -475, -270, -72 };
			for (int i = 0; i < 6; i++)
				Assert.Equal(new Vector2(xs[i], i < 3 ? 0 : -6), Panel(a, "Panel/Campeonato" + (i + 1)).anchoredPosition);
		}
		finally { StartGame.MiniBikers = false; }
	}

	[Fact]
	public void CircuitsShiftsByTheScreensAspectRatio()
	{
		// Each resolution is paired with its expected x offset: 4:3 adds 0.41, 16:10 adds 0.28,
		// and 16:9 adds nothing.
		foreach (var (ancho, alto, dx) in new[] { (1024, 768, 0.41f), (1280, 800, 0.28f), (1920, 1080, 0f) })
		{
			Host.Reset();
			Screen.SetResolution(ancho, alto, true);
			Circuits c = Host.Spawn<Circuits>("Circuitos", o => o.transform.localPosition = new Vector3(1, 2, 3));
			Host.Step();
			Assert.Equal(new Vector3(1 + dx, 2, 3), c.transform.localPosition);
		}
	}

	[Fact]
	public void ProgresoFillsTheBarAsARealDownloadArrives()
	{
		Host.Reset();
		// Port 0 asks the system for any free port; the proxy below is pointed at whichever one
		// was chosen.
		var servidor = new TcpListener(IPAddress.Loopback, 0);
		servidor.Start();
		string peticion = null;
		var parcial = new ManualResetEventSlim();
		Task.Run(() =>
		{
			using (TcpClient cliente = servidor.AcceptTcpClient())
			{
				NetworkStream red = cliente.GetStream();
				var lector = new StreamReader(red, Encoding.ASCII);
				// The request line is kept and the headers are skipped up to the blank line that
				// ends them.
				peticion = lector.ReadLine();
				while (!string.IsNullOrEmpty(lector.ReadLine())) { }
				// The response declares 4000 bytes but sends only 1000, then waits up to 10
				// seconds for the bar to show progress before sending the rest, so a partial value
				// such as 1000 / 4000 can be seen.
				red.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 4000\r\nConnection: close\r\n\r\n"));
				red.Write(new byte[1000]);
				parcial.Wait(10000);
				red.Write(new byte[3000]);
			}
		});
		IWebProxy proxy = HttpClient.DefaultProxy;
		// Requests go through this proxy to the local server, so the request line carries the
		// absolute URI that the assertion checks.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)servidor.LocalEndpoint).Port);
		var vistos = new List<float>();
		try
		{
			Progreso p = Host.Spawn<Progreso>("Progreso");
			string log = Salida.De(() =>
			{
				var reloj = Stopwatch.StartNew();
				// Frames keep running until no coroutine is left or 20 seconds pass, with a short
				// sleep so the socket thread can deliver data.
				do
				{
					Host.Step();
					vistos.Add(p.barraProgreso.fillAmount);
					// The first nonzero fill releases the rest of the response.
					if (vistos[vistos.Count - 1] > 0f) parcial.Set();
					Thread.Sleep(5);
				}
				while (reloj.ElapsedMilliseconds < 20000 && Host.coroutines.Count > 0);
			});
			Assert.StartsWith("GET http://media.example/", peticion);
			Assert.Contains("Fin descarga!", log);
			// The bar starts empty, shows at least one partial value and never goes backwards.
			Assert.Equal(0f, vistos[0]);
			Assert.Contains(vistos, v => v > 0f && v < 1f);
			for (int i = 1; i < vistos.Count; i++) Assert.True(vistos[i] >= vistos[i - 1]);
		}
		finally
		{
			// The default proxy is static and is restored even when an assertion fails.
			HttpClient.DefaultProxy = proxy;
			servidor.Stop();
		}
	}

	[Fact]
	public void IOSSticksSeesAPadUnpluggedAtItsOnceASecondCheckAndAPadPluggedAtOnce()
	{
		Host.Reset();
		Host.SetJoysticks("Mando");
		Host.Spawn<IOSSticks>("Mandos");
		Assert.Contains("Control Conectado", Salida.De(() => Host.Run(0.5f)));
		// The unplug is not reported within 0.4 seconds (0.9 in total) but is reported by 1.1
		// seconds, which matches a once-a-second check; a newly plugged pad is named within 0.1
		// seconds.
		Host.SetJoysticks();
		string antes = Salida.De(() => Host.Run(0.4f));
		Assert.DoesNotContain("No hay Controles", antes);
		Assert.Contains("GamePAd nombre: Mando", antes);
		string despues = Salida.De(() => Host.Run(0.2f));
		Assert.Contains("No hay Controles", despues);
		Assert.EndsWith("No pads.....", despues.TrimEnd());
		Host.SetJoysticks("Mando 2");
		Assert.Contains("GamePAd nombre: Mando 2", Salida.De(() => Host.Run(0.1f)));
	}

	[Fact]
	public void ADCKeepsTheJavaClassName()
	{
		Host.Reset();
		Host.Spawn<ADC>("ADC");
		Host.Step();
		// The private static field is read by reflection after one frame.
		var jni = (AndroidJavaClass)typeof(ADC).GetField("detectAndroidJNI", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal("android.os.AsyncTask", jni.className);
	}
}
