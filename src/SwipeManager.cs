/*
 * Classifies the current mouse drag into a Swipe each frame and publishes it in the static
 * swipeDirection for other scripts. The press position is taken on the frame the button goes down.
 * While the button is held, the offset from that position, in screen pixels, decides the
 * direction.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour
{

    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;

    Vector2 firstClickPos;
    Vector2 secondClickPos;
    public static Swipe swipeDirection;
    public float minSwipeLength = 10f;

    void Update()
    {
        DetectSwipe();
    }

    public void DetectSwipe()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstClickPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        else
        {
            // Every frame without a new press first resets the direction, so it holds a value
            // other than None only while a drag is under way.
            swipeDirection = Swipe.None;
        }
        if (Input.GetMouseButton(0))
        {
            secondClickPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            // The Vector3 is converted implicitly to Vector2, so the zero z is dropped.
            currentSwipe = new Vector3(secondClickPos.x - firstClickPos.x, secondClickPos.y - firstClickPos.y);

            // Drags shorter than minSwipeLength, 10 pixels by default, report None.
            if (currentSwipe.magnitude < minSwipeLength)
            {
                swipeDirection = Swipe.None;
                return;
            }

            // After normalizing, a direction needs its cross component strictly between -0.5 and
            // 0.5. A drag of (30, 40) becomes (0.6, 0.8), fails every test and stays None, as do
            // other diagonals.
            currentSwipe.Normalize();

            //swipe  upwards
            if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                swipeDirection = Swipe.Up;

            }
            //swipe  down
            else if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                swipeDirection = Swipe.Down;

            }
            //swipe left
            else if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
            {
                swipeDirection = Swipe.Left;

            }
            //swipe right
            else if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
            {
                swipeDirection = Swipe.Right;

            }

        }

    }

}



public enum Swipe
{
    None,
    Up,
    Down,
    Left,
    Right
}
