// Stand-in for the Unity engine, not the engine itself: scene loading, which the host answers by
// building the scene that was asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    /// <summary>Set by the host: builds the scene of the given name once a script has loaded it.</summary>
    public static System.Action<string> loader;
    internal static string pending;

    /// <summary>The scene is replaced at the end of the frame.</summary>
    public static void LoadScene(string sceneName) => pending = sceneName;
}
