// Does the engine's part: builds the game scene, then runs a frame of 0.3 s a line of input.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// GameAssets is created before its Instance is read on the next two lines. The first food is
    /// copied from the inactive food prefab at (0, 0, 3), and that copy is active.
    /// </summary>
    public static void BuildScene()
    {
        GameManager.StartScene(1);
        new GameObject("GameAssets", typeof(GameAssets));
        GameAssets.Instance.snakeBody = Prefab(typeof(SnakeBody));
        GameAssets.Instance.food = Prefab(typeof(Food));
        new GameObject("Snake", typeof(Snake));
        UnityEngine.Object.Instantiate(GameAssets.Instance.food, new Vector3(0, 0, 3), Quaternion.identity);
    }

    /// <summary>
    /// The prefab is left inactive, so Frame never runs its Update and FindObjectOfType skips it.
    /// Only copies made by Instantiate take part in the game.
    /// </summary>
    static GameObject Prefab(Type component)
    {
        GameObject prefab = new GameObject(component.Name, component);
        prefab.SetActive(false);
        return prefab;
    }

    public static void Main()
    {
        BuildScene();
        string line;
        // The loop ends when QuitApplication has cleared isPlaying (the continue after "q"
        // re-checks it), when input runs out, or when the snake is gone.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            if (line == "q")
            {
                GameManager.QuitApplication();
                continue;
            }
            // Every character of the line is one key down for this frame, so an empty line
            // advances time with no key and "wd" presses both.
            PlayerLoop.Frame(0.3f, line.Select(key => (KeyCode)key).ToArray());
            // Dying loads scene 2, which unloads the game.
            if (GameObject.FindObjectOfType<Snake>() == null)
            {
                break;
            }
            Console.WriteLine($"head {Snake.Instance.transform.position} body {Snake.Instance.bodyParts.Count} food {GameObject.FindObjectOfType<Food>().transform.position}");
        }
    }
}
