using UnityEngine;

/// <summary>
/// Feeds smoothed speed and steering into the bike Animator and spins the wheels.
/// </summary>
public class Leaning : MonoBehaviour
{
		private CarControl cControl;
		private carComponent cComponent;
		
		public GameObject bikeMesh;
		public GameObject target;
		public GameObject steerWheel;
		public GameObject targetSteerWheel;
		public GameObject rearWheel;
		public GameObject targetrearWheel;
		public GameObject Cos;
		private float s;
		private float v;
		private float original;
		Animator bikeAnim;
		float velocidadFiltro;
		float steerInputFiltro;
		// Use this for initialization
		void Start ()
		{
			cComponent = transform.root.GetComponent<carComponent> ();
			cControl = transform.root.GetComponent<CarControl> ();
			bikeAnim = bikeMesh.GetComponent<Animator> ();
		
		}
	
		/// <summary>
		/// Moves the filtered value toward the real one by 0.1 per call, and snaps to it when
		/// closer than 0.1. For example, filter 0.5 and real 1.0 give 0.6.
		/// </summary>
		float pasarValorPorFiltro(float valorReal,float valorFiltro, bool bComprobarCero){
			float diferencia=Mathf.Abs(valorFiltro-valorReal);
			float valorFinal=valorFiltro;
			float difFiltro=0.1f;	//menos que este valor, la tomamos por la puñeta
			if(diferencia<difFiltro){
				valorFinal=valorReal;
			}else{
				//sino, lo incrementamos en difFiltro unidades
				if(valorFiltro<valorReal){
					valorFinal+=difFiltro;
				}else{
					valorFinal-=difFiltro;
				}
				
			}
			// The extra step adds 0.2 on top of the first step. Filter 0 and real 1 give 0.3. A
			// value that would change sign is forced to 0 first.
			if(bComprobarCero){
				//si el filtro está a 0 y el valorReal no, pero tiene un valor cercano(0.1) le añadimos un extrafiltro para que pase mas rapido por 0.
				if(diferencia<difFiltro*2f){
					valorFinal=valorReal;
				}else{
				//sino, lo incrementamos en difFiltro unidades
					if(valorFiltro<valorReal){
						valorFinal+=difFiltro*2f;
					}else{
						valorFinal-=difFiltro*2f;
					}
				}
				if((valorFiltro>0 && valorReal<0 )){
					valorFinal=0;
				}
				if((valorFiltro<0 && valorReal>0 )){
					valorFinal=0;
				}
			}
			return valorFinal;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
			// Speed uses the zero check, so it always passes through 0 before changing sign.
			velocidadFiltro=pasarValorPorFiltro(cControl.velocidad,velocidadFiltro,true);
			
			// AI steering is doubled before filtering.
			if(cComponent.soyIA){
				steerInputFiltro=pasarValorPorFiltro(cControl.steerInput*2f,steerInputFiltro,false);
			}else{
				steerInputFiltro=pasarValorPorFiltro(cControl.steerInput,steerInputFiltro,false);	
			}
			
			s = steerInputFiltro;
			v = velocidadFiltro;
			
			// Shifted by 1, so a steer of -1 arrives as 0.
			bikeAnim.SetFloat ("Steer", (s + 1));
			bikeAnim.SetFloat ("Velocity", v);
			
			if(cComponent.estoyEnAgua){
				bikeAnim.SetBool ("Agua", true);
			}
			else if (cComponent.estoyEnAgua==false && bikeAnim.GetBool ("Agua")) {
				bikeAnim.SetBool ("Agua",false);
				bikeAnim.Play ("IdleBike_Parado");
			}
			
			// While paused the wheels do not spin. Otherwise they turn by the filtered speed in
			// degrees each frame.
			if(!RaceManager.RaceManagerScript.togglePause){
				steerWheel.transform.Rotate (v, 0, 0);
				rearWheel.transform.Rotate (v, 0, 0);
			}
	
		}
		/// <summary>
		/// LateUpdate runs after every Update, so target already has this frame's rotation.
		/// </summary>
		void LateUpdate ()
		{
			// Copies the target's pitch and yaw but always sets roll to zero.
			transform.rotation = Quaternion.Euler (target.transform.rotation.eulerAngles.x, target.transform.rotation.eulerAngles.y, 0);
		}

}
