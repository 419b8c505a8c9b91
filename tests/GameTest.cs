/*
 * Gives each xUnit test class a fresh game. The first construction snapshots every writable static
 * field of the game's assembly, and each construction writes those values back, points the
 * persistent data path at a new temporary folder and seeds the random generator before it creates
 * the host. Dispose deletes that folder. Statics and the engine are shared by the whole process,
 * so the assembly attribute turns off parallel test runs. The helpers drive the host by command
 * and find scripts and texts by object name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MustDash;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MustDash.Tests
{
    // Each test starts as a fresh install launched anew: its own data folder, the scripts' statics
    // at their first values, and the host's scenes.
    public abstract class GameTest : IDisposable
    {
        protected readonly StringWriter output = new StringWriter();
        protected readonly Host host;
        static Dictionary<FieldInfo, object> firstValues;
        readonly string folder = Path.Combine(Path.GetTempPath(), "mustdash-tests", Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            if (firstValues == null)
            {
                firstValues = new Dictionary<FieldInfo, object>();
                foreach (Type t in typeof(PlayerMove_TORRILIN).Assembly.GetTypes())
                    if (!t.ContainsGenericParameters)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                            if (!f.IsLiteral && !f.IsInitOnly)
                                firstValues[f] = f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null);
            }
            foreach (KeyValuePair<FieldInfo, object> first in firstValues)
                first.Key.SetValue(null, first.Value is Array a ? a.Clone() : first.Value);
            Application.persistentDataPath = folder;
            // A fixed seed gives each test the same random draws.
            UnityEngine.Random.InitState(7);
            host = new Host(output);
        }

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        protected void Run(params string[] commands)
        {
            foreach (string command in commands)
                host.Execute(command);
        }

        // The game scene, as the loading screen opens it.
        protected void OpenGame()
        {
            SceneManager.LoadScene(2);
            Run("wait 0.1");
        }

        // Lets the run go on, a second at a time, until something with that tag is there.
        protected void WaitFor(string tag)
        {
            // Waits at most 30 one-second steps; if nothing with the tag has appeared by then, the
            // assertion below fails.
            for (int i = 0; i < 30 && GameObject.FindGameObjectWithTag(tag) == null; i++)
                Run("wait 1");
            Assert.NotNull(GameObject.FindGameObjectWithTag(tag));
        }

        protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

        protected static PlayerMove_TORRILIN Player => Script<PlayerMove_TORRILIN>("Player");

        protected static string TextOf(string name) => Script<UnityEngine.UI.Text>(name).text;
    }
}
