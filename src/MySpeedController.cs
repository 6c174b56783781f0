using UnityEngine;

public class MySpeedController : MonoBehaviour {

	//一般情况下最小速度时飞机在最高点
	public MegaWalkLoftSmooth cube;
	//初速度
	public float  minSpeed=10.0f;
	//当前速度
	public float currentSpeed=10.0f;
	public float maxHight= 37.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// With the defaults, height 0 gives sqrt(11.6 * 37 + 100), about 23.0; above maxHight the
		// speed drops below minSpeed.
		float cHight = cube.transform.position.y;
		//最高点时，cHight=maxHight,最低点时，cHight=0
		//v=sqrt(11.6*(maxHight-cHight)+minSpeed*minSpeed)
		currentSpeed = Mathf.Sqrt (11.6f * (maxHight-cHight)+ minSpeed * minSpeed);
		cube.speed =currentSpeed;
	}
}
