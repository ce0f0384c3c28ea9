using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the scripts' and the stand-in's statics: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the scenes the example builds, as a user types commands.
public abstract class Game
{
    protected Example game;
    protected StringWriter log = new StringWriter();

    // Every static of the scripts and the stand-in as the game is launched.
    static List<KeyValuePair<FieldInfo, object>> launch = new List<KeyValuePair<FieldInfo, object>>();

    static Game()
    {
        foreach (var assembly in new[] { typeof(QuestionPageController).Assembly, typeof(PlayerPrefs).Assembly })
            foreach (var type in assembly.GetTypes())
            {
                if (type.ContainsGenericParameters)
                    continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && !field.IsInitOnly)
                        launch.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
            }
    }

    // Each test starts as a new launch of the game.
    protected Game()
    {
        foreach (var pair in launch)
            pair.Key.SetValue(null, pair.Value);
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        game = new Example();
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands)
            game.Run(command);
    }

    protected string Text(string name) { return ((Text)game.objects[name]).text; }

    protected bool Shown(string name) { return ((GameObject)game.objects[name]).activeSelf; }

    // The menu's buttons, then the level page's.
    protected void Level(int level, string op = "+", string key = "add")
    {
        Run("click SelectOperator.openPoup", "click SelectOperator.selectoperator " + key,
            "click SelectOperator.onSelectoperator " + op, "click LevelPageController.onSelectLevel " + level);
    }

    protected string Solution()
    {
        return Convert.ToInt64(new DataTable().Compute(Text("expressionText"), null)).ToString();
    }

    protected void Answer(bool right)
    {
        Run("type inputText " + (right ? Solution() : Solution() + "1"), "click QuestionPageController.onOK", "wait 2.5");
    }
}
