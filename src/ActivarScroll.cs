/*
 * Animates a championship scroll list into view and enables dragging afterwards. Start turns
 * scrolling off and, in MiniBikers mode, hides the decade entries and lays out the six
 * championship entries again. Update then eases the child "Panel" toward x=270 every frame until
 * Activar runs. Activar runs 1.5 s after start, and only outside MiniBikers mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivarScroll : MonoBehaviour 
{
	public ScrollRect scroll;
	
	/// <summary>
	/// Seconds accumulated by Update while the list is not yet activated.
	/// </summary>
	float tm;
	
	/// <summary>
	/// Set once by Activar; after that Update stops moving the panel and counting time.
	/// </summary>
	bool activado;

	void Start () 
	{
		// Dragging stays off until Activar enables it, so it cannot fight the slide-in animation.
		scroll.enabled=false;
		
		// Lays the six entries out as two rows of three, at x -475, -270 and -72, with the second
		// row at y -6.
		if(StartGame.MiniBikers)
		{
			scroll.transform.Find("Panel/50s").gameObject.SetActive(false);
			scroll.transform.Find("Panel/60s").gameObject.SetActive(false);
			scroll.transform.Find("Panel/70s").gameObject.SetActive(false);
			scroll.transform.Find("Panel/80s").gameObject.SetActive(false);
			scroll.transform.Find("Panel/90s").gameObject.SetActive(false);
			scroll.transform.Find("Panel/00s").gameObject.SetActive(false);
			scroll.transform.Find("Panel/10s").gameObject.SetActive(false);

			// anchoredPosition is a struct value, so each entry is read, one axis is changed, and
			// the value is written back; the Vector3 local takes z=0 and drops it again.
			Vector3 pos=scroll.transform.Find("Panel/Campeonato1").GetComponent<RectTransform>().anchoredPosition;
			pos.x=-475;
			scroll.transform.Find("Panel/Campeonato1").GetComponent<RectTransform>().anchoredPosition=pos;

			pos=scroll.transform.Find("Panel/Campeonato2").GetComponent<RectTransform>().anchoredPosition;
			pos.x=-270;
			scroll.transform.Find("Panel/Campeonato2").GetComponent<RectTransform>().anchoredPosition=pos;

			pos=scroll.transform.Find("Panel/Campeonato3").GetComponent<RectTransform>().anchoredPosition;
			pos.x=-72;
			scroll.transform.Find("Panel/Campeonato3").GetComponent<RectTransform>().anchoredPosition=pos;

			pos=scroll.transform.Find("Panel/Campeonato4").GetComponent<RectTransform>().anchoredPosition;
			pos.x=-475;
			pos.y=-6;
			scroll.transform.Find("Panel/Campeonato4").GetComponent<RectTransform>().anchoredPosition=pos;

			pos=scroll.transform.Find("Panel/Campeonato5").GetComponent<RectTransform>().anchoredPosition;
			pos.x=-270;
			pos.y=-6;
			scroll.transform.Find("Panel/Campeonato5").GetComponent<RectTransform>().anchoredPosition=pos;

			pos=scroll.transform.Find("Panel/Campeonato6").GetComponent<RectTransform>().anchoredPosition;
			pos.x=-72;
			pos.y=-6;
			scroll.transform.Find("Panel/Campeonato6").GetComponent<RectTransform>().anchoredPosition=pos;
		}	
	}


	void Update () 
	{
		if(!activado)
		{
			tm+=Time.deltaTime;
			
			Vector3 pos=scroll.transform.Find("Panel").GetComponent<RectTransform>().anchoredPosition;
			// Eases 5×deltaTime of the remaining distance each frame: at 60 fps (t≈0.083), x=0
			// becomes 22.5; Lerp clamps t, so a frame of 0.2 s or more snaps straight to 270.
			pos.x=Mathf.Lerp(pos.x,270,5*Time.deltaTime);
			scroll.transform.Find("Panel").GetComponent<RectTransform>().anchoredPosition=pos;
			
			// In MiniBikers mode this never passes, so the panel keeps easing toward 270 and
			// scrolling stays disabled.
			if(!StartGame.MiniBikers && tm>1.5f)
			{
				Activar();
			}
		}
	}
	
	
	void Activar()
	{
		activado=true;
		scroll.enabled=true;
	}
}
