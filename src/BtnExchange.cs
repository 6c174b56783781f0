/*
 * On click, when type is "coinToZidan", spends de coins and, only if UseCoins returns true, adds
 * add zidan and refreshes the display. For every type it then activates onObjs and deactivates
 * notObjs, even when the exchange failed.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnExchange : MonoBehaviour {
	public GameObject[] onObjs;
	public GameObject[] notObjs;
	public string type = "coinToZidan";
	///<summary>
	/// 兑换的金币数量
	/// </summary>
	public int de = 1;
	///<summary>
	/// 兑换的子弹数量
	/// </summary>
	public int add = 10;
	void OnClick(){
		if(type == "coinToZidan"){
			bool ok = SourceController.instant.UseCoins(de);
			if(ok){
				SourceController.instant.AddZidan(add);
				SourceController.instant.RefreshShow();

			}
		}

		for(int i=0;i<onObjs.Length;i++){
			onObjs[i].SetActive(true);
		}
		for(int i=0;i<notObjs.Length;i++){
			notObjs[i].SetActive(false);
		}
	}
}
