using System;
using UnityEngine;


/// <summary>
/// Sort order for season standings: more points ranks first, and equal points fall back to driver
/// name in the current culture's string order.
/// </summary>
public class CocheTemporadaStats : IComparable<CocheTemporadaStats> {

	public string nombreConductor;
	public int posCarrera;
	public int posClasificatoria;
	public string nombreEquipo;
	public string tiempoCarrera;
	public int puntosClasificatoria;
	public int puntosCarrera;
	public float tiempoCarreraFloat;


	public CocheTemporadaStats(string driverName, int posActual, int posTotal, string teamName, string timeToString, int ptsTotal, int ptsRace, float tiempoEnFloat)
	{
		nombreConductor = driverName;
		posCarrera = posActual;
		posClasificatoria = posTotal;
		nombreEquipo = teamName;
		tiempoCarrera = timeToString;
		puntosClasificatoria = ptsTotal;
		puntosCarrera = ptsRace;
		tiempoCarreraFloat = tiempoEnFloat;

	}

	public int CompareTo(CocheTemporadaStats other){
		if (this.puntosClasificatoria == other.puntosClasificatoria) {
			// Tie-break on name keeps equal-point drivers in a stable, repeatable order; a null
			// nombreConductor here throws.
			return nombreConductor.CompareTo (other.nombreConductor);
		} else {
			// Arguments are reversed so that the higher puntosClasificatoria sorts earlier, giving
			// a descending order.
			return other.puntosClasificatoria.CompareTo (puntosClasificatoria);
		}
	}

}
