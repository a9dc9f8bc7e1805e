// Stand-in for Unity's web requests: each goes to the machine PROMO_HOST names; unset, it fails as offline.
using System;
using System.Net.Http;

namespace UnityEngine.Networking;

public class UnityWebRequest : IDisposable
{
    public string url;
    public int timeout;
    public bool isNetworkError, isHttpError;
    public DownloadHandler downloadHandler = new();

    public static UnityWebRequest Get(string url) => new UnityWebRequest { url = url };

    public void Dispose() { }

    /// <summary>
    /// Blocks until done and returns the request itself, where Unity returns an asynchronous
    /// operation.
    /// </summary>
    public UnityWebRequest SendWebRequest()
    {
        try
        {
            var response = new HttpClient().GetAsync(Environment.GetEnvironmentVariable("PROMO_HOST") + new Uri(url).PathAndQuery).Result;
            isHttpError = !response.IsSuccessStatusCode;
            downloadHandler.text = response.Content.ReadAsStringAsync().Result;
        }
        catch
        {
            isNetworkError = true;
        }
        return this;
    }
}

public class DownloadHandler
{
    public string text;
}
