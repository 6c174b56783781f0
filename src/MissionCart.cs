using UnityEngine;
using System.Collections;

public class MissionCart : MonoBehaviour
{

    #region Initialization
    public MissionPlayer player;
    /// <summary>
    /// Init pushes the starting health onto the slider once, so the bar matches blood before any
    /// damage or healing.
    /// </summary>
    void Start()
    {
        player.Init();
    }
    #endregion

    #region Events handling
    void OnTriggerEnter(Collider collider)
    {
        // Only colliders tagged "target" are consumed; the match is exact and case-sensitive.
        if (collider.gameObject.tag == "target")
        {
            Destroy(collider.gameObject);
            // Destroy lands at the frame's end, so the tasks are checked after the same short
            // delay that the delete tool uses.
            StartCoroutine(Wait(0.1f));
        }
    }
    #endregion
    /// <summary>
    /// The task check runs only after the delay, and Success is called only when SetTasksOk reports
    /// the main task as done.
    /// </summary>
    IEnumerator Wait(float t)
    {
        yield return new WaitForSeconds(t);
        bool isMainOk = ChallengeController.instant.SetTasksOk();
        if (isMainOk)
        {
            ChallengeController.instant.Success();
        }
    }
}
[System.Serializable]
public class MissionPlayer
{
    public UISlider bloodSlider;
    #region Class variables
    /// <summary>
    /// The player's live health
    /// </summary>
    public int blood = 100;
    /// <summary>
    /// The player's health
    /// </summary>
    public int maxBlood = 100;
    #endregion
    #region Methods
    /// <summary>
    /// Initializes the player
    /// </summary>
    public void Init()
    {
        if (bloodSlider != null)
        {
            // The slider takes a fraction from 0 to 1, for example 40 of 100 gives 0.4; a maxBlood
            // of 0 would give a division by zero in float, not an exception.
            bloodSlider.sliderValue = blood * 1.0f / maxBlood;
        }

    }
    public bool IsZeroBlood()
    {
        if (blood <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Decreases the player's health
    /// </summary>
    /// <param name="b">the amount of damage</param>
    public void DeBlood(int b)
    {
        // Health is clamped at 0 here, so IsZeroBlood treats a drop to exactly 0 and an overshoot
        // the same way.
        blood -= b;
        if (blood < 0)
        {
            blood = 0;
        }
        if (bloodSlider != null)
        {
            bloodSlider.sliderValue = blood * 1.0f / maxBlood;
        }
    }
    /// <summary>
    /// Increases the player's health
    /// </summary>
    /// <param name="a">the number that increases player's health</param>
    public void AddBlood(int a)
    {
        // Healing is capped at maxBlood; a negative amount is not clamped at 0 on this path.
        blood += a;
        if (blood > maxBlood)
        {
            blood = maxBlood;
        }
        if (bloodSlider != null)
        {
            bloodSlider.sliderValue = blood * 1.0f / maxBlood;
        }
    }
    #endregion
}
