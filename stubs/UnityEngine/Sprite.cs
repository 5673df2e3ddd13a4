// Stand-in for the Unity engine: a blank placeholder image with a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
