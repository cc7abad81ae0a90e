/// <summary>
/// One championship of the championship menu: its number, name key, the stars it costs and the
/// championship that unlocks it.
/// </summary>
public class Campeonato
{
	public int campeonato;
	public string nombreCampeonato;
	public int estrellas;
	public int desbloqueadoConCampeonato;

	public Campeonato(int newCampeonato, string newNombreCampeonato, int newEstrellas, int newDesbloqueadoConCampeonato)
	{
		campeonato = newCampeonato;
		nombreCampeonato = newNombreCampeonato;
		estrellas = newEstrellas;
		desbloqueadoConCampeonato = newDesbloqueadoConCampeonato;
	}
}
