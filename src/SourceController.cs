using UnityEngine;

/// <summary>
/// Coins, gems and bullets (zidan), kept in PlayerPrefs and shown on three labels.
/// </summary>
public class SourceController : MonoBehaviour {
	public static SourceController instant;
	public UILabel labelCoins;
	public UILabel labelGems;
	public UILabel labelZidan;
	int coins;
	int gems;
	int zidan;

	void Start () {
		instant = this;
		coins = PlayerPrefs.GetInt("coins", 0);
		gems = PlayerPrefs.GetInt("gems", 0);
		zidan = PlayerPrefs.GetInt("zidan", 0);
	}
	public void AddCoins(int num){
		coins += num;
		PlayerPrefs.SetInt("coins", coins);
	}
	public void AddGems(int num){
		gems += num;
		PlayerPrefs.SetInt("gems", gems);
	}
	public void AddZidan(int num){
		zidan += num;
		PlayerPrefs.SetInt("zidan", zidan);
	}
	/// <summary>
	/// Takes the coins only when there are enough, and says whether it did.
	/// </summary>
	public bool UseCoins(int num){
		if(coins < num){
			return false;
		}
		AddCoins(-num);
		return true;
	}
	public bool UseGems(int num){
		if(gems < num){
			return false;
		}
		AddGems(-num);
		return true;
	}
	public void RefreshShow(){
		labelCoins.text = string.Empty + coins;
		labelGems.text = string.Empty + gems;
		labelZidan.text = string.Empty + zidan;
	}
}
