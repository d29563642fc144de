/*
 * Lets touch input move and scale this object. Dragging the first finger translates it in
 * proportion to the finger's movement and the frame time, and a two-finger pinch changes its x and
 * y scale by the change in finger distance, clamped to scaleMin and scaleMax.
 */
using UnityEngine;

public class TouchScale : MonoBehaviour
{

    public float scaleMin;
    public float scaleMax;
    private bool _isTwoTouch;
    private Vector2 _firstTouch;
    private Vector2 secondTouch;
    private float _lastDistance;
    private float _twoTouchDistance;


    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0)
            return;

        Ray ray = new Ray();
        ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
        if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
        {
            Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
            // The drag applies whenever the first finger moves, including during a pinch.
            transform.Translate(deltaPos.x * Time.deltaTime * 0.03f, deltaPos.y * Time.deltaTime * 0.03f, 0);
        }
        if (Input.touchCount > 1)
        {
            // A second finger touching down records the starting distance, so the first pinch
            // frame adds nothing.
            if (Input.GetTouch(1).phase == TouchPhase.Began)
            {
                {
                    _isTwoTouch = true;
                    _firstTouch = Input.touches[0].position;
                    secondTouch = Input.touches[1].position;
                    _lastDistance = Vector2.Distance(_firstTouch, secondTouch);
                }

            }
            if (_isTwoTouch)
            {

                _firstTouch = Input.touches[0].position;
                secondTouch = Input.touches[1].position;

                _twoTouchDistance = Vector2.Distance(_firstTouch, secondTouch);
                var vctorScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
                // Every 100 pixels of spread adds 1 to the scale: fingers moving 50 pixels further
                // apart add 0.5 to both x and y before clamping.
                var offsetPos = (_twoTouchDistance - _lastDistance) / 100;
                var vctorOffset = new Vector3(offsetPos, offsetPos, 0);
                transform.localScale = vctorScale + vctorOffset;
                transform.localScale = new Vector3(Mathf.Clamp(transform.localScale.x, scaleMin, scaleMax), Mathf.Clamp(transform.localScale.y, scaleMin, scaleMax), 1);
                // Storing the distance each frame makes each scale change follow only that frame's
                // movement, not the total since the pinch began.
                _lastDistance = _twoTouchDistance;
            }
            // Pinch mode is cleared only when the second touch is cancelled.
            if (Input.GetTouch(1).phase == TouchPhase.Canceled)
            {
                _isTwoTouch = false;
                _firstTouch = Vector3.zero;
                secondTouch = Vector3.zero;
            }
        }

    }

}
