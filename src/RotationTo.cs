/*
 * Spins this object about the world vertical axis as one finger drags horizontally. Each frame
 * Update runs the touch handler. A touch that begins off the UI records its start point, and each
 * later frame turns the object by the change in x since the previous frame. A touch on the UI, the
 * end of the touch, or any touch count other than one resets the drag. judueFingerEditor does the
 * same with the left mouse button.
 */
using UnityEngine;

public class RotationTo : MonoBehaviour
{
    private Vector3 oldTouchVec1;
    private Vector3 oldTouchVec2;
    private float last_offset_x;
    /// <summary>
    /// Degrees of turn per pixel of horizontal movement.
    /// </summary>
    private float rotation_speed = 0.8f;
    /// <summary>
    /// True while no drag is in progress; set to false once a start point has been recorded.
    /// </summary>
    private bool isStartFlag = true;
    private Vector3 lastFingerPos = Vector3.zero;
    private Vector3 nowFingerPos = Vector3.zero;

    // Update is called once per frame
    void Update()
    {
        //			判断手势，动作；
       judueFinger();
    }
    private void judueFingerEditor()
    {
        //左键点击时；
        if (Input.GetMouseButtonDown(0))
        {
            //判断是否是ui上触发的；
            if (UICamera.Raycast(Input.mousePosition))
            {
                return;
            }
            else
            {
                if (isStartFlag)
                {
                    lastFingerPos = Input.mousePosition;
                   
                    isStartFlag = false;
                }
            }
        }
        if (!isStartFlag)
        {
            nowFingerPos = Input.mousePosition;
            var dealta = nowFingerPos - lastFingerPos;

            if (last_offset_x != dealta.x)
            {
                last_offset_x = dealta.x;
                this.transform.Rotate(Vector3.down * last_offset_x * rotation_speed, Space.World);

                //重现赋值
                lastFingerPos = nowFingerPos;

            }

        }

        //用户抬起，则重置；；
        if (Input.GetMouseButtonUp(0))
        {
            isStartFlag = true;
            last_offset_x = 0.0f;

        }

    }


    private void judueFinger()
    {
        //单点触屏
        if (Input.touchCount == 1)
        {
            var isOnUI = UICamera.Raycast(Input.GetTouch(0).position);
            if (!isOnUI && Input.GetTouch(0).phase==TouchPhase.Began)
            {
                //如果在UI元素上触碰
                if (isStartFlag)
                {
                    if (UICamera.Raycast(Input.GetTouch(0).position))
                    {
                        return;
                    }
                    lastFingerPos = Input.GetTouch(0).position;
                   
                    isStartFlag = false;
                }
            }
            //用户离开触屏时；
            if (isOnUI || Input.GetTouch(0).phase==TouchPhase.Ended)
            {
                isStartFlag = true;
                last_offset_x = 0.0f;
                
            }

            if(!isOnUI && !isStartFlag)
            {
                nowFingerPos = Input.GetTouch(0).position;
                var dealta = nowFingerPos - lastFingerPos;
               
                // Rotates only when the x delta differs from the previous frame's. When the delta
                // is equal, neither the rotation nor lastFingerPos changes, so that movement is
                // added to the next frame's delta.
                if(last_offset_x != dealta.x)
                {
                    last_offset_x = dealta.x;

                    // For example, a 10-pixel move to the right gives Vector3.down * 8, which
                    // turns the object 8 degrees about the world down axis.
                    this.transform.Rotate(Vector3.down * last_offset_x * rotation_speed, Space.World);

                    //重现赋值
                    lastFingerPos = nowFingerPos;
               
                }              
               
            }

        }
        //多点触屏
        else
        {
            // Reached with zero touches as well as with two or more.
            isStartFlag = true;
            last_offset_x = 0.0f;
           
        }
    }
}
