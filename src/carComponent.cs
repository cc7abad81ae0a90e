using UnityEngine;

/// <summary>
/// Per-vehicle state the track props set and the dashboard and bike animation read.
/// </summary>
public class carComponent : MonoBehaviour
{
	public float velocitat;
	public float revolutions;
	public bool soyIA;
	public bool estoyEnAgua;
	public bool Estoy_chafado;
	public bool sonidoApiDone;
	public bool hePisadoAceite;
	public float Tm_aceite;
	public bool hePisadoMantequilla;
	public float Tm_mantequilla;
}
