// Stand-in for the Unity engine: a script; the player loop sends it its messages.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
