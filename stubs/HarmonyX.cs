// Stand-in for the two HarmonyX members that Lib.Harmony lacks.

namespace HarmonyLib
{
    public static class HarmonyX
    {
        public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
    }

    /// <summary>
    /// This does nothing here, whereas HarmonyX wraps the patch in try/catch.
    /// </summary>
    public class HarmonyWrapSafe : Attribute
    {
    }
}
