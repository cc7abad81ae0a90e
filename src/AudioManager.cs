using UnityEngine;

/// <summary>
/// Plays the menu and race sounds by clip name: effects on one source, looping music on another.
/// A name with no clip in the list plays nothing.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager AudioM;

	public AudioClip[] efectos;
	public AudioClip[] musicas;
	public AudioSource fuenteEfectos;
	public AudioSource fuenteMusica;

	void Awake()
	{
		AudioM = this;
		if (fuenteEfectos == null)
			fuenteEfectos = gameObject.AddComponent<AudioSource>();
		if (fuenteMusica == null)
			fuenteMusica = gameObject.AddComponent<AudioSource>();
	}

	public void PlayAudio(string nombre, float volumen, float pitch)
	{
		Reproduce(fuenteEfectos, BuscaClip(efectos, nombre), volumen, pitch, false);
	}

	public void PlayMusic(string nombre, float volumen, float pitch)
	{
		Reproduce(fuenteMusica, BuscaClip(musicas, nombre), volumen, pitch, true);
	}

	public void PauseMusic()
	{
		fuenteMusica.Pause();
	}

	public void ResumeMusic()
	{
		fuenteMusica.UnPause();
	}

	void Reproduce(AudioSource fuente, AudioClip clip, float volumen, float pitch, bool loop)
	{
		if (clip == null)
			return;
		fuente.clip = clip;
		fuente.volume = volumen;
		fuente.pitch = pitch;
		fuente.loop = loop;
		fuente.Play();
	}

	AudioClip BuscaClip(AudioClip[] lista, string nombre)
	{
		if (lista == null)
			return null;
		foreach (AudioClip clip in lista)
		{
			if (clip != null && clip.name == nombre)
				return clip;
		}
		return null;
	}
}
