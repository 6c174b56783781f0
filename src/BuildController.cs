/*
 * Controls the track-building scene through the static instant, which Start sets. Start branches
 * on Config.type. rollerEdit and rollerPlay hide the scene's firstTrack and rebuild the saved
 * chain from PlayerPrefs through Load; play also sets the cart on the chain. challenge spawns
 * targets from a JSON resource and caps the piece count. Buttons then change currentTrack through
 * SetCurrentTrack, add pieces with AddTrack, and save with Save or export with GetJson. Pieces are
 * found by the "track" tag and linked by GameObject name, so names need to be unique.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using ZenFulcrum.Track;
using UnityEngine.SceneManagement;



public class BuildController : MonoBehaviour {
	public static BuildController instant;

	/// <summary>
	/// The piece being edited; SetCurrentTrack keeps it highlighted and keeps the length slider in
	/// step.
	/// </summary>
	public Track currentTrack;

	/// <summary>
	/// Head of the chain. Load replaces it with the loaded piece named "Track", and ToTarget moves
	/// it onto the first target.
	/// </summary>
	public Track firstTrack;
	public GameObject camera;
	public UISlider lengthSlider;

	///<summary>
	/// 用于加载轨道的pref的key
	/// </summary>
	public string prefPath ;
	/// <summary>
	/// Load clones this prefab for each saved piece; it must carry a Track component.
	/// </summary>
	public GameObject trackPrefab;
	/// <summary>
	/// Moved to the current track's position on each SetCurrentTrack.
	/// </summary>
	public Transform followObj;
	public TrackCart cart;
	///<summary>
	/// 用于提交给app的json
	/// </summary>
	public string modelJson;
	public GameObject targetPrefab;
	/// <summary>
	/// Shows the count from RefreshRemain in challenge mode.
	/// </summary>
	public UILabel labelRemain;
	Color color = Color.green;
	/// <summary>
	/// Replaced by the challenge level's value. RefreshRemain adds one because firstTrack is not
	/// counted.
	/// </summary>
	public int maxTrackCount = 1;
	/// <summary>
	/// Turns off the old current track's highlight before highlighting the new one, then syncs the
	/// slider, the follow object and, in challenge mode, the camera. track must be non-null, and
	/// each track needs a HighlightableObject.
	/// </summary>
	public void SetCurrentTrack(Track track){
		if(currentTrack == null ){
			 currentTrack = track;
			HighlightableObject ho = currentTrack.gameObject.GetComponent<HighlightableObject>();
			ho.ConstantOn(color);
		}else{
			HighlightableObject ho = currentTrack.gameObject.GetComponent<HighlightableObject>();
			ho.ConstantOff();
			currentTrack = track;
			HighlightableObject ho1 = currentTrack.gameObject.GetComponent<HighlightableObject>();
			ho1.ConstantOn(color);
		}

		SetLSliderValue(currentTrack.Length);

		followObj.position = currentTrack.gameObject.transform.position;

		if(Config.type == "challenge" && ChallengeCamera.instant != null){
			ChallengeCamera.instant.SetCameraPos(currentTrack.gameObject.transform.position);
		}
		
	}

	public void SetLSliderValue(float value){

		// The slider's 0..1 range covers lengths 0..50. For example, length 12 gives 0.24.
		lengthSlider.sliderValue = value*0.02f;
	}
	/// <summary>
	/// Clones track and links the clone before it (prevTrack true) or after it. The clone takes the
	/// original's parent and scale and is marked Dirty.
	/// </summary>
	public static Track AddTrack(Track track,bool prevTrack){
		Track t;
		if(prevTrack){
			// Before: the clone is placed 5 units along the original's local backward axis, and
			// its end is set to the original's transform so the two meet.
			t =  GameObject.Instantiate(track,track.transform.position+track.transform.rotation*new Vector3(0,0,-5),track.transform.rotation) as Track;
			t.TrackAbsoluteEnd = new SimpleTransform(track.transform);
			t.NextTrack = track;
			track.PrevTrack = t;
		}else{
			// After: the clone starts at the original's absolute end.
			SimpleTransform trans = track.TrackAbsoluteEnd;
			t =  GameObject.Instantiate(track,trans.position, trans.rotation) as Track;
			t.PrevTrack = track;
			track.NextTrack = t;
		}
		t.transform.parent = track.transform.parent;
		t.transform.localScale = track.transform.localScale;
		// Instantiate adds "(Clone)" to the name, so this restores the original name.
		// BtnCreateTrack renames the clone anyway, since Save and Load link pieces by name.
		t.name = track.name;
		t.Dirty = true;
		return t;
	}

	// Use this for initialization
	void Start () {
		instant = this;
		// Time.timeScale persists across scenes, so this undoes any pause left by an earlier
		// scene.
		Time.timeScale = 1;
		Debug.Log("Config.type:"+Config.type);
		if(Config.type == "rollerEdit"){
			prefPath = Config.prefPath;
			// The scene's own firstTrack is hidden, and Load makes the loaded piece named "Track"
			// the new firstTrack.
			firstTrack.gameObject.SetActive(false);
			Load();

		}
		else if(Config.type == "rollerPlay"){
			prefPath = Config.prefPath;
			firstTrack.gameObject.SetActive(false);
			Load();

			// Same steps as InitCartPosition, run after Load has set firstTrack.
			cart.CurrentTrack = firstTrack;
			TrackCurve trackCurve = cart.CurrentTrack.Curve;
			// Projects the cart's position onto the first track's curve and clamps the fraction to
			// 0..1, so a cart beyond either end snaps to that end.
			float fraction = trackCurve.GetFraction(cart.CurrentTrack.transform.InverseTransformPoint(cart.transform.position));
			fraction = Mathf.Max(0f,Mathf.Min(fraction,1.0f));
			SimpleTransform v = cart.CurrentTrack.TrackAbsoluteStart * trackCurve.GetPointAt(fraction);
			// A reversed cart is turned to face back along the track.
			if (cart.cartReversed) v.AboutFace();
			cart.transform.position = v.position;
			cart.transform.rotation = v.rotation;

		}else if(Config.type == "challenge"){
			// 加载挑战关卡
			LoadChallengeLevel();
			RefreshRemain();
		}
	}

	/// <summary>
	/// Puts the cart on firstTrack at the curve point closest to where the cart stands.
	/// </summary>
	public void InitCartPosition(){

		cart.CurrentTrack = firstTrack;
		TrackCurve trackCurve = cart.CurrentTrack.Curve;
		float fraction = trackCurve.GetFraction(cart.CurrentTrack.transform.InverseTransformPoint(cart.transform.position));
		fraction = Mathf.Max(0f,Mathf.Min(fraction,1.0f));
		SimpleTransform v = cart.CurrentTrack.TrackAbsoluteStart * trackCurve.GetPointAt(fraction);
		if (cart.cartReversed) v.AboutFace();
		cart.transform.position = v.position;
		cart.transform.rotation = v.rotation;
	}
	/// <summary>
	/// Reads the level JSON at Config.challengeLevelPath from Resources, spawns one target per
	/// entry in order, and then takes the level's track limit.
	/// </summary>
	void LoadChallengeLevel(){
		TextAsset ta =  Resources.Load(Config.challengeLevelPath) as TextAsset;
		string json = ta.text;
		ChallengeLevel cl = LitJson.JsonMapper.ToObject<ChallengeLevel>(json);
		List<TargetPref> list = cl.targets;
		for(int i=0;i<list.Count;i++){
			TargetPref tf = list[i];
			ToTarget(tf,i);
		}
		maxTrackCount = cl.maxTrackCount;
	}
	void ToTarget(TargetPref tf,int i){
		Vector3 pos = ToVector3(tf.position);
		Quaternion rot = ToQuaternion(tf.rot);
		Vector3 scale = ToVector3(tf.scale);
		GameObject go = GameObject.Instantiate(targetPrefab,pos,rot) as GameObject;
		go.transform.localScale = scale;
		// Only index 0 moves firstTrack onto its target and makes it current; an empty target list
		// leaves firstTrack where it was.
		if(i == 0 ){
			firstTrack.transform.position = pos;
			firstTrack.transform.rotation = rot;
			SetCurrentTrack(firstTrack);
		}
	}

	public void RefreshRemain(){
		if(Config.type == "challenge"){
			GameObject[] tracks = GameObject.FindGameObjectsWithTag("track");
			// firstTrack is one of the tagged tracks but is not counted against the limit. With
			// maxTrackCount 3 and 2 tracks, remain = 3 - 2 + 1 = 2.
			int remain =  maxTrackCount - tracks.Length+1;
			labelRemain.text = "Remain:"+remain;
		}

	}
	// Update is called once per frame
	void Update () {
	   
	}
	string GetModelJson(){
		// Always returns an empty string.
		return string.Empty;
	}

	public void SaveTest(){
		// Needs an active object named "Track" with a Track component.
		string name  = GameObject.Find("Track").GetComponent<Track>().name;
		Debug.Log("TrackName:"+name);
	}
	/// <summary>
	/// Values are stored as strings, probably for LitJson; they are written and read back in the
	/// invariant culture, so a level or design reads the same on every device.
	/// </summary>
	public static SVector3 ToSVector3(Vector3 v){
		SVector3 sv = new SVector3();
		sv.x = v.x.ToString(CultureInfo.InvariantCulture);
		sv.y = v.y.ToString(CultureInfo.InvariantCulture);
		sv.z = v.z.ToString(CultureInfo.InvariantCulture);
		return sv;
	}
	/// <summary>
	/// Same string form as ToSVector3 plus w; ToQuaternion reverses it.
	/// </summary>
	public static SQuaternion ToSQuaternion(Quaternion q){
		SQuaternion sv = new SQuaternion();
		sv.x = q.x.ToString(CultureInfo.InvariantCulture);
		sv.y = q.y.ToString(CultureInfo.InvariantCulture);
		sv.z = q.z.ToString(CultureInfo.InvariantCulture);
		sv.w = q.w.ToString(CultureInfo.InvariantCulture);
		return sv;
	}

	/// <summary>
	/// Serialises the active scene name and each tagged track into UpdateData: start transform, end
	/// transform, name and neighbour names. It writes nothing to PlayerPrefs.
	/// </summary>
	public string GetJson(){
		UpdateData ud = new UpdateData();
		Scene scene = SceneManager.GetActiveScene();
		ud.scene = scene.name;
		GameObject[] gos = GameObject.FindGameObjectsWithTag("track");
		foreach(GameObject go in gos){
			Track t = go.GetComponent<Track>();
			TrackPref tp = new TrackPref();
			tp.position = ToSVector3(go.transform.position);
			tp.rot = ToSQuaternion( go.transform.rotation);
			tp.scale = ToSVector3(go.transform.localScale);
			tp.tPosition = ToSVector3( t.endTransform.position);
			tp.tRot = ToSQuaternion( t.endTransform.rotation);
			tp.name = go.name;
			// Neighbours are stored by name, and prev or next stays unset at a chain end.
			if(t.PrevTrack != null){
				tp.prev = t.PrevTrack.name;
			}
			if(t.NextTrack != null ){
				tp.next = t.NextTrack.name;
			}
			ud.tps.Add(tp);
		}
		string json = LitJson.JsonMapper.ToJson(ud);
		return json;
	}
	/// <summary>
	/// With no prefPath, Save adds a new model entry and stores the model list under
	/// Config.modelListName. It then adopts that name as prefPath, so later saves overwrite the
	/// same key. With a prefPath it only rewrites the track list.
	/// </summary>
	public void Save(){
		if(prefPath == null || prefPath == string.Empty){
			
			ModelPref model = new ModelPref();
			// With 2 saved models the new one is "model2"; the name, the path and the PlayerPrefs
			// key are all the same.
			string name = "model" + Config.modelList.Count;
			model.name = name;
			model.path = name;
			Scene scene = SceneManager.GetActiveScene();
			model.scene = scene.name;
			Config.modelList.Add(model);
			string json1 =  LitJson.JsonMapper.ToJson(Config.modelList);
			PlayerPrefs.SetString(Config.modelListName,json1);
			prefPath = name;


			GameObject[] gos = GameObject.FindGameObjectsWithTag("track");
			List<TrackPref> tps = new List<TrackPref>();
			for(int i=0;i< gos.Length;i++){
				GameObject go = gos[i];
				Track t = go.GetComponent<Track>();
				TrackPref tp = new TrackPref();
				tp.position = ToSVector3(go.transform.position);
				tp.rot = ToSQuaternion( go.transform.rotation);
				tp.scale = ToSVector3(go.transform.localScale);
				tp.tPosition = ToSVector3( t.endTransform.position);
				tp.tRot = ToSQuaternion( t.endTransform.rotation);
				
				tp.name = go.name;
				if(t.PrevTrack != null){
					tp.prev = t.PrevTrack.name;
				}
				if(t.NextTrack != null ){
					tp.next = t.NextTrack.name;
				}
				
				tps.Add(tp);
			}

			string json = LitJson.JsonMapper.ToJson(tps);
			Debug.Log(json);
			PlayerPrefs.SetString(model.name,json);

		}else{
			// Same fields as the first branch, written under the existing prefPath.
			GameObject[] gos = GameObject.FindGameObjectsWithTag("track");
			List<TrackPref> tps = new List<TrackPref>();
			for(int i=0;i< gos.Length;i++){
				GameObject go = gos[i];
				Track t = go.GetComponent<Track>();
				TrackPref tp = new TrackPref();
				
				tp.name = go.name;
				tp.position = ToSVector3(go.transform.position);
				tp.rot = ToSQuaternion( go.transform.rotation);
				tp.scale = ToSVector3(go.transform.localScale);
				tp.tPosition = ToSVector3( t.endTransform.position);
				tp.tRot = ToSQuaternion( t.endTransform.rotation);
				if(t.PrevTrack != null){
					tp.prev = t.PrevTrack.name;
				}
				if(t.NextTrack != null ){
					tp.next = t.NextTrack.name;
				}
				
				tps.Add(tp);
			}
			
			string json = LitJson.JsonMapper.ToJson(tps);
			PlayerPrefs.SetString(prefPath,json);
		}
	}
	/// <summary>
	/// Rebuilds the chain in two passes. The first pass creates each saved piece and names it; the
	/// second links the pieces. Linking needs every piece to exist already, because the next and
	/// prev names are resolved with GameObject.Find.
	/// </summary>
	public void Load(){
		string data =  PlayerPrefs.GetString(prefPath,string.Empty);
		Debug.Log(data);
		// A missing key returns an empty string, and then nothing is loaded.
		if(data != string.Empty){
			List<TrackPref> datas = LitJson.JsonMapper.ToObject<List<TrackPref>>(data);
			if(datas == null || datas.Count < 1) return ;
			for(int i=0;i< datas.Count;i++){
				TrackPref tp = datas[i];
				Vector3 pos = ToVector3(tp.position);
				Quaternion rot = ToQuaternion(tp.rot);
				GameObject go = GameObject.Instantiate(trackPrefab,pos,rot) as GameObject;
				Track t = go.GetComponent<Track>();
				t.endTransform.position = ToVector3(tp.tPosition);
				t.endTransform.rotation = ToQuaternion(tp.tRot);
				go.name = tp.name;
				// The piece named "Track" becomes firstTrack and is made current.
				if(go.name == "Track"){
					SetCurrentTrack(t);
					firstTrack = t;
				}
			}
			
			for(int i=0;i< datas.Count;i++){
				TrackPref tp = datas[i];
				GameObject go = GameObject.Find(tp.name);
				Track t = go.GetComponent<Track>();
				// A piece with a next is linked forward and connected to it with ConnectTo; prev
				// is only assigned.
				if(tp.next !=null && tp.next != string.Empty ){
					t.NextTrack =  GameObject.Find(tp.next).GetComponent<Track>();
					t.ConnectTo(t.NextTrack);
				}
				if(tp.prev !=null && tp.prev != string.Empty){
					t.PrevTrack = GameObject.Find(tp.prev).GetComponent<Track>();
				}
			}
		}
		
	}
	/// <summary>
	/// Reverses ToSVector3; float.Parse throws on a null or malformed component.
	/// </summary>
	public static Vector3 ToVector3(SVector3 sv){
		Vector3 v = new Vector3(float.Parse(sv.x, CultureInfo.InvariantCulture),float.Parse(sv.y, CultureInfo.InvariantCulture),float.Parse(sv.z, CultureInfo.InvariantCulture));
		return v;
	}
	public static Quaternion ToQuaternion(SQuaternion sq){
		Quaternion q = new Quaternion(float.Parse(sq.x, CultureInfo.InvariantCulture),float.Parse(sq.y, CultureInfo.InvariantCulture),float.Parse(sq.z, CultureInfo.InvariantCulture),float.Parse(sq.w, CultureInfo.InvariantCulture));
		return q;
	}
}
