/*
 * Main calls Begin to build the scene, then treats each console line as a command until input
 * ends: "hold x y s" drags for s seconds, "wait s" only runs frames, and any other line names a
 * component type and a public parameterless method to call. A status line follows every command,
 * failed or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Area730.CrossPromo;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UnityEngine.Object;

// The host's part: builds the scene, runs the frames, and turns typed commands into button presses and drags.
public static class start
{
    /// <summary>
    /// Parenting only appends to the parent's children list; the child's position stays its own.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name) { activeSelf = active };
        parent?.children.Add(o.transform);
        return o;
    }

    /// <summary>
    /// The stub sends Awake inside AddComponent, so Awake runs before Build sets the fields below.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static void Build()
    {
        var canvas = Add<canvasmanager>("canvas");
        canvas.lightAnim = Add<Animator>("light");
        canvas.levelWinPanel = Make("win panel", null, false);
        canvas.levelFailPanel = Make("fail panel", null, false);
        canvas.levelText = Add<TextMeshProUGUI>("level");
        canvas.shopcashText = canvas.cashText = Add<TextMeshProUGUI>("cash");
        canvas.hats = new();
        var game = Add<gamemanager>("game");
        game.bgAudio = Add<AudioSource>("music");
        game.bgAudio.enabled = false;
        var p = Add<player>("player");
        p.gameObject.AddComponent<Collider>();
        p.anim = p.gameObject.AddComponent<Animator>();
        p.variableJoystick = Add<VariableJoystick>("joystick");
        p.playerRig = Add<Rigidbody>("hips", p.transform).transform;
        p.bloodParticle = Make("blood", null, false);
        p.popParticle = Make("pop particle", null, false);
        p.danger = Make("danger", null, false);
        p.number = Add<TextMeshPro>("number");
        p.hatsParent = Make("hats", p.playerRig).transform;
        // Hat i is child i of hatsParent, as the status line's FindIndex assumes.
        for (int i = 0; i < 3; i++)
        {
            canvas.hats.Add(Add<shopItems>("hat", p.hatsParent));
            canvas.hats[i].hatIndex = i;
        }
        var finish = Make("finish");
        finish.tag = "Finish";
        finish.transform.position = new(0, 0, 15);
        // Against the player's unit collider at the origin, overlap needs z between 14 and 16 and
        // x within 10.5 of 0.
        finish.AddComponent<Collider>().size = new(20, 2, 1);
        var ads = Add<Adsmamanger>("ads");
        ads.InterId = "interstitial";
        ads.RewardedId = "rewarded";
        var promo = Add<CrossPromoController>("promo");
        promo.PromoWindow = Make("promo window", null, false);
        Add<CrossPromo>("cross promo").CrossPromoController = promo;
        Add<oppo>("channel");
    }

    public static void Begin()
    {
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
        Run(0);
    }

    public static void Run(float seconds)
    {
        // Run(0) gives exactly one frame; Run(1) gives about 51 at 0.02 s each, depending on float
        // rounding of t.
        for (float t = 0; t <= seconds; t += Time.deltaTime)
        {
            SceneManager.Frame();
        }
    }

    public static void Hold(float x, float y, float seconds)
    {
        // The first frame records (0, 0) as the joystick's press point, so the drag is (x, y), and
        // 100 is its full range.
        Input.mousePosition = Vector3.zero;
        Input.held = true;
        Run(0);
        Input.mousePosition = new(x, y, 0);
        Run(seconds);
        Input.held = false;
        Run(0);
    }

    static void Main()
    {
        Begin();
        for (string line = "wait 0"; line != null; line = Console.ReadLine())
        {
            // The extra space keeps a second element on one-word lines, so missing arguments fail
            // inside the try.
            var w = (line + " ").Split(' ');
            try
            {
                if (w[0] == "hold")
                {
                    Hold(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                }
                else if (w[0] == "wait")
                {
                    Run(float.Parse(w[1]));
                }
                else
                {
                    // Takes the first component with exactly that type name, active or not; with
                    // no match, First throws.
                    var target = SceneManager.objects.SelectMany(o => o.components).First(c => c.GetType().Name == w[0]);
                    target.GetType().GetMethod(w[1], Type.EmptyTypes).Invoke(target, null);
                    Run(0);
                }
            }
            catch (Exception e)
            {
                // Reflection wraps the called method's exception, so the inner one has the real
                // message.
                Console.WriteLine("Can't do that: " + (e.InnerException ?? e).Message);
            }
            var c = canvasmanager.Instance;
            var p = FindObjectOfType<player>();
            // light is RED only for a parameter of 1 and green even when unset; hat is -1 when no
            // hat is active.
            Console.WriteLine($"{c.levelText.text} | cash {c.cashText.text} | light {(c.lightAnim.parameters.GetValueOrDefault("light") == 1 ? "RED" : "green")} | player {p.transform.position} | hat {p.hatsParent.children.FindIndex(h => h.gameObject.activeSelf)}"
                + string.Concat(new[] { p.danger, p.bloodParticle, c.levelWinPanel, c.levelFailPanel, FindObjectOfType<CrossPromoController>().PromoWindow }.Where(o => o.activeSelf).Select(o => " | " + o.name)));
        }
    }
}
