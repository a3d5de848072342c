/*
 * Tilts this object around its local x axis when the user drags a finger on Android, or the left
 * mouse button elsewhere, inside the central screen area. A press records the start point and the
 * current angle, and a drag stores the negated offset. Every frame the angle is rebuilt from those
 * two values and clamped.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    private Vector3 StartPos;
    private Vector2 TouchStartPos;
    private Vector3 delta;
    private Vector3 currentAngle;
    private Rect TouchRect;

    private void Start()
    {
        // Integer division comes first: on a 1920 by 1080 screen this gives x 480, y 270, width
        // 960 and height 540, the middle half of each axis.
        TouchRect = new Rect(Screen.width / 2 * 0.5f, Screen.height / 2 * 0.5f, Screen.width / 2, Screen.height / 2);
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began && CheckInsideArea(touch.position))
                {
                    TouchStartPos = Input.GetTouch(i).position;

                    currentAngle = transform.localEulerAngles;
                }

                if (touch.phase == TouchPhase.Moved && CheckInsideArea(touch.position))
                {
                    delta = -(Input.GetTouch(i).position - TouchStartPos);
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0) && CheckInsideArea(Input.mousePosition))
            {
                StartPos = Input.mousePosition;

                currentAngle = transform.localEulerAngles;
            }

            if (Input.GetMouseButton(0) && CheckInsideArea(Input.mousePosition))
            {
                delta = -(Input.mousePosition - StartPos);
            }
        }
        // Euler x runs from 0 to 360, so 350 becomes -10. Dragging up 30 pixels gives delta.y -30,
        // which makes -40, and the clamp holds it at -19.
        float startAngle = currentAngle.x > 180f ? currentAngle.x - 360f : currentAngle.x;
        float angleX = startAngle + delta.y;
        Debug.Log(angleX);
        transform.localEulerAngles = new Vector3(Mathf.Clamp(angleX, -19, 20), 0, 0);
    }

    private void OnGUI()
    {
    }

    private bool CheckInsideArea(Vector2 position)
    {
        return TouchRect.Contains(new Vector2(position.x, Screen.height-position.y));
    }

      
}
