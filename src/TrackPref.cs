using System.Collections.Generic;

/// <summary>
/// Stored forms of vectors, rotations, pieces, targets, levels and designs. Numbers are kept as
/// strings (BuildController.ToSVector3) so that LitJson maps them.
/// </summary>
[System.Serializable]
public class SVector3
{
    public string x;
    public string y;
    public string z;
}
[System.Serializable]
public class SQuaternion
{
    public string x;
    public string y;
    public string z;
    public string w;
}
/// <summary>
/// 一段轨道：位置、旋转、缩放，终点的位置和旋转，前后轨道的名字
/// </summary>
[System.Serializable]
public class TrackPref
{
    public string name;
    public SVector3 position;
    public SQuaternion rot;
    public SVector3 scale;
    public SVector3 tPosition;
    public SQuaternion tRot;
    public string prev;
    public string next;
}
[System.Serializable]
public class TargetPref
{
    public SVector3 position;
    public SQuaternion rot;
    public SVector3 scale;
}
/// <summary>
/// 挑战关卡：目标和可用的轨道数
/// </summary>
[System.Serializable]
public class ChallengeLevel
{
    public List<TargetPref> targets;
    public int maxTrackCount;
}
/// <summary>
/// 提交给app的数据：场景名和所有轨道
/// </summary>
[System.Serializable]
public class UpdateData
{
    public string scene;
    public List<TrackPref> tps = new List<TrackPref>();
}
/// <summary>
/// 保存的模型：名字、PlayerPrefs的key和场景
/// </summary>
[System.Serializable]
public class ModelPref
{
    public string name;
    public string path;
    public string scene;
}
