using UnityEngine;

/// <summary>
/// Sets each wheel's local height from the root's roll. The left and right pairs are raised or
/// lowered in opposite directions.
/// </summary>
public class BikeWheelCorrection : MonoBehaviour {

	public float min;		
	public float max;		
	public float ori;		
	public GameObject FRwheel;
	public GameObject FLwheel;
	public GameObject RRwheel;
	public GameObject RLwheel;

	private float bikeAngle;
	private Vector3 FRvecO;
	private Vector3 FLvecO;
	private Vector3 RRvecO;
	private Vector3 RLvecO;
	private Vector3 FRvec;
	private Vector3 FLvec;
	private Vector3 RRvec;
	private Vector3 RLvec;

	// Use this for initialization
	void Start () {
		// Starting local positions are captured once. Later frames keep their x and z and replace
		// only y.
		FRvecO = FRwheel.transform.localPosition; 
		FLvecO = FLwheel.transform.localPosition; 
		RRvecO = RRwheel.transform.localPosition; 
		RLvecO = RLwheel.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// eulerAngles.z is always in [0, 360). A roll of -35 reads as 325.
		bikeAngle = transform.root.rotation.eulerAngles.z;
		// Between 30 and 35 degrees (30 itself excluded), the right wheels take min and the left
		// wheels take max; the mirrored lean, 325 up to 330 (330 excluded), the other way round.
		if(bikeAngle > 30  && bikeAngle <= 35)
		{
			FRvec = new Vector3(FRvecO.x,min,FRvecO.z);
			RRvec = new Vector3(RRvecO.x,min,RRvecO.z);
			FLvec = new Vector3(FLvecO.x,max,FLvecO.z);
			RLvec = new Vector3(RLvecO.x,max,RLvecO.z);
		}else if(bikeAngle >= 325 && bikeAngle < 330){
			FRvec = new Vector3(FRvecO.x,max,FRvecO.z);
			RRvec = new Vector3(RRvecO.x,max,RRvecO.z);
			FLvec = new Vector3(FLvecO.x,min,FLvecO.z);
			RLvec = new Vector3(RLvecO.x,min,RLvecO.z);
		}else{
			// Here every wheel gets ori, not the y it started with.
			FRvec = new Vector3(FRvecO.x,ori,FRvecO.z);
			RRvec = new Vector3(RRvecO.x,ori,RRvecO.z);
			FLvec = new Vector3(FLvecO.x,ori,FLvecO.z);
			RLvec = new Vector3(RLvecO.x,ori,RLvecO.z);
		}
		
		
		FRwheel.transform.localPosition = FRvec;
		FLwheel.transform.localPosition = FLvec;
		RRwheel.transform.localPosition = RRvec;
		RLwheel.transform.localPosition = RLvec;
	}
}
