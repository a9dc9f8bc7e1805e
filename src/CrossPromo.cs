/*
 * Downloads a JSON list of redirection links at start, picks one at random and has the cross-promo
 * controller download it. NewRequest clears AdShown and repeats the random pick from the stored
 * list. ShowCrossPromo opens the promo window only when the controller reports a loaded ad, then
 * clears that flag so each load is shown once.
 */
using Area730.CrossPromo;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class CrossPromo : MonoBehaviour
{
    public static CrossPromo instance;
    public List<Redirection> redirections;
    public CrossPromoController CrossPromoController;

    private void Awake()
    {
        instance = this;
    }

    private IEnumerator AdJson()
    {
        print("ValueSet");
        using var Request = UnityWebRequest.Get("https://promo-files.example/RedirectionalFiles/RedirectionFile.txt");
        Request.timeout = 1000000;
        yield return Request.SendWebRequest();
        // The list is replaced only by a successful, non-empty response; otherwise redirections
        // keeps whatever it held.
        if (!Request.isNetworkError && !Request.isHttpError && !string.IsNullOrEmpty(Request.downloadHandler.text))
        {
            print("ValueSetOk");
            redirections = JsonConvert.DeserializeObject<List<Redirection>>(Request.downloadHandler.text.Trim());
            // Integer Range excludes its upper bound, so with 3 links the index is 0, 1 or 2.
            int index = UnityEngine.Random.Range(0, redirections.Count);
            CrossPromoController.DescriptorUrl = redirections[index].Link;
            CrossPromoController.StartDownload();
        }

    }
    public void NewRequest()
    {
        CrossPromoController.AdShown = false;
        int index = UnityEngine.Random.Range(0, redirections.Count);
        CrossPromoController.DescriptorUrl = redirections[index].Link;
        CrossPromoController.StartDownload();
    }
    public void ShowCrossPromo()
    {
        if (CrossPromoController.IsLoadAd == true)
        {
            CrossPromoController.PromoWindow.SetActive(true);
            CrossPromoController.IsLoadAd = false;
        }
    }
    

    private void Start()
    {
        StartCoroutine(AdJson());
    }
    private void Update()
    {
        
    }
}

[System.Serializable]
public class Redirection
{
    public string Link { get; set; }
    
}
