using UnityEngine;

public class SnakeBody : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Runs every frame; a match with the head's exact position ends the game.
        if(Snake.Instance.transform.position == this.transform.position)
        {
            Snake.Instance.KillSnake();
        }
    }
}
