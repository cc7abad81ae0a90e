/*
 * Checks GrabaUltimaFechaOnQuit, which keeps the time of the last hot race in a static field and
 * in the key UltimaFechaDeHotRace. That key stores DateTime.ToBinary as a decimal string. On spawn
 * the component loads the key, or takes the current time when the key is absent. Pausing writes
 * the current time without touching the static. Resuming reloads the key. Quitting writes the time
 * again.
 */
using System;
using UnityEngine;
using Xunit;

public class HotRaceTests
{
	static readonly DateTime Guardada = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Local);

	/// <summary>
	/// Reads the key with the same encoding the component uses, so the DateTimeKind survives the
	/// round trip.
	/// </summary>
	static DateTime Leida() { return DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("UltimaFechaDeHotRace"))); }

	[Fact]
	public void WithNoSavedTimeTheLastHotRaceIsNow()
	{
		Host.Reset();
		DateTime antes = DateTime.Now;
		Host.Spawn<GrabaUltimaFechaOnQuit>("GameManager");
		// With no saved key, the loaded time falls between the moments just before and just after
		// the spawn.
		Assert.InRange(GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace, antes, DateTime.Now);
	}

	[Fact]
	public void BackgroundSavesTheTimeComingBackReloadsItAndQuittingSavesIt()
	{
		Host.Reset();
		PlayerPrefs.SetString("UltimaFechaDeHotRace", Guardada.ToBinary().ToString());
		Host.Spawn<GrabaUltimaFechaOnQuit>("GameManager");
		Assert.Equal(Guardada, GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace);

		// It stays across scene loads, so the hooks keep working in every scene.
		Application.LoadLevel("Entrada");
		DateTime antes = DateTime.Now;
		// Pausing stores the present time but leaves the in-memory value as it was, which the next
		// assert checks.
		Host.Pause(true);
		Assert.InRange(Leida(), antes, DateTime.Now);
		Assert.Equal(Guardada, GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace);

		// The key is changed while paused so the resume can be seen to reload it.
		PlayerPrefs.SetString("UltimaFechaDeHotRace", Guardada.AddDays(1).ToBinary().ToString());
		Host.Pause(false);
		Assert.Equal(Guardada.AddDays(1), GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace);

		antes = DateTime.Now;
		Application.Quit();
		// keepSavedData keeps the time written at quit, so the freshly spawned component loads it.
		Host.Reset(keepSavedData: true);
		Host.Spawn<GrabaUltimaFechaOnQuit>("GameManager");
		Assert.InRange(GrabaUltimaFechaOnQuit.ultimaFechaDeHotRace, antes, DateTime.Now);
	}
}
