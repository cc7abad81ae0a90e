/// <summary>
/// Last online tournament whose prize was handed out.
/// </summary>
public class TorneoOnline
{
	public static int ultimoTorneoConPremioEntregado;
}
