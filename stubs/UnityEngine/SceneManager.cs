// Stand-in for the Unity engine: scene loading, which nothing here calls.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
