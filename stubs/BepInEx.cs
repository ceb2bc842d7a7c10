// Stand-in for BepInEx, the mod loader.
using System.Reflection;
using BepInEx.Logging;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string Name;

        /// <summary>
        /// GUID and Version are dropped here, while the BepInEx attribute keeps all three values.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.Name = Name;
        }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency
        }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }
    }
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        public ManualLogSource Log;

        protected BasePlugin()
        {
            Log = new ManualLogSource { SourceName = GetType().GetCustomAttribute<BepInPlugin>().Name };
        }

        public abstract void Load();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName;

        public void LogMessage(object data) => Console.WriteLine($"[Message:{SourceName}] {data}");
    }
}
