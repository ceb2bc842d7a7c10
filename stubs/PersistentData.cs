// Stand-in for GTFO-API's PersistentData.
using System.Text.Json;

namespace GTFO.API.Utilities
{
    public class PersistentData<T> where T : PersistentData<T>, new()
    {
        private static T s_currentData;

        public static T CurrentData => s_currentData ??= Load($"PersistentData/{typeof(T).Name}.json");

        private static T Load(string path)
        {
            if (!File.Exists(path))
            {
                Directory.CreateDirectory("PersistentData");
                File.WriteAllText(path, JsonSerializer.Serialize(new T(), new JsonSerializerOptions { WriteIndented = true }));
            }
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path));
        }
    }
}
