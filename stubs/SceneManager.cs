// Stand-in for Unity's scene loading, with the host's frame loop (Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static Action build;
    public static List<GameObject> objects = new();
    internal static List<(float at, MonoBehaviour owner, string method)> invokes = new();
    internal static List<IEnumerator> routines = new();
    static bool loading;

    public static Scene GetActiveScene() => new Scene();

    /// <summary>
    /// The index is ignored: the next Frame always reruns build, unlike Unity, which loads the
    /// scene with that build index.
    /// </summary>
    public static void LoadScene(int buildIndex) => loading = true;

    public static void Frame()
    {
        if (loading)
        {
            loading = false;
            objects.SelectMany(o => o.components).ToList().ForEach(c => c.destroyed = true);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            build();
        }
        Time.time += Time.deltaTime;
        var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
        var behaviours = live.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
        {
            b.started = true;
            b.Send("Start");
        }
        behaviours.ForEach(b => b.Send("Update"));
        foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
        {
            invokes.Remove(i);
            i.owner.Send(i.method);
        }
        routines.RemoveAll(r => !r.MoveNext());
        var colliders = live.OfType<Collider>().ToList();
        foreach (Collider a in colliders)
        {
            foreach (Collider b in colliders.Where(b => b != a))
            {
                Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
                // Any two overlapping colliders fire OnTriggerEnter here; Unity also needs a
                // trigger collider and a rigidbody.
                if (MathF.Abs(d.x) * 2 >= s.x || MathF.Abs(d.y) * 2 >= s.y || MathF.Abs(d.z) * 2 >= s.z)
                {
                    a.touching.Remove(b);
                }
                else if (a.touching.Add(b))
                {
                    a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send("OnTriggerEnter", b));
                }
            }
        }
        Input.wasHeld = Input.held;
    }
}
