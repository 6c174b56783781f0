/*
 * Shows a 0 to 1 slider value on this object's Text as a rounded percentage, for example 0.456 as
 * 46%.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slider我们可以通过value让我们的用户操作时可以修改参数，这里是修改Slider value后，Text显示当前的value的百分比
/// </summary>
[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour {
	public void UpdateLabel( float value ){
		//获取当前脚本挂载物体上的Text组建
		var label = this.GetComponent<Text>();
		if (label != null){
			//设定text的值
			label.text = Mathf.RoundToInt( value * 100 ) + "%";
		}
	}
}
