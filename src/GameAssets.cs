/*
 * Exposes its prefab fields through a static Instance set in Awake, for Food and Snake to
 * instantiate.
 */
using UnityEngine;

public class GameAssets : MonoBehaviour
{
    public static GameAssets Instance;

    public GameObject snakeHead;
    public GameObject snakeBody;
    public GameObject food;

    private void Awake() 
    {
        Instance = this;
    }
}
