using System;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine and an empty PlayerPrefs file of its own.
public abstract class GameTest
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "kitty-tests", "playerprefs.txt"));
        Host.Reset();
    }

    // A GameObject with a BoxCollider and the component, as the scenes hold them.
    protected static T Make<T>(string name = null, string tag = "Untagged") where T : Component
    {
        GameObject go = new GameObject(name ?? typeof(T).Name) { tag = tag };
        go.AddComponent<BoxCollider>();
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    protected static GameObject Thing(string name = "Thing", string tag = "Untagged") => Make<Transform>(name, tag).gameObject;
    protected static AudioSource Audio(string name = "Audio") => Make<AudioSource>(name);
    protected static Text Label(string name) => Make<Text>(name);

    // Sets a field, private ones included, as the inspector does.
    protected static T Set<T>(T target, string field, object value)
    {
        target.GetType().GetField(field, Fields).SetValue(target, value);
        return target;
    }

    protected static object Get(object target, string field) => target.GetType().GetField(field, Fields).GetValue(target);

    // Fills every unset inspector field of an engine type with a new object named after the field,
    // as a scene would. GameObjects start inactive.
    protected static T Wire<T>(T component) where T : Component
    {
        foreach (FieldInfo f in component.GetType().GetFields(Fields))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            if (f.GetValue(component) is UnityEngine.Object o && o) continue;
            Type t = f.FieldType;
            object value =
                t == typeof(GameObject) ? Hidden(f.Name) :
                t == typeof(AudioClip) ? new AudioClip { name = f.Name } :
                t == typeof(Material) ? new Material { name = f.Name } :
                t == typeof(Transform) ? new GameObject(f.Name).transform :
                t.IsSubclassOf(typeof(Component)) && !t.IsSubclassOf(typeof(MonoBehaviour)) || t == typeof(Text)
                    ? Thing(f.Name).AddComponent(t) : null;
            if (value != null) f.SetValue(component, value);
        }
        return component;
    }

    static GameObject Hidden(string name)
    {
        GameObject go = Thing(name);
        go.SetActive(false);
        return go;
    }

    protected static T Wired<T>(string name = null, string tag = "Untagged") where T : Component => Wire(Make<T>(name, tag));

    // gamemanager, LevelStateManager and the Sound Handler, as the hub holds them.
    protected static void Core()
    {
        Make<gamemanager>("Game Manager");
        Make<LevelStateManager>("Level State Manager");
        Audio("Sound Handler");
    }

    protected static gamemanager GM => gamemanager.Instance;
    protected static LevelStateManager LSM => UnityEngine.Object.FindObjectOfType<LevelStateManager>();
    protected static AudioSource SoundHandler => GameObject.Find("Sound Handler").GetComponent<AudioSource>();

    // The Player: "Kitty Controller", tagged Player, with a collider, Health, Movement and an Animator.
    protected static GameObject Player()
    {
        GameObject kitty = Make<Health>("Kitty Controller", "Player").gameObject;
        kitty.AddComponent<Movement>();
        kitty.AddComponent<Animator>();
        return kitty;
    }

    protected static GameObject Kitty => GameObject.Find("Kitty Controller");

    protected static void Scene(string name, Action build) => Host.LoadScene(name, build);

    protected static void Touch(GameObject a, GameObject b)
    {
        Host.TriggerEnter(a, b);
        Host.Frame();
    }
}
