using System;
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
        readonly string folder = Path.Combine(Path.GetTempPath(), "mustdash-tests", Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            foreach (Type t in typeof(PlayerMove_TORRILIN).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters)
                    continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                t.TypeInitializer?.Invoke(null, null);
            }
            Application.persistentDataPath = folder;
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

        protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

        protected static PlayerMove_TORRILIN Player => Script<PlayerMove_TORRILIN>("Player");

        protected static string TextOf(string name) => Script<UnityEngine.UI.Text>(name).text;
    }
}
