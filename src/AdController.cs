/*
 * Connects the game to ad calls on the Android activity and gives out in-game items. A checkbox
 * click stores the ad switch in Config.isAd, which only IsAd checks. Update polls GetJili about
 * every five seconds so that rewards from rewarded-video ads become gems. Off Android, the native
 * calls are skipped.
 */
using UnityEngine;

public class AdController : MonoBehaviour {

	/// <summary>
	/// Seconds since the last reward poll. It is reset to 0 each time it passes maxTime.
	/// </summary>
	private float time;//用于记录时间
    private float maxTime = 5.0f;

    void OnClick()
    {
        Config.isAd = UICheckbox.current.isChecked;
    }

	void Update () {
        time += Time.deltaTime ;

		// Time.deltaTime is scaled time, so polling stops while Time.timeScale is 0. Resetting to
		// 0 instead of subtracting maxTime drops the frame's overshoot.
		if (time > maxTime) 
		{
            GetJili();
			time = 0;
		}
	}
	//开启广告
	public static void IsAd(bool isOpen)
	{
        Debug.Log("isAD:" + Config.isAd);
        // With the switch off, neither openAd nor closeAd is sent.
        if (Config.isAd == false)
        {
            return;
        }
		Debug.Log ("ADSHOW");

		if (Application.platform == RuntimePlatform.Android)
		{
			// The current activity is read from UnityPlayer.currentActivity, and the Java method
			// is called by name with one string argument.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

			if (isOpen) {
				jo.Call("openAd", "开启广告");
			} else {
				jo.Call("closeAd", "关闭广告");
			}
		}
	
	}
    //打开插屏广告
    public static void OpenChapinAd()
    {
        // Unlike IsAd, this call is not gated by Config.isAd.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("openAd", "开启广告");
        }
        
    }

    //随机进行广告
    public static void OpenRandomAd()
    {
        // Range(0,1000) gives 0–999. 0–600 (601 values) gives nothing, 601–899 a bullet, 900–989 a
        // coin, and 990–999 a gem.
        int random=Random.Range(0,1000);
        if (random <= 600)
        {
        }
        else if (random < 900)
        {
            SourceController.instant.AddZidan(1);   
            SourceController.instant.RefreshShow();     
            LabelShortMessage.instant.AddShortMessage("Get a bullet!");
            
        }
        else if (random < 990)
        {
            SourceController.instant.AddCoins(1);
            SourceController.instant.RefreshShow();
            LabelShortMessage.instant.AddShortMessage("Get a coin!");
        }
        else if (random <= 1000)
        {
            SourceController.instant.AddGems(1);
            SourceController.instant.RefreshShow();
            LabelShortMessage.instant.AddShortMessage("Get a gem!");
        }
        // A second roll, independent of the reward, opens rewarded video on 0–499 and an
        // interstitial on 500–999.
        int random2 = Random.Range(0, 1000);
        if (random2 < 500)
        {
            OpenJiliAd();
        }
        else
        {
            OpenChapinAd();
        }
    }

	//打开激励视频广告
	public static void OpenJiliAd()
	{
        Debug.Log("调用激励广告");
		if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("OpenJiliAd", "开启激励视频广告");
        }
    }
    //获取激励视频广告的激励,该激励单位：钻石
    public static void GetJili()
    {
        Debug.Log("获取激励");
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The reply is split on ':' and the second part is the gem count. For example, "gem:3"
            // adds 3 gems, and a reply with no colon adds none.
            string s = jo.Call<string>("GetReward", "获取激励");
            string[] a = s.Split(':');
            if (a.Length > 1)
            {
                int num = int.Parse(a[1]);
                SourceController.instant.AddGems(num);
            }
        }
    }
}
