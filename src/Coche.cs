/*
 * Holds one vehicle's catalogue data as public integer and string fields: identity, price,
 * power-up counts, mechanical ratings, their maxima and two extra text fields. Values come only
 * from the constructors, with no range checks, and any code can change them afterwards because
 * every field is public.
 */
using UnityEngine;

/// <summary>
/// Implements IComparable so instances can be passed to generic sort or compare calls; see
/// CompareTo for how little ordering that gives.
/// </summary>
public class Coche : System.IComparable<Coche>{
	public int 	 	car;
	public string	equipo;
	public string 	nombre;
	public int 	 	precio;
	
	//POWER UPS
	public int 	 pwTurbo;
	public int 	 pwApisonodora;
	public int 	 pwAceite;
	public int 	 pwSafety;
	public int 	 pwBoomerang;
	public int 	 pwRueda;
	public int 	 pwHielo;
	//MECANICAS
	public int 	 potencia;
	public int 	 velocidad;
	public int 	 neumaticoSeco;
	public int 	 neumaticoMojado;
	public int 	 manejo;
	public int 	 frenos;
	
	//MAX POWER UPS
	public int 	 pwTurboMax;
	public int 	 pwApisonodoraMax;
	public int 	 pwAceiteMax;
	public int 	 pwSafetyMax;
	public int 	 pwBoomerangMax;
	public int 	 pwRuedaMax;
	public int 	 pwHieloMax;
		
	//MAX MECANICAS
	public int 	 potenciaMax;
	public int 	 velocidadMax;
	public int 	 neumaticoSecoMax;
	public int 	 neumaticoMojadoMax;
	public int 	 manejoMax;
	public int 	 frenosMax;
	
	//EXTRA
	public string Epoca;
	public string modelo;
	
	
	/// <summary>
	/// The short constructor fills identity, price, current power-ups and mechanics only. It leaves
	/// every Max field at 0 and Epoca and modelo at null, so code reading maxima from a car built
	/// this way sees zeros.
	/// </summary>
	public Coche(int
	             newcar, 
	             string 
	             newequipo, 
	             string 
	             newnombre, 
	             int newprecio, 
	             //POWER UPS
	             int newpwTurbo, 
	             int newpwApisonodora,
				 int newpwAceite, 
				 int newpwSafety,
				 int newpwBoomerang,
				 int newpwRueda,
				 int newpwHielo,
				 //MECANICAS
				 int newpotencia, 
				 int newvelocidad,
				 int newneumaticoSeco,
				 int newneumaticoMojado,
				 int newmanejo,
				 int newfrenos){
		
		car 	   = newcar;
		equipo     = newequipo;
		nombre     = newnombre;
		precio     = newprecio;
		pwTurbo    = newpwTurbo;
		pwApisonodora = newpwApisonodora;
		pwAceite   = newpwAceite;
		pwSafety   = newpwSafety;
		pwBoomerang= newpwBoomerang;
		pwRueda    = newpwRueda;
		pwHielo    = newpwHielo;
		potencia   = newpotencia;
		velocidad  = newvelocidad;
		neumaticoSeco   = newneumaticoSeco;
		neumaticoMojado = newneumaticoMojado;
		manejo     = newmanejo;
		frenos     = newfrenos;
	}
	
	/// <summary>
	/// The full constructor takes the same first seventeen arguments in the same order as the short
	/// one, then seven power-up maxima, six mechanic maxima, Epoca and modelo. The arguments are
	/// positional ints, so swapping two of them still compiles.
	/// </summary>
	public Coche(int
	             newcar, 
	             string 
	             newequipo, 
	             string 
	             newnombre, 
	             int newprecio, 
	             //POWER UPS
	             int newpwTurbo, 
	             int newpwApisonodora,
				 int newpwAceite, 
				 int newpwSafety,
				 int newpwBoomerang,
				 int newpwRueda,
				 int newpwHielo,
				 //MECANICAS
				 int newpotencia, 
				 int newvelocidad,
				 int newneumaticoSeco,
				 int newneumaticoMojado,
				 int newmanejo,
				 int newfrenos,
				 //MAX POWER UPS
				 int newpwTurboMax,
		         int newpwApisonodoraMax,
		         int newpwAceiteMax, 
		         int newpwSafetyMax, 
		         int newpwBoomerangMax,
		         int newpwRuedaMax, 
		         int newpwHieloMax, 
				 //MAX MECANICAS
		         int newpotenciaMax, 
		         int newvelocidadMax,
		         int newneumaticoSecoMax,
		         int newneumaticoMojadoMax,
		         int newmanejoMax,
		         int newfrenosMax,
		         //EXTRA
		         string newEpoca,
		         string newModelo){
		         
		
		car 	   = newcar;
		equipo     = newequipo;
		nombre     = newnombre;
		precio     = newprecio;
		pwTurbo    = newpwTurbo;
		pwApisonodora = newpwApisonodora;
		pwAceite   = newpwAceite;
		pwSafety   = newpwSafety;
		pwBoomerang= newpwBoomerang;
		pwRueda    = newpwRueda;
		pwHielo    = newpwHielo;
		potencia   = newpotencia;
		velocidad  = newvelocidad;
		neumaticoSeco   = newneumaticoSeco;
		neumaticoMojado = newneumaticoMojado;
		manejo     = newmanejo;
		frenos     = newfrenos;
		//MAX POWER UPS
		pwTurboMax = newpwTurboMax;
		pwApisonodoraMax = newpwApisonodoraMax;
		pwAceiteMax = newpwAceiteMax;
		pwSafetyMax = newpwSafetyMax;
		pwBoomerangMax = newpwBoomerangMax;
		pwRuedaMax = newpwRuedaMax;
		pwHieloMax = newpwHieloMax;
		//MAX MECANICAS
		potenciaMax = newpotenciaMax;
		velocidadMax = newvelocidadMax;
		neumaticoSecoMax = newneumaticoSecoMax;
		neumaticoMojadoMax = newneumaticoMojadoMax;
		manejoMax = newmanejoMax;
		frenosMax = newfrenosMax;
		//EXTRAS
		Epoca = newEpoca;
		modelo = newModelo;
	}
	
	/// <summary>
	/// Returns -1 when other is null and 0 for any other car, so every pair of non-null cars
	/// compares as equal and a sort gives no order by price, name or stats.
	/// </summary>
	public int CompareTo(Coche other){
      if(other == null) return -1;
      return 0;
    }
}
