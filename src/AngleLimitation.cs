using UnityEngine;

/// <summary>
/// This only stores a min and max pair set in the Inspector.
/// </summary>
public class AngleLimitation : MonoBehaviour
{
		public int angleLimitMin;
		public int angleLimitMax;
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
}
