/*
 * Loads a scene by name straight through SceneManager.LoadScene.
 */
using UnityEngine.SceneManagement;

public static class LoadSceneController
{

    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
