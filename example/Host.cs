using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, as a scene load does it: each object is built inactive, its components are added
/// and their fields set, then it is activated.
/// </summary>
public class Host
{
    public readonly List<GameObject> Roots = new List<GameObject>();

    /// <summary>An inactive root with children ("a/b" makes b under a).</summary>
    public GameObject Make(string name, params string[] children)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        Roots.Add(root);
        foreach (var path in children)
        {
            var parent = root.transform;
            foreach (var part in path.Split('/'))
            {
                var child = parent.Find(part);
                if (child == null)
                {
                    child = new GameObject(part).transform;
                    child.SetParent(parent);
                }
                parent = child;
            }
        }
        return root;
    }

    public T Build<T>(string name, Action<T> setup = null, params string[] children) where T : MonoBehaviour, new()
    {
        var component = Make(name, children).AddComponent<T>();
        setup?.Invoke(component);
        component.gameObject.SetActive(true);
        return component;
    }

    /// <summary>The managers every room of the game relies on.</summary>
    public void Managers(bool isTest = true)
    {
        Build<GameManager>("GameManager", m => m.isTest = isTest);
        Build<ItemManager>("ItemManager");
        Build<Knapsack>("Knapsack");
        Build<AudioManager>("AudioManager", m =>
        {
            m.bgClip = new AudioClip { name = "bg" };
            m.audioClips = new[] { "马桶冲水", "心跳", "惊悚音效", "开门", "click" }.Select(n => new AudioClip { name = n }).ToArray();
        });
        Build<BlackMask>("BlackMask");
        Build<Dialog>("Dialog", d => d.gameObject.AddComponent<Text>());
        Build<UIManager>("UIManager", null, "StartPanel", "GamePanel");
        Build<ScenesManager>("ScenesManager", null, "s0", "s2", "j2-1");
        Build<TipsManager>("TipsManager");
    }

    /// <summary>A player's click on the screen: pressed for a frame, then released.</summary>
    public static void ClickScreen()
    {
        Input.PressMouse(new Vector3(0, 0, 0));
        Engine.Step();
        Input.ReleaseMouse();
        Engine.Step();
    }

    /// <summary>The names of the children that show.</summary>
    public static string Shown(Component parent)
    {
        return string.Join(",", parent.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }
}
