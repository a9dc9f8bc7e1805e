/*
 * xUnit checks that drive the scene through start's Begin, Hold and Run, then read results from
 * the canvas, player, saved prefs and console. The constructor points PlayerPrefs at a new empty
 * temp file, so no test sees another's saved cash or hat. Each Begin destroys the old scene and
 * builds a new one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Area730.CrossPromo;
using UnityEngine;
using Xunit;
using static UnityEngine.Object;

public class JobTests
{
    canvasmanager canvas => canvasmanager.Instance;

    public JobTests()
    {
        PlayerPrefs.path = Path.GetTempFileName();
    }

    [Fact]
    public void WinThenNextLevelAndRetryKeepProgressEachWithAnInterstitial()
    {
        var output = new StringWriter();
        // Console output is captured so the stub ads' "Ad shown" lines can be counted; Split
        // yields one piece more than there are matches.
        Console.SetOut(output);
        start.Begin();
        canvas.StartGame();
        Assert.True(gamemanager.Instance.bgAudio.enabled);
        Assert.Equal("关卡 1", canvas.levelText.text);
        // A full upward drag for 3.5 s must carry the player into the finish collider that Build
        // places at z 15.
        start.Hold(0, 100, 3.5f);
        Assert.True(canvas.levelWinPanel.activeSelf);
        canvas.NextLevel();
        // One frame lets any scene load that NextLevel asks for run before the checks.
        start.Run(0);
        Assert.Equal("关卡 2", canvas.levelText.text);
        Assert.Equal("50", canvas.cashText.text);
        canvas.Retry();
        start.Run(0);
        Assert.Equal("关卡 2", canvas.levelText.text);
        Assert.False(canvas.levelWinPanel.activeSelf);
        Assert.Equal(3, output.ToString().Split("Ad shown").Length - 1);
    }

    [Fact]
    public void StillPlayerLivesThroughRedAndMovingOneDies()
    {
        start.Begin();
        canvas.StartGame();
        start.Run(8.5f);
        Assert.False(gamemanager.Instance.stopmovement);
        Assert.False(canvas.levelFailPanel.activeSelf);
        start.Run(4);
        start.Hold(0, 100, 1.5f);
        Assert.True(canvas.levelFailPanel.activeSelf);
        Assert.All(FindObjectOfType<player>().rbs, rb => Assert.True(!rb.isKinematic && rb.velocity.z < 0));
    }

    [Fact]
    public void DragTurnsAndMovesThePlayer()
    {
        start.Begin();
        canvas.StartGame();
        start.Hold(100, 0, 1);
        var p = FindObjectOfType<player>();
        Assert.Equal(90, p.playerRig.rotation.eulerAngles.y, 3);
        Assert.InRange(p.transform.position.x, 4, 6);
        Assert.Equal(2, p.anim.parameters["Param_Anim"]);
    }

    [Fact]
    public void HatIsBoughtOnlyWithEnoughCash()
    {
        // Saved before Begin so the rebuilt scene starts from it.
        PlayerPrefs.SetInt("cash", 200);
        start.Begin();
        canvas.OnBuyButton();
        canvas.OnBuyButton();
        Assert.Equal(50, PlayerPrefs.GetInt("cash", 0));
        Assert.True(FindObjectOfType<player>().hatsParent.GetChild(PlayerPrefs.GetInt("hat", -1)).gameObject.activeSelf);
    }

    [Fact]
    public void TwoVideosPay300()
    {
        start.Begin();
        canvas.VideoButton();
        canvas.VideoButton();
        // Starting from an empty prefs file, each video must add 150.
        Assert.Equal(300, PlayerPrefs.GetInt("cash", 0));
    }

    [Fact]
    public void ChannelVideoPays500OnTheSavedCash()
    {
        PlayerPrefs.SetInt("cash", 100);
        start.Begin();
        FindObjectOfType<oppo>().openVideo();
        // The 100 saved before Begin plus 500 gives 600.
        Assert.Equal(600, PlayerPrefs.GetInt("cash", 0));
    }

    [Fact]
    public void PromoLoadsOnlyThroughTheSettingAndShowsOnce()
    {
        start.Begin();
        // While PROMO_HOST is unset, the stub request fails as offline.
        Assert.Null(CrossPromo.instance.redirections);
        // A local Python server serves stubs/promo on port 8765 and is stopped by timeout after 60
        // s at the latest; the sleep gives it time to bind.
        using var server = Process.Start("timeout", "60 python3 -m http.server -b 127.0.0.1 -d ../../../../stubs/promo 8765");
        Thread.Sleep(1500);
        // The stub sends every request to this host plus the URL's path and query.
        Environment.SetEnvironmentVariable("PROMO_HOST", "http://127.0.0.1:8765");
        start.Begin();
        // A few frames let the promo download run before the server is killed.
        start.Run(0.1f);
        server.Kill(true);
        var window = FindObjectOfType<CrossPromoController>().PromoWindow;
        CrossPromo.instance.ShowCrossPromo();
        Assert.True(window.activeSelf);
        window.SetActive(false);
        CrossPromo.instance.ShowCrossPromo();
        Assert.False(window.activeSelf);
    }
}
