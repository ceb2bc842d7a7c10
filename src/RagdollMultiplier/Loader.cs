/*
 * Registers a BepInEx IL2CPP plugin that requires GTFO API to load first. On load it publishes its
 * log source through a static field, then applies every Harmony patch declared in RagdollPatches.
 */
using BepInEx;
using BepInEx.IL2CPP;
using HarmonyLib;
using GTFO.API;

namespace RagdollMultiplier;

[BepInPlugin(GUID, MODNAME, VERSION)]
[BepInDependency("dev.gtfomodding.gtfo-api", BepInDependency.DependencyFlags.HardDependency)]
public class Loader : BasePlugin
{
    public const string MODNAME = "RagdollMultiplier";
    public const string AUTHOR = "Jalvora";
    public const string GUID = "com.Jalvora.RagdollMultiplier";
    public const string VERSION = "1.0.0";

    public static BepInEx.Logging.ManualLogSource Logger;

    public override void Load()
    {
        // Set before patching so static code can reach the plugin's log.
        Logger = Log;

        Log.LogMessage("Loading RagdollMultiplier");

        // Patching
        new Harmony(Loader.MODNAME).PatchAll(typeof(RagdollPatches));

        Log.LogMessage("Loaded RagdollMultiplier");
    }
}
