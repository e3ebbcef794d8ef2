/*
 * Ties an NGUI toggle to the windows it switches. setActivateWin adds a window object to
 * UIToggledObjects.activate and subscribes onValueChange to the toggle. setSelectTab turns the
 * toggle on, optionally with data. onValueChange shows or hides every listed object that has a
 * GWindow. It also recolors the tab label through setcolor, using the enabled or disabled values
 * from ToggleTabLabelColor.
 */
using UnityEngine;

/// <summary>
/// 选项卡控制；
/// </summary>
public class ToggleTab : MonoBehaviour
{
    public ToggleTabLabelColor color_label;
    private object showdata;
    public string cur_title = string.Empty;
    public void setActivateWin(GameObject go)
    {
        gameObject.GetComponent<UIToggledObjects>().activate.Add(go);
        EventDelegate.Add(gameObject.GetComponent<UIToggle>().onChange, onValueChange);
    }
    public void setSelectTab(object data = null)
    {
        // Kept until the next onValueChange, which hands it to OnShow and then clears it, so the
        // data reaches only one show.
        showdata = data;
        gameObject.GetComponent<UIToggle>().value = true;
        setcolor(true);
    }


    public virtual void onValueChange()
    {
        bool tick = UIToggle.current.value;
        for (int i = 0, im = gameObject.GetComponent<UIToggledObjects>().activate.Count; i < im; ++i)
        {
            GWindow win = gameObject.GetComponent<UIToggledObjects>().activate[i].GetComponent<GWindow>();
            if (win != null)
            {
               
                // Called once per listed window; if none of the listed objects has a GWindow, the
                // label keeps its colors.
                setcolor(tick);
                if (!tick)
                {
                    win.OnHide();
                }
                else
                {
                    win.OnShow(showdata);
                }

            }
        }
        showdata = null;       
    }
    //设置tog的颜色；
    public void setcolor(bool isenable)
    {
        if (color_label != null)
        {
            if (isenable)
            {
                // isNoEffect leaves the label's effect color unchanged, and needSetPos gates the
                // position change in the same way.
                if (!color_label.isNoEffect)
                {
                    color_label.GetComponent<UILabel>().effectColor =
                        color_label.enableEffectColor;
                }
                color_label.GetComponent<UILabel>().color = color_label.enableColor;
                if (color_label.needSetPos)
                {
                    color_label.transform.localPosition = color_label.enablePos;
                }
            }
            else
            {
                if (!color_label.isNoEffect)
                {
                    color_label.GetComponent<UILabel>().effectColor =
                        color_label.disableEffectColor;
                }

                color_label.GetComponent<UILabel>().color = color_label.disableColor;
                if (color_label.needSetPos)
                {
                    color_label.transform.localPosition = color_label.disablePos;
                }
            }
        }
    }

}
