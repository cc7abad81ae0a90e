/*
 * Shifts this object right in local space once at startup, using the screen's width-to-height
 * ratio, so narrower screens get a larger offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class Circuits : MonoBehaviour {

	private float ratio;
	
	void Start () {

		ratio = (float)Screen.width / (float)Screen.height;

        // Example: 1024x768 gives 1.333, which is under 1.35, so x grows by 0.41. 1920x1080 gives
        // about 1.78 and takes the zero offset.
        if (ratio < 1.35f)
        {//4:3
			gameObject.transform.localPosition += new Vector3 (0.41f,0,0);
		}
        else if (ratio >= 1.35f  && ratio <= 1.6f)
        {//16:10 app parece que 1.6
            gameObject.transform.localPosition += new Vector3(0.28f, 0, 0);

        }
        else
        {//la buena 1.7    
			gameObject.transform.localPosition += new Vector3 (0f, 0, 0);
		}

		string f = StartGame.MiniBikers ? "_MB" : "_MD";

	}

}
