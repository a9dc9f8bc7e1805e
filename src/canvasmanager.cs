/*
 * Drives the game's screen overlays and coin balance, and gives other scripts one shared instance
 * to reach it through. Start loads the shown level number and the cash from PlayerPrefs and finds
 * the player, so StartGame and SetHats depend on Start having run. Update rewrites both cash
 * labels every frame. Win and Fail open their panels and show an ad. NextLevel and Retry reload
 * the current scene, so the level itself never changes and only the saved counter and cash carry
 * over.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class canvasmanager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake by the first instance only; player and oppo read and write cash and startGame
    /// through it.
    /// </summary>
    public static canvasmanager Instance;
    public Animator lightAnim;
    [Header("Panels")]
    public GameObject levelWinPanel;
    public GameObject levelFailPanel;
    [Header("Text")]
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI cashText;
    public TextMeshProUGUI shopcashText;
    private int levelshowNo;
    private player pS;
    [Header("Shop")]
    public List<shopItems> hats;
    public int cash;
    /// <summary>
    /// Starts true, so player accepts input even before StartGame runs.
    /// </summary>
    public bool startGame= true;
    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
    }

    void Start()
    {
        // Defaults to 1 on first run; only NextLevel increments it.
        levelshowNo = PlayerPrefs.GetInt("levelshow",1);
        levelText.text = "关卡 " + levelshowNo.ToString();
        pS = FindObjectOfType<player>();
        cash = PlayerPrefs.GetInt("cash", 0);
    }
    void Update()
    {
        // Because the labels are refreshed every frame, direct writes to cash from other scripts
        // show up on the next frame.
        DisplayInfo();
    }
    public void StartGame()
    {
        gamemanager.Instance.bgAudio.enabled = true;
        gamemanager.Instance.StartAI(0);
        startGame = true;
        pS.Run();
    }

    public void DisplayInfo()
    {
        cashText.text = cash.ToString();
        shopcashText.text = cash.ToString();
    }
    public void Win()
    {
        levelWinPanel.SetActive(true);
        Adsmamanger.instance.ShowAd();
    }
    public void Fail()
    {
        levelFailPanel.SetActive(true);
        Adsmamanger.instance.ShowAd();
    }
    public void NextLevel()
    {
        // Example: a stored level of 3 and cash of 100 become 4 and 150. Both are saved before the
        // reload so the new scene's Start reads them.
        levelshowNo++;
        cash += 50;
        PlayerPrefs.SetInt("cash",cash);
        PlayerPrefs.SetInt("levelshow",levelshowNo);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Adsmamanger.instance.ShowAd();

    }
    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Adsmamanger.instance.ShowAd();

    }
    public void SetHats()
    {
        pS.SetHats();
    }
    public void OnBuyButton()
    {
        // A hat costs 150, so a balance of exactly 150 buys one and leaves 0. An empty hats list
        // blocks the purchase without spending anything.
        if(cash >= 150 && hats.Count != 0)
        {
            int randomHat = Random.Range(0, hats.Count);
            hats[randomHat].Buy();
            cash -= 150;
            PlayerPrefs.SetInt("cash",cash);
        }
    }
    public void VideoButton()
    {
        Adsmamanger.instance.ShowRewarded();
    }
    public void AddCash()
    {
        // Adds the same 150 a hat costs and saves it at once.
        cash = cash + 150;
        PlayerPrefs.SetInt("cash", cash);
    }
}
