/*
 * Moves a transform from the local axes, the arrow keys and a direction code received over the
 * network, and moves one of two scene cubes when peers send move messages. Start reads the server
 * address from PlayerPrefs, and the GUI button saves it before calling Network.Connect. Only
 * RequestMessage writes keycode, and Update reads it every frame, so a received direction keeps
 * acting until another message replaces it.
 */
using UnityEngine;

public class Client : MonoBehaviour {
	//要实现客户端的 移动效果
	//声明变量
	public Transform trans;//移动对象的坐标

	private Vector2 scrollPosition;
	private string IP="127.0.0.1";
	private int Port=10000;
	private string inputMessage="请输入信息";
	private string Message=string.Empty;

	private GameObject cube0;//两个玩家控制的物体
	private GameObject cube1;
	private float speed=10;
	private float rotationSpeed=100;

	public float  turnSpeed=100;//方向键的三个参数
	public float goSpeed=20;
	public float jumpForce=100;


	//方向键控制
	private string keycode=string.Empty;
	// Use this for initialization
	void Start () {

		IP = PlayerPrefs.GetString ("serverIp", "127.0.0.1");
		cube0 = GameObject.Find ("Cube0");
		cube1 = GameObject.Find ("Cube1");
	}
	
	// Update is called once per frame
	void Update () {
		//方向键的设置
		float h=Input.GetAxis("Horizontal");//左右
		//重新设置方向键的值左为-1，右为1
		if(h==-1){//向左
			// GetAxis is compared exactly, so this turns only while the axis is fully at -1, not
			// while it is easing in.
			trans.Rotate (-Vector3.up * Time.deltaTime * turnSpeed);
		}else if(h==1){//向右
			trans.Rotate (Vector3.up * Time.deltaTime * turnSpeed);
		}
		
		float v=Input.GetAxis("Vertical");
		if(v==1){//向前
			trans.Translate (Vector3.forward * Time.deltaTime * goSpeed);
		}else if(v==-1){//向后
			trans.Translate (-Vector3.forward * Time.deltaTime * goSpeed);
		}
		
		// && binds tighter than ||, so a remote code always acts. An arrow key acts only when the
		// axis branch above has not already turned this frame.
		if (keycode == "L" || Input.GetKey (KeyCode.LeftArrow) && h != -1) {//向左
			trans.Rotate (-Vector3.up * Time.deltaTime * turnSpeed);
		}
		if (keycode == "R" || Input.GetKey (KeyCode.RightArrow) && h != 1) {//向右
			trans.Rotate (Vector3.up * Time.deltaTime * turnSpeed);
		}
		if (keycode == "U" || Input.GetKey (KeyCode.UpArrow) && v != 1) {//向前
			trans.Translate (Vector3.forward * Time.deltaTime * goSpeed);
		}
		if (keycode == "D" || Input.GetKey (KeyCode.DownArrow) && v != -1) {//向后
			trans.Translate (-Vector3.forward * Time.deltaTime * goSpeed);
		}
	}
	void FixedUpdate(){

	}
	void OnGUI(){
		StartConnect();
	}
	//连接服务器
	void StartConnect(){
		IP = GUILayout.TextField (IP, 25);
		if (GUILayout.Button ("connect the server", GUILayout.Width (200), GUILayout.Height (100))) {
			//存储服务器IP地址
			PlayerPrefs.SetString("serverIp", IP);
			//NetworkConnectionError连接服务器并且返回连接信息
			NetworkConnectionError ConError=Network.Connect(IP,Port);
			Debug.Log("连接状态："+ConError);
		}
	}


	void OnClient(){

	}

	//服务器发送接收数据配置
	[RPC]
	void RequestMessage(string message, NetworkMessageInfo info){
		if (message.Contains ("keycode")) {
			if(message=="keycodeU"){
				keycode="U";
			}else if(message=="keycodeD"){
				keycode="D";
			}else if(message=="keycodeL"){
				keycode="L";
			}else if(message=="keycodeR"){
				keycode="R";
			}else if(message=="keycodeSpace"){
				keycode="Space";
			}else{
				// Any other keycode text is stored whole, such as keycodeX, which matches no
				// letter in Update and so stops remote movement.
				keycode=message;
			}
		}
	}
	[RPC]
	void RequestMove(string message, NetworkMessageInfo info){
		//添加一个判断，区分客户端和控制的行物体
		string playid;

		NetworkPlayer sendid=info.sender;
		playid=sendid.ToString();

		GameObject _objmove = null;
		// A sender whose string form is -1 moves Cube0, and every other sender moves Cube1.
		if(playid=="-1"){
			_objmove=cube0;
		}
		else{
			_objmove=cube1;
		}
		int direction_X = 0;
		int direction_Y = 0;
		if(message == "up"){
			direction_X = 1;
		}
		if(message == "down"){
			direction_X = -1;
		}
		if(message == "left"){
			direction_Y = 1;
		}
		if(message == "right"){
			direction_Y = -1;
		}
		// With up, speed 10 and a 0.02 s frame, this is 0.2 units forward. With left it turns 100
		// × 0.02 = 2 degrees, and any other message gives zero.
		float movePosition = direction_X * speed * Time.deltaTime;
		float rotationValue = direction_Y * rotationSpeed * Time.deltaTime;
		_objmove.gameObject.transform.Translate(0, 0, movePosition);
		_objmove.gameObject.transform.Rotate(0,rotationValue, 0);
	}
}
