/*
 * Holds state that scenes share through static fields. coins, lifeChance and levelStatus read and
 * write PlayerPrefs and save on every set, while the other fields live only in memory.
 */
using UnityEngine;

public class GlobalValues : MonoBehaviour {
	public static string[] temp=null;
	public static int selectedLevel = 0;
	public static bool chanceGained=false;
	public static bool music=true;
	public static bool sound=true;
	public static bool gameWin=false;
	/// <summary>
	/// Seconds left in the level: GameManager grades stars from it and adds 20 after a rewarded
	/// video, and ReviveButton restores it.
	/// </summary>
	public static int timer = 180;
	public static int coins {
		get { return PlayerPrefs.GetInt("coins"); }
		set { PlayerPrefs.SetInt("coins", value); PlayerPrefs.Save();}
	}

	public static int lifeChance {
		get { return PlayerPrefs.GetInt("chance"); }
		set { PlayerPrefs.SetInt("chance", value);PlayerPrefs.Save();}
	}
	public static string levelStatus {
		// A comma-separated list with one entry per level, in which only the first entry is "0" by
		// default; GameManager writes "0" into the entry after each finished level.
		get { return PlayerPrefs.GetString("unlockLevel","0,1,1,1,1,1,1,1,1,1"); }
		set { PlayerPrefs.SetString("unlockLevel", value); PlayerPrefs.Save();}
	}
	//　奖励金币数
	public static int coinsReward = 0;

    public static GameObject player;
    public static Vector3 extraFirePos;
    /// <summary>
    /// Indexed by selectedLevel, so its ten entries cover levels 0 to 9; every entry holds the same
    /// text.
    /// </summary>
    public static string[] instrutions={"在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
									   "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
									   "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",
                                       "在限定的时间内，根据\n箭头或光圈指示完成对\n应的工作任务",};
}
