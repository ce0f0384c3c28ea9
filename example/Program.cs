// The start: it plays Unity's part for the game's scripts and no more. It builds each scene from its scripts,
// gives every public Text, GameObject, Button and Image field an object named after the field, runs frames
// and turns typed commands into button clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Example
{
    static Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
    {
        { "Menu", new[] { typeof(SelectOperator) } },
        { "LevelPage", new[] { typeof(LevelPageController), typeof(ResetScript) } },
        { "QuestionPage", new[] { typeof(QuestionPageController), typeof(QuestionPageHeader), typeof(CompleteProject.Purchaser) } },
    };
    // QuestionPageController's five AudioSources, in the order its Awake takes them.
    static string[] sounds = { "clap", "timeup", "unused", "lesscoin", "coin" };
    // Unity calls Start and Update whether they are public or not.
    const BindingFlags message = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public string scene;
    public List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    public Dictionary<string, UnityEngine.Object> objects = new Dictionary<string, UnityEngine.Object>();

    public static void Main()
    {
        var example = new Example();
        string line;
        while ((line = Console.ReadLine()) != null)
            example.Run(line);
    }

    public Example()
    {
        Load("Menu");
    }

    void Load(string name)
    {
        Console.WriteLine("scene: " + name);
        scene = name;
        SceneManager.requested = null;
        scripts.Clear();
        objects.Clear();
        foreach (var type in scenes[name])
        {
            var gameObject = new GameObject(type.Name);
            if (type == typeof(QuestionPageController))
                foreach (var sound in sounds)
                    gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = sound };
            var script = (MonoBehaviour)gameObject.AddComponent(type);
            foreach (var field in type.GetFields())
            {
                bool popup = field.FieldType == typeof(GameObject);
                if (!popup && !typeof(Graphic).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(Button))
                    continue;
                if (!objects.TryGetValue(field.Name, out var obj))
                {
                    var fieldObject = new GameObject(field.Name);
                    fieldObject.SetActive(!popup);
                    objects[field.Name] = obj = popup ? fieldObject : fieldObject.AddComponent(field.FieldType);
                }
                field.SetValue(script, obj);
            }
            if (script is QuestionPageController questionPage)
                questionPage.waitTime = 90;
            scripts.Add(script);
        }
        foreach (var script in scripts)
            Call(script, script.GetType().GetMethod("Start", message));
    }

    // As in Unity, a scene asked for is built once the handler or the frame is done.
    void LoadRequested()
    {
        if (SceneManager.requested != null)
            Load(SceneManager.requested);
    }

    // An exception in a script is printed and play goes on, as in Unity.
    static void Call(MonoBehaviour script, MethodInfo method, params object[] args)
    {
        try
        {
            method?.Invoke(script, args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
        }
    }

    public void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 3);
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(words[1], words.Length > 2 ? words[2] : null);
                    break;
                case "type":
                    ((Text)objects[words[1]]).text = words.Length > 2 ? words[2] : "";
                    break;
                case "wait":
                    for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 10); i > 0; i--)
                        Frame();
                    break;
                case "show":
                    Show();
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: click Script.method [arg], type name text, wait seconds, show");
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("can't do \"" + line + "\": " + e.Message);
        }
    }

    // As a button's On Click does: the scene's script, its public method, the argument converted to its type.
    void Click(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot);
        var script = scripts.Find(s => s.GetType().Name == typeName || s.GetType().FullName == typeName);
        var method = script?.GetType().GetMethod(target.Substring(dot + 1));
        if (method == null)
            throw new KeyNotFoundException("no such script or method in scene " + scene);
        var parameters = method.GetParameters();
        Call(script, method, parameters.Length == 0 ? null : new[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
        LoadRequested();
    }

    // One frame of 0.1 s.
    void Frame()
    {
        Time.deltaTime = 0.1f * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var script in scripts)
            Call(script, script.GetType().GetMethod("Update", message));
        LoadRequested();
    }

    void Show()
    {
        Console.WriteLine("scene: " + scene);
        var popups = new List<string>();
        foreach (var pair in objects)
        {
            if (pair.Value is Text text && !string.IsNullOrEmpty(text.text))
                Console.WriteLine(pair.Key + ": " + text.text);
            else if (pair.Value is GameObject popup && popup.activeSelf)
                popups.Add(pair.Key);
        }
        Console.WriteLine("popups: " + string.Join(", ", popups));
    }
}
