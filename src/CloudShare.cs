/// <summary>
/// Empty class with a constructor that does nothing and no state.
/// </summary>
public class CloudShare
{
	public CloudShare ()
	{		
	}
}
