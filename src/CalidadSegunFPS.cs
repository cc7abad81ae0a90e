/// <summary>
/// Quality levels found too slow on this device: one flag per level 0 to 3, "1" when barred.
/// </summary>
public class CalidadSegunFPS
{
	public static string calidadesBetadas = "0,0,0,0";
}
