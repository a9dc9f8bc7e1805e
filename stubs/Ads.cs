// Stand-in for the mobile ads SDK: an ad loads at once; showing it prints it, pays any reward and closes.
using System;
using UnityEngine;

public class AdUnit
{
    public string id;
    public bool loaded;
    public event EventHandler Rewarded;
    public event EventHandler Closed;

    public void Load() => loaded = true;

    public void Show()
    {
        Debug.Log("Ad shown: " + id);
        loaded = false;
        Rewarded?.Invoke(this, EventArgs.Empty);
        Closed?.Invoke(this, EventArgs.Empty);
    }
}
