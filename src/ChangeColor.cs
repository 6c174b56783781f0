/*
 * Sets the colour on this object's Renderer material or, when there is no Renderer, on its Light.
 * Each channel setter overwrites one RGB component, for example from a slider. A pointer click
 * replaces the colour with random values.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
	//给脚本挂载到球或者灯光上，可以随机改变颜色

	void OnEnable(){

	}

	public void SetRed(float value) {
		OnValueChanged(value, 0);
	}
	
	public void SetGreen(float value) {
		OnValueChanged(value, 1);
	}
	
	public void SetBlue(float value) {
		OnValueChanged(value, 2);
	}


	/*
	* 改变颜色值
	* channel代表RGB值，value代表此通道的颜色值，0~1
	*/ 
	public void OnValueChanged( float value, int channel ){
		var color = Color.white;
		if( GetComponent<Renderer>()!=null){
			color = this.GetComponent<Renderer>().material.color;
		}else if( GetComponent<Light>()!=null){
			color = this.GetComponent<Light> ().color;
		}
		// The channel index selects 0 red, 1 green and 2 blue, so SetGreen(0.5) on white gives (1,
		// 0.5, 1, 1). With neither component present, the change is dropped.
		color[channel] = value;

		if( GetComponent<Renderer>()!=null){
			this.GetComponent<Renderer>().material.color = color;
		}else if (GetComponent<Light>() != null){
			this.GetComponent<Light>().color = color;
		}	
	}
	//随机修改颜色
	public void OnPointerClick(PointerEventData data){
		if( GetComponent<Renderer>()!=null){
			GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1);
		}else if (GetComponent<Light>() != null){
			GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value);
		}
	}
}
