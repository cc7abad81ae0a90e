using UnityEngine;

/// <summary>
/// Removes its object a few seconds after it starts.
/// </summary>
public class DestroyThisTimed : MonoBehaviour
{
	public float tiempo = 5f;

	void Start()
	{
		Destroy(gameObject, tiempo);
	}
}
