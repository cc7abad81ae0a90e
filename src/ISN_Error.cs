/*
 * Holds an error as a numeric code with a text description.
 */
using UnityEngine;

public class ISN_Error  {

	public int code;
	public string description;
}
