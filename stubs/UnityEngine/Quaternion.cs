// Stand-in for the Unity engine: a rotation; nothing here turns.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
