/*
 * Moves the head one unit along its facing every 0.3 seconds, with body parts trailing it by
 * replaying earlier head positions. WASD turns are checked against the direction of the last step.
 * Food calls GrowSnake and reads bodyParts, and SnakeBody calls KillSnake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Snake : MonoBehaviour
{
    public static Snake Instance;

    private const float snakeSpeed = 0.3f;
    private float snakeSpeedTimer;
    /// <summary>
    /// Rotation of the last completed step; checking turns against it means that after a W step,
    /// pressing A then S before the next step still refuses S.
    /// </summary>
    private Quaternion stepRotation;

    public List<GameObject> bodyParts = new List<GameObject>();
    private List<Vector3> positions = new List<Vector3>();

    
    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        HandleSnakeMovement();
    }

    private void HandleSnakeMovement()
    {
        snakeSpeedTimer -= Time.deltaTime;
        if (snakeSpeedTimer <= 0)
        {
            int index = 0;
            foreach (var item in bodyParts)
            {
                // Parts move before the head advances, so part 0 takes the head's current cell and
                // part i the cell the head held i steps ago.
                item.transform.position = positions[index];
                index++;
            }

            stepRotation = transform.rotation;
            transform.position += transform.forward;
            positions.Insert(0, transform.position);

            snakeSpeedTimer = snakeSpeed;
        }

        // Each turn is refused when the last step went the opposite way, so the snake cannot
        // reverse into itself.
        if (Input.GetKeyDown(KeyCode.W) && stepRotation != Quaternion.Euler(0f, 180f, 0f))
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (Input.GetKeyDown(KeyCode.S) && stepRotation != Quaternion.Euler(0f, 0f, 0f))
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (Input.GetKeyDown(KeyCode.A) && stepRotation != Quaternion.Euler(0f, 90f, 0f))
        {
            transform.rotation = Quaternion.Euler(0f, -90f, 0f);
        }
        if (Input.GetKeyDown(KeyCode.D) && stepRotation != Quaternion.Euler(0f, -90f, 0f))
        {
            transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
    }

    public void GrowSnake()
    {
        GameObject body = Instantiate(GameAssets.Instance.snakeBody);
        bodyParts.Add(body);
        // Needs at least two recorded steps; the part sits at positions[1] until the next step
        // moves it by its index.
        body.transform.position = positions[1];
    }

    public void KillSnake()
    {
        print("Killed Snake");
        GameManager.StartScene(2);
    }
}
