using UnityEngine;

public class UserData
{
    public static readonly UserData instance = new UserData();

    public int getCoin() { return PlayerPrefs.GetInt("coin", 0); }
    public void setCoin(int coin) { PlayerPrefs.SetInt("coin", coin); }
    public int getItemCount(int index) { return PlayerPrefs.GetInt("item_" + index, 0); }
    public void setItemCount(int index, int count) { PlayerPrefs.SetInt("item_" + index, count); }
    public bool hasAppReview() { return PlayerPrefs.GetInt("app_review", 0) == 1; }
    public int getLastClearStageIndex() { return PlayerPrefs.GetInt("last_clear_stage", 0); }
}
