/// <summary>
/// One achievement: its localized texts, the progress that completes it and whether it can be the
/// daily challenge.
/// </summary>
public class Logro
{
	public string title;
	public string description;
	public int objetivoProgression;
	public bool daily;

	public Logro(string newTitle, string newDescription, int newObjetivoProgression, bool newDaily)
	{
		title = newTitle;
		description = newDescription;
		objetivoProgression = newObjetivoProgression;
		daily = newDaily;
	}
}
