// Stand-in for the channel SDK's bridge: its pages are printed, its video plays at once, its exit ends the game.
using UnityEngine;

public class Constant
{
    public static Constant GetInstance { get; } = new Constant();

    public void moreGame() => Debug.Log("Channel page: more games");

    public void clickYS() => Debug.Log("Channel page: privacy policy");

    public void exit() => System.Environment.Exit(0);

    public void openVideo(int id)
    {
        Debug.Log("Channel video " + id + " played");
        Object.FindObjectOfType<oppo>().JLSuccess();
    }
}
