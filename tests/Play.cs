// Plays a scene of the example the way a person would, in this process, and keeps what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
    public readonly List<string> lines = new List<string>();
    public readonly string dataPath;

    /// <summary>Opens a scene with fresh game statics and an empty persistent data folder.</summary>
    public Play(string scene, string dataPath = null)
    {
        this.dataPath = dataPath ?? Directory.CreateTempSubdirectory("play").FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", this.dataPath);
        ResetStatics(typeof(JetManager).Assembly);
        Engine.Output = lines.Add;
        Scenes.Start(scene);
        Engine.Run(0.1f);
    }

    /// <summary>Static fields of the game as a new player process would have them.</summary>
    static void ResetStatics(Assembly game)
    {
        foreach (Type t in game.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
            if (t.TypeInitializer == null) continue;
            // ConstructorInfo.Invoke does not run a type initializer again on .NET; a call emitted to it does.
            var cctor = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
            ILGenerator il = cctor.GetILGenerator();
            il.Emit(OpCodes.Call, t.TypeInitializer);
            il.Emit(OpCodes.Ret);
            cctor.Invoke(null, null);
        }
    }

    /// <summary>Runs typed commands; returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int from = lines.Count;
        foreach (string c in commands) Host.Run(c);
        return string.Join("\n", lines.Skip(from));
    }

    public GameObject Find(string path) { return Host.Find(path); }

    public string Printed(string path = null) { return Do(path == null ? "print" : "print " + path); }
}
