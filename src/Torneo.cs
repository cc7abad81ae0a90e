/*
 * Carries one stage's settings as public fields, each set from the constructor argument in the
 * same position with no checks. Many fields match GameManager's race choice by name and type:
 * lluvia, noche, circuito, vueltas, premio1 to premio3, and the Parrilla and Dificultad lists.
 */
using System.Collections.Generic;

/// <summary>
/// One stage of a championship or season, as read from its JSON by LoadParameters.
/// </summary>
public class Torneo
{
	public int numNivel;
	public string nombreNivel;
	public int lluvia;
	public int noche;
	public int circuito;
	public int vueltas;
	public List<Parrilla> parrilla;
	public List<Dificultad> dificultad;
	public List<Parrilla> cochesPermitidos;
	public int premio1;
	public int premio2;
	public int premio3;
	public int multPatrocinio;
	public int desbloqueadoConNivel;
	public int patrocinioObligatorio;
	public int estrellasNecesariasParaPoderJugar;
	public int porcentajeEngineRecomendado;
	public int porcentajeEngineExigido;

	/// <summary>
	/// Takes eighteen arguments in field order. Swapping two adjacent int arguments still compiles,
	/// so callers must keep the order exactly.
	/// </summary>
	public Torneo(int newNumNivel, string newNombreNivel, int newLluvia, int newNoche, int newCircuito, int newVueltas,
		List<Parrilla> newParrilla, List<Dificultad> newDificultad, List<Parrilla> newCochesPermitidos,
		int newPremio1, int newPremio2, int newPremio3, int newMultPatrocinio, int newDesbloqueadoConNivel,
		int newPatrocinioObligatorio, int newEstrellasNecesariasParaPoderJugar,
		int newPorcentajeEngineRecomendado, int newPorcentajeEngineExigido)
	{
		numNivel = newNumNivel;
		nombreNivel = newNombreNivel;
		lluvia = newLluvia;
		noche = newNoche;
		circuito = newCircuito;
		vueltas = newVueltas;
		// A null list is stored as null. A non-null list is the caller's own object, so later
		// changes to it also show here.
		parrilla = newParrilla;
		dificultad = newDificultad;
		cochesPermitidos = newCochesPermitidos;
		premio1 = newPremio1;
		premio2 = newPremio2;
		premio3 = newPremio3;
		multPatrocinio = newMultPatrocinio;
		desbloqueadoConNivel = newDesbloqueadoConNivel;
		patrocinioObligatorio = newPatrocinioObligatorio;
		estrellasNecesariasParaPoderJugar = newEstrellasNecesariasParaPoderJugar;
		porcentajeEngineRecomendado = newPorcentajeEngineRecomendado;
		porcentajeEngineExigido = newPorcentajeEngineExigido;
	}
}
