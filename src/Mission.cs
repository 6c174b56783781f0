using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Person
{
    public string name;
    public string id;
    //指定GameObject对象上的文本显示
    public GameObject textObj;
}
[System.Serializable]
public class Mission
{
    /// <summary>
    /// 等级的名字
    /// </summary>
    public string name;
    /// <summary>
    /// 关卡备注
    /// </summary>
    public string remark;
    /// <summary>
    /// 播放关卡结束前的视频
    /// </summary>
    public bool isOShot;
    /// <summary>
    /// 播放视频的路径
    /// </summary>
    public string oSTracksPath;
    /// <summary>
    /// 赛道加载时的位置信息
    /// </summary>
    public MissionPosition startPos = new MissionPosition();
    /// <summary>
    /// 在第一次加载赛道时的对话
    /// </summary>
    public List<Dialog> dialogs = new List<Dialog>();
    /// <summary>
    /// 关卡的子任务
    /// </summary>
    public List<Task> tasks = new List<Task>();

    /// <summary>
    /// The coins and gem pairs are reward amounts; the shown code does not read them, so their
    /// meaning comes from whoever fills them in.
    /// </summary>
    public int coins;
    public int coinsafter;
    public int gem;
    public int gemafter;
}
/// <summary>
/// 游戏关卡的子任务
/// </summary>
[System.Serializable]
public class Task
{
    /// <summary>
    /// 任务名称
    /// </summary>
    public string name;
    /// <summary>
    /// 任务备注
    /// </summary>
    public string remark;
    /// <summary>
    /// 是否是主任务
    /// </summary>
    public bool isMain = true;
    /// <summary>
    /// 任务目标，用于营救，拾取类设置
    /// </summary>
    public List<Target> targets = new List<Target>();
    /// <summary>
    /// 任务类型
    /// </summary>
    public string type;
    /// <summary>
    /// 任务参数
    /// </summary>
    public string param;
    /// <summary>
    /// 任务是否完成
    /// </summary>
    public bool isOk;
    /// <summary>
    /// isMain arrives as text and goes through bool.Parse, so only "true" or "false" in any letter
    /// case is accepted; anything else, including null, throws before type and param are set.
    /// </summary>
    public Task(string name, string remark, string isMain, string type, string param)
    {
        this.name = name;
        this.remark = remark;
        this.isMain = bool.Parse(isMain);
        this.type = type;
        this.param = param;
    }
}
/// <summary>
/// 任务目标：名字和要拾取的物体
/// </summary>
[System.Serializable]
public class Target
{
    public string name;
    public GameObject obj;
}
[System.Serializable]
public class Dialog
{
    /// <summary>
    /// 对话是由谁说的
    /// </summary>
    public string person;
    /// <summary>
    /// 对话内容
    /// </summary>
    public string remark;
    /// <summary>
    /// 显示哪个飞机对话
    /// </summary>
    public Transform position;
    public Dialog(string person, string remark, Transform position)
    {
        this.person = person;
        this.remark = remark;
        this.position = position;
    }
    /// <summary>
    /// This overload leaves position null, so callers of this form must cope with a dialog that has
    /// no transform to show it at.
    /// </summary>
    public Dialog(string person,string remark)
    {
        this.person = person;
        this.remark = remark;
    }
}
/// <summary>
/// Holds the transform that is restored when the track loads; rot is a quaternion, so an all-zero
/// default is not a valid rotation until it is assigned.
/// </summary>
[System.Serializable]
public class MissionPosition
{
    public Vector3 position;
    public Quaternion rot;
    public Vector3 scale;
}
