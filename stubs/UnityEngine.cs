// Stand-in for Unity.

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public class Rigidbody
    {
        public Vector3 velocity;
    }

    public class GameObject
    {
        private readonly List<object> m_components = new();

        public T AddComponent<T>() where T : new()
        {
            m_components.Add(new T());
            // Returns the first T added, not the new one as Unity does.
            return GetComponent<T>();
        }

        public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();
    }
}
