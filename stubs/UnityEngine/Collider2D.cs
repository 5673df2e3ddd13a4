// Stand-in for the Unity engine: a collider; a trigger reports who overlaps it.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }
}
