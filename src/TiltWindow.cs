using UnityEngine;

/// <summary>
/// Attach to a window and it will start to tilt as the mouse moves.
/// </summary>

//当鼠标在屏幕上移动时的偏移值
public class TiltWindow : MonoBehaviour
{
	public Vector2 range = new Vector2(5f, 3f);
	
	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;
	
	void Start ()
	{
		mTrans = transform;
		// The tilt is applied on top of this starting rotation each frame, not accumulated.
		mStart = mTrans.localRotation;
	}
	
	void Update ()
	{
		Vector3 pos = Input.mousePosition;
		
		float halfWidth  = Screen.width  * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		
		// The mouse offset from the screen centre is scaled to -1..1; x = 960 on a 1280-wide
		// screen gives 0.5.
		float x = Mathf.Clamp((pos.x - halfWidth)  / halfWidth,  -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
		
		// Smoothly tween towards the new rotation
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);
		
		// Apply the rotation
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
	}
	public void TestUI(){
		print ("test");
	}
}
