/// <summary>
/// One grid slot: the car id as written in the stage data ("0" is the player).
/// </summary>
public class Parrilla
{
	public string coche;

	public Parrilla(string newCoche)
	{
		coche = newCoche;
	}
}
