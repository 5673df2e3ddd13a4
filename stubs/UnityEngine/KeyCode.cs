// Stand-in for the Unity engine: the keys that the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        I
    }
}
