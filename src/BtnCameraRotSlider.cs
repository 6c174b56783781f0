/*
 * Maps a UI slider's 0–1 value onto one Euler angle of followObj and keeps the other two.
 * OnSliderChange is meant for the slider's change event. type "LR" sets yaw, "UD" sets pitch, and
 * any other value leaves the rotation alone.
 */
using UnityEngine;

public class BtnCameraRotSlider : MonoBehaviour 
{
    public Transform followObj;
    public string type="LR";//LR为左右拖动，UD为上下拖动
    /// <summary>
    /// Both start at 0.5, the slider's middle, which maps to an angle of 0.
    /// </summary>
    private float preValue=0.5f;
    private float value=0.5f;

	void Start () 
    {
	}
    public void OnSliderChange()
    {
        preValue = value;
        value = UISlider.current.sliderValue;
        // Both branches apply the same rotation, so drag direction doesn't change the result.
        if (preValue > value)
        {
            if (type == "LR")
            {
                // Yaw is 360*value − 180, so value 0 gives −180°, 0.5 gives 0° and 1 gives 180°.
                followObj.transform.rotation = Quaternion.Euler(followObj.transform.rotation.eulerAngles.x, 360 * value - 180, followObj.transform.rotation.eulerAngles.z);
            }
            else if (type == "UD")
            {
                // Pitch is 90*value − 45, a range of −45° to 45°. For example, 0.75 gives 22.5°.
                followObj.transform.rotation = Quaternion.Euler(90 * value - 45, followObj.transform.rotation.eulerAngles.y, followObj.transform.rotation.eulerAngles.z);
            }
        }
        else
        {
            if (type == "LR")
            {
                followObj.transform.rotation = Quaternion.Euler(followObj.transform.rotation.eulerAngles.x, 360 * value - 180, followObj.transform.rotation.eulerAngles.z);
            }
            else if (type == "UD")
            {
                followObj.transform.rotation = Quaternion.Euler(90 * value - 45, followObj.transform.rotation.eulerAngles.y, followObj.transform.rotation.eulerAngles.z);
            }
        }
    }
	void Update () 
    {
	}
}
