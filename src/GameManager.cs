/*
 * Static helpers that load a scene by build index, replacing all loaded scenes, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static void StartScene(int sceneBuildIndex)
    {
        SceneManager.LoadScene(sceneBuildIndex, LoadSceneMode.Single);
    }

    public static void QuitApplication()
    {
        Application.Quit();
    }
}
