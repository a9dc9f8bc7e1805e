/*
 * Alternates a light between 1 and 0: StartAI sets stopmovement for 1, puts the value in the
 * canvas animator's light parameter, and after lightTime seconds SwitchLight flips it, until
 * gameEnd is set.
 */
using UnityEngine;

public class gamemanager : MonoBehaviour
{
    public static gamemanager Instance;
    public AudioSource bgAudio;
    public bool gameEnd;
    public bool stopmovement;
    public float lightTime = 4f;

    private void Awake()
    {
        Instance = this;
    }

    public void StartAI(int light)
    {
        stopmovement = light == 1;
        canvasmanager.Instance.lightAnim.SetInteger("light", light);
        Invoke("SwitchLight", lightTime);
    }

    void SwitchLight()
    {
        if (!gameEnd)
        {
            StartAI(stopmovement ? 0 : 1);
        }
    }
}
