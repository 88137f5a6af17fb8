/*
 * Runs the snake game through the engine stub frame by frame and checks head moves, growth, food
 * placement, death and console output. xUnit makes a new Tests instance per test, so the
 * constructor redirects Console to a fresh StringWriter and rebuilds the scene each time. The
 * tests share static state such as the scene list, input and Application.isPlaying, so the
 * assembly attribute runs them one at a time.
 */
using System.IO;
using LandaVel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    readonly StringWriter output = new StringWriter();

    public Tests()
    {
        System.Console.SetOut(output);
        Example.BuildScene();
    }

    static Vector3 Head => Snake.Instance.transform.position;

    static Food OnlyFood => GameObject.FindObjectOfType<Food>();

    /// <summary>
    /// A dot is none of the A, D, S or W keys, so it gives a 0.3 s frame with no key down.
    /// </summary>
    static void Steps(string keys)
    {
        foreach (char key in keys)
        {
            PlayerLoop.Frame(0.3f, (KeyCode)key);
        }
    }

    [Fact]
    public void HeadStepsEveryThirdOfASecondAndTheBodyFollowsItsTrail()
    {
        PlayerLoop.Frame(0.3f, KeyCode.D);
        PlayerLoop.Frame(0.2f);
        Assert.Equal(new Vector3(0, 0, 1), Head);
        Steps("..");
        Snake.Instance.GrowSnake();
        Steps(".");
        Assert.Equal(new Vector3(3, 0, 1), Head);
        Assert.Equal(new Vector3(2, 0, 1), Snake.Instance.bodyParts[0].transform.position);
    }

    [Fact]
    public void KeysTurnTheHeadButNeverIntoItsOppositeFacing()
    {
        Steps("sasd");
        Assert.Equal(new Vector3(-1, 0, 1), Head);
        PlayerLoop.Frame(0.1f, KeyCode.W);
        Steps("w.");
        Assert.Equal(new Vector3(0, 0, 2), Head);
    }

    [Fact]
    public void EatingGrowsTheBodyAndMovesTheFoodToAFreeCell()
    {
        // Three steps bring the head onto the food BuildScene put at (0, 0, 3), leaving the one
        // new part on the cell the head just left.
        Steps("...");
        Assert.Equal(new Vector3(0, 0, 2), Assert.Single(Snake.Instance.bodyParts).transform.position);
        Vector3 food = OnlyFood.transform.position;
        Assert.NotEqual(Head, food);
        Assert.InRange(food.x, -9, 8);
        Assert.InRange(food.z, -9, 8);
    }

    [Fact]
    public void NewFoodLandsOnTheOnlyCellTheSnakeLeavesFree()
    {
        Steps("..");
        OnlyFood.transform.position = Head;
        Vector3 free = new Vector3(8, 0, 8);
        for (int cell = 0; cell < 18 * 18; cell++)
        {
            // Cell 0 maps to (-9, 0, -9) and cell 323 to (8, 0, 8), so every grid cell except the
            // head's and the free one gets a plain body part.
            Vector3 position = new Vector3(cell / 18 - 9, 0, cell % 18 - 9);
            if (position != Head && position != free)
            {
                Snake.Instance.bodyParts.Add(new GameObject("Part"));
                Snake.Instance.bodyParts[^1].transform.position = position;
            }
        }
        PlayerLoop.Frame(0.1f);
        Assert.Equal(free, OnlyFood.transform.position);
    }

    [Fact]
    public void HeadOnItsBodyKillsTheSnakeAndLoadsSceneTwo()
    {
        Object.Destroy(OnlyFood.gameObject);
        Steps(".....");
        for (int part = 0; part < 4; part++)
        {
            Snake.Instance.GrowSnake();
        }
        Steps("dsaw");
        Assert.EndsWith("Killed Snake\nLoaded scene 2\n", output.ToString());
        Assert.Null(GameObject.FindObjectOfType<Snake>());
    }

    [Fact]
    public void GameManagerLoadsASceneAloneAndQuits()
    {
        GameManager.StartScene(3);
        Assert.Null(GameObject.FindObjectOfType<Snake>());
        Assert.EndsWith("Loaded scene 3\n", output.ToString());
        GameManager.QuitApplication();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void UtilsReadTheMouseMeasureAnglesAndPlaceTextOnZeroZ()
    {
        // The stub's ScreenToWorldPoint maps mouse (460, 420, 10) with the camera at (2, 1, -10)
        // to (2 + 60 / 60, 1 + 120 / 60, -10 + 10) = (3, 3, 0), the box's centre. Layer 8 matches
        // mask 1 << 8 but not 1 << 9. 135 degrees is the direction of (-1, 1), the step from (1,
        // 1) to (0, 2).
        new GameObject("Camera", typeof(Camera)).transform.position = new Vector3(2, 1, -10);
        GameObject box = new GameObject("Box", typeof(Collider2D));
        box.transform.position = new Vector3(3, 3, 0);
        box.layer = 8;
        Input.mousePosition = new Vector3(460, 420, 10);
        Assert.Equal(new Vector3(3, 3, 0), Utils.GetMousePosition2D());
        Assert.Same(box.GetComponent<Collider2D>(), Utils.MouseOverCollider(1 << 8));
        Assert.Null(Utils.MouseOverCollider(1 << 9));
        Assert.Equal(135, Utils.CalculateAngle2D(new Vector2(1, 1), new Vector2(0, 2)), 3);
        Assert.Equal(new Vector3(1, 2, 0), Utils.CreateWorldText("Score 12", 0.25f, new Vector3(1, 2, 3)).transform.position);
    }
}
