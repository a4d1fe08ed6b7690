// Stand-in for the BepInEx mod loader: only what Plugin.cs calls. Its caller plays the loader.
using UnityEngine;

namespace BepInEx;

public class BepInPlugin : Attribute { public BepInPlugin(string GUID, string Name, string Version) { } }

public class BaseUnityPlugin : MonoBehaviour { protected ManualLogSource Logger { get; } = new(); }

public class ManualLogSource { public void LogInfo(object data) => Console.WriteLine(data); }
