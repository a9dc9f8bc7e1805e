/*
 * Forwards button presses to Constant's singleton, logging each one, and grants a 500 cash reward.
 */
using UnityEngine;

public class oppo : MonoBehaviour
{
       public void More()
    {
        Debug.Log("jumpGame");
        Constant.GetInstance.moreGame();
    }
    public void Close()
    {
        Debug.Log("exit");
        Constant.GetInstance.exit();
    }
    public void Privacy()
    {
        Debug.Log("clickYS");
        Constant.GetInstance.clickYS();
    }
    public void openVideo()
    {
        Debug.Log("opvideo");
        Constant.GetInstance.openVideo(0);
    }
    public void JLSuccess()
    {
        // Starts from the saved cash rather than the in-memory value, then overwrites both; for
        // example, a saved 200 becomes 700.
        int rewardedCash = PlayerPrefs.GetInt("cash", 0) + 500;
        canvasmanager.Instance.cash = rewardedCash;
        PlayerPrefs.SetInt("cash", rewardedCash);
    }
}
