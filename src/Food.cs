/*
 * Each frame, food sitting exactly on the snake head grows the snake, spawns a replacement and
 * destroys itself. The replacement takes a random cell on the y = 0 plane, rerolled until it is
 * clear of the head and every body part.
 */
using UnityEngine;

public class Food : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        CollectFood();
    }

    void CollectFood()
    {
        if (transform.position == Snake.Instance.transform.position)
        {
            Snake.Instance.GrowSnake();
            SpawnNewFood();
            Destroy(gameObject);
        }
    }

    void SpawnNewFood()
    {
        // The integer Random.Range excludes its max, so each coordinate is -9 to 8.
        Vector3 foodposition = new Vector3(Random.Range(-9,9), 0, Random.Range(-9,9));
        bool rerolled;
        do
        {
            rerolled = false;
            while (foodposition == Snake.Instance.transform.position)
            {
                foodposition = new Vector3(Random.Range(-9,9), 0, Random.Range(-9,9));
                print("(Spawned On Snake)Changing position of food");
            }

            foreach (var item in Snake.Instance.bodyParts)
            {
                while (item.transform.position == foodposition)
                {
                    foodposition = new Vector3(Random.Range(-9,9), 0, Random.Range(-9,9));
                    print("(Spawned On Snake Body) Changing position of food");
                    // A body reroll may land on the head or on an earlier part, so the whole pass
                    // repeats.
                    rerolled = true;
                }
            }
        }
        while (rerolled);
        Instantiate(GameAssets.Instance.food, foodposition, Quaternion.identity);
    }
}
