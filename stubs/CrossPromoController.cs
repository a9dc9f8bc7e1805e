// Replacement for the cross-promotion asset's controller: downloads the promo that DescriptorUrl names.
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Area730.CrossPromo
{
    public class CrossPromoController : MonoBehaviour
    {
        public string DescriptorUrl;
        public bool AdShown, IsLoadAd;
        public GameObject PromoWindow;

        public void StartDownload()
        {
            StartCoroutine(Download());
        }

        IEnumerator Download()
        {
            var request = UnityWebRequest.Get(DescriptorUrl);
            yield return request.SendWebRequest();
            if (!request.isNetworkError && !request.isHttpError)
            {
                Debug.Log("Promo loaded: " + DescriptorUrl);
                IsLoadAd = true;
            }
        }
    }
}
