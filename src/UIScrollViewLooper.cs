/*
 * Recycles a small pool of element objects to show a long list in an NGUI scroll view. Data is
 * added with AddElementVO, then StartLoop builds up to loopVolume lines of maxPerLine elements
 * each. Every frame, Update turns the panel offset into a line index and calls leftLoop or
 * rightLoop. Each call moves one pooled line from one end to the other and gives it the next data.
 * mLeftIndex and mRightIndex track the data lines at the pool's two ends. Clear and
 * RemoveElementVO rebuild the pool from scratch.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollViewLooper : MonoBehaviour {
	/** 无限循环层数*/
	public int loopVolume = 0;
	/// <summary>
	/// Target pool size in elements; StartLoop rounds it up to whole lines, so 8 with maxPerLine 3
	/// gives 3 lines of 3.
	/// </summary>
	public int loopElementNum = 8;
	public string elementPrefabName = string.Empty;
	public UIScrollView m_scrollview;
	public UIGrid m_element_grid;
    private UIPanel m_scroll_panel;

    private List<object> mAllVOList = new List<object>();
    private List<TranPostion> mTranPosList = new List<TranPostion>();
    /// <summary>
    /// Holds the same elements as mlist in creation order; mlist is reordered as lines are
    /// recycled, but this list is not.
    /// </summary>
    public List<GameObject> elementsList = new List<GameObject>();
	private List<GameObject> mlist = new List<GameObject>();
    protected Vector3 mAwakePos = Vector3.zero;
    protected Vector2 mAwakeClipOffset = Vector2.zero;
    private int mTotalVolume = 0;
    
	private int mLeftIndex = 0;
    private int mRightIndex = 0;
	
	
	/**
	 * 当更新各个元素时如果某些情况需要执行一些操作，这时带上这回调方法
	 */
    public ElementUpdateHandler elementUpdateCall = null;
	
	/// <summary>
	/// Called with an element after each vo assignment in StartLoop, leftLoop and rightLoop.
	/// </summary>
	public delegate void ElementUpdateHandler(GameObject go);

    
	private class TranPostion{
		public Transform tran;
		public Vector3 pos;
		public TranPostion(Transform t, Vector3 p){
			tran = t;
			pos = p;
		}
	}

	private Vector3 lastlocalPosition = Vector3.zero;
	private Vector2 lastClipOffset = Vector2.zero;

	void Awake(){
        m_scroll_panel = GetComponent<UIPanel>();
        m_scrollview = GetComponent<UIScrollView>();
		mAwakePos = m_scroll_panel.transform.localPosition;
		mAwakeClipOffset = m_scroll_panel.clipOffset;
		ScrollToPos ();
		m_scrollview.restrictWithinPanel = false;
	}
	
	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Returns mLeftIndex, which Update keeps one line behind the rounded current line once the
    /// list scrolls.
    /// </summary>
    public int getCurPageIndex {
        get {
            return mLeftIndex;
        }
    }
	
	private int pid;
	// Update is called once per frame
	void Update () {
		float curpage = 0;
		if (m_element_grid.arrangement == UIGrid.Arrangement.Vertical) {
			 curpage = m_scroll_panel.transform.localPosition.y/m_element_grid.cellHeight;
		} else {
			curpage = -m_scroll_panel.transform.localPosition.x/m_element_grid.cellWidth;
		}

		pid = Mathf.RoundToInt(curpage);

		// Recycling only runs when there is more data than pooled elements.
		if (mlist.Count > 0 && mAllVOList.Count > mlist.Count) {
			// Between the first and last stretch the panel moves freely; at either end it is
			// restricted to its content.
			if (pid > 0 && pid <= mTotalVolume - loopVolume + 1) {
				m_scrollview.restrictWithinPanel = false;
			}else{
				m_scrollview.restrictWithinPanel = true;
			}

			// Recycles forward until mLeftIndex is one line behind pid, so pid 3 with mLeftIndex 0
			// moves two lines. It stops once the next line's first index falls outside the data.
			while (pid - mLeftIndex > 1){
				int idx = (mRightIndex+1)*m_element_grid.maxPerLine;
				if(idx < mAllVOList.Count && idx >= 0){
					leftLoop(idx);
				}else{
					break;
				}
			}
			
			while (pid - mLeftIndex < 1){
				int idx = (mLeftIndex - 1)*m_element_grid.maxPerLine;
				if(idx < mAllVOList.Count && idx >= 0){
					rightLoop(idx);
				}else{
					break;
				}
			}
		}
	}

	/**
	 * 向右循环滚动，最左边的那条元素移动到最后边，vo是当前数据列表的最后面一个
	 */
	private void leftLoop(int nextId){
		List<GameObject> temlist = new List<GameObject>();

        // When the incoming line is the last one (mRightIndex + 1 equals mTotalVolume - 1), only
        // the remainder is filled: 7 items with maxPerLine 2 leave 1.
        int num = m_element_grid.maxPerLine;
        int m = mAllVOList.Count % m_element_grid.maxPerLine;
        m = m != 0 ? m : m_element_grid.maxPerLine;
        if (mRightIndex + 2 == mTotalVolume)
        {
            num = m;
        }

        for (int i = 0; i < num; i++)
        {
            GameObject elementGo = mlist[i];
            UIScrollViewLooperElement element = elementGo.GetComponent<UIScrollViewLooperElement>();

            int idx = nextId + i;

            if (idx >= 0 && idx < mAllVOList.Count)
            {
                element.vo = mAllVOList[idx];
                if (elementUpdateCall != null) { elementUpdateCall(elementGo); }

                if (element.gameObject.activeInHierarchy == false)
                {
                    element.gameObject.SetActive(true);
                }
            }
            else
            {
                element.vo = null;
                element.gameObject.SetActive(false);
            }

            // Each moved element goes one cell past the matching element of the current last line:
            // below it when vertical, right of it when horizontal.
            int x = mlist.Count - m_element_grid.maxPerLine + i;
            if (m_element_grid.arrangement == UIGrid.Arrangement.Vertical)
            {
                elementGo.transform.localPosition = mlist[x].transform.localPosition + new Vector3(0, -m_element_grid.cellHeight, 0);
            }
            else
            {
                elementGo.transform.localPosition = mlist[x].transform.localPosition + new Vector3(m_element_grid.cellWidth, 0, 0);
            }

			temlist.Add(elementGo);
		}
		
		// The moved elements leave the front of mlist and join its end, which keeps mlist in
		// display order.
		for (int i = 0; i < temlist.Count; i++) {
			mlist.RemoveAt (0);
			mlist.Add (temlist [i]);
		}
		
		mLeftIndex++;
		mRightIndex++;
	}

	private void rightLoop(int nextId){
		List<GameObject> temlist = new List<GameObject>();

        int num = m_element_grid.maxPerLine;
        int m = mAllVOList.Count % m_element_grid.maxPerLine;
        m = m != 0 ? m : m_element_grid.maxPerLine;
        // If the pool's last line is the short final line, only its remainder of elements is
        // moved.
        if (mRightIndex + 1 == mTotalVolume)
        {
            num = m;
        }
        


		for (int i = 0; i < num; i++) {
            int x = mlist.Count - num + i;
            GameObject elementGo = mlist[x];
			UIScrollViewLooperElement element = elementGo.GetComponent<UIScrollViewLooperElement>();

            int idx = nextId + i;

            if (idx >= 0 && idx < mAllVOList.Count)
            {
                element.vo = mAllVOList[idx];
                if (elementUpdateCall != null) { elementUpdateCall(elementGo); }

                if (element.gameObject.activeInHierarchy == false)
                {
                    element.gameObject.SetActive(true);
                }
            }
            else
            {
                element.vo = null;
                element.gameObject.SetActive(false);
            }
       
            // n lines a short move up with the end of the first line. Each element lands one cell
            // above, or left of, mlist[i + n].
            int n = m_element_grid.maxPerLine - num;
			
			if (m_element_grid.arrangement == UIGrid.Arrangement.Vertical) {
                elementGo.transform.localPosition = mlist[i + n].transform.localPosition - new Vector3 (0, -m_element_grid.cellHeight, 0);
			}else{
                elementGo.transform.localPosition = mlist[i + n].transform.localPosition - new Vector3 (m_element_grid.cellWidth, 0, 0);
			}
			
			temlist.Add (elementGo);
		}
		
		// Removes the moved elements from the end and inserts them at the front in the same order,
		// keeping mlist in display order.
		for (int i = 0; i < temlist.Count; i++) {
            int x = mlist.Count - num + i;
			mlist.RemoveAt(x);
            mlist.Insert(i, temlist[i]);
		}
		
		mLeftIndex--;
		mRightIndex--;
	}
	
	public void AddElementVO(object vo){
		mAllVOList.Add (vo);		
	}
	
	/**
	 * 移除vo
	 */
	public void RemoveElementVO(object vo){
		// Kept because Clear resets mLeftIndex; after the rebuild, the panel jumps back to this
		// line.
		int leftIndex = mLeftIndex;

        mAllVOList.Remove(vo);
        object[] arr = new object[mAllVOList.Count];
        mAllVOList.CopyTo(arr);
		// Clear empties mAllVOList and drops elementUpdateCall, so the copy must be taken first
		// and the callback is kept aside and set again afterwards.
		ElementUpdateHandler updateCall = elementUpdateCall;
		Clear ();
		elementUpdateCall = updateCall;
        
        for (int i = 0; i < arr.Length; i++) {
			AddElementVO(arr[i]);
		}
		
        ifRemove = true;
		StartLoop ();	
        MoveToIdxNow(leftIndex);
	}

    public void refreshLooperVO()
    {
        // Empties the data only; pooled elements, indices and position stay until StartLoop or
        // Clear.
        mAllVOList.Clear();
    }

	/**
	 * 这个方法是没有循环的，一开始初始化的时候或者其他必要的时候需要回滚到最前面时使用
	 */
	public void MoveToIdxNow(int index){
        // Position and clipOffset shift by the same amount in opposite directions, so the clip
        // stays in place on screen. Index 3 with cellHeight 100 raises y by 300 and lowers the
        // clip y by 300.
        if (m_element_grid.arrangement == UIGrid.Arrangement.Vertical) {
			float a = index*m_element_grid.cellHeight;
			m_scroll_panel.transform.localPosition = mAwakePos + new Vector3(0, a, 0);
			m_scroll_panel.clipOffset = mAwakeClipOffset + new Vector2(0, -a);
		}else{  //横向滚动的时候
			float a= index*m_element_grid.cellWidth;
            m_scroll_panel.transform.localPosition = mAwakePos + new Vector3(-a, 0, 0);
			m_scroll_panel.clipOffset = mAwakeClipOffset + new Vector2(a, 0);
		}
	}

	/**
	 * 开始循环之前需要先向mAllVOList里添加数据
	 */
	public void StartLoop(){
		if (string.IsNullOrEmpty (elementPrefabName)) { throw new System.Exception ("元素的prefab名未设定"); }
		mlist.Clear ();
        elementsList.Clear();
        m_element_grid.enabled = false;
		int index = 0;

        // A maxPerLine of 0 becomes 1, since every line count below divides by it.
        if (m_element_grid.maxPerLine == 0)
        {
            m_element_grid.maxPerLine = 1;
        }
        loopVolume = Mathf.CeilToInt((loopElementNum * 1.0f) / m_element_grid.maxPerLine);

        // Builds at most loopVolume lines: 20 items with maxPerLine 2 and loopElementNum 8 give 10
        // total lines but a pool of 4 lines, or 8 elements.
        int num = Mathf.Min(loopVolume, Mathf.CeilToInt((mAllVOList.Count * 1.0f) / m_element_grid.maxPerLine));
        mTotalVolume = Mathf.CeilToInt((mAllVOList.Count * 1.0f) / m_element_grid.maxPerLine);

        //修复多一列的bug
        int m = mAllVOList.Count % m_element_grid.maxPerLine;
        m = m != 0 ? m : m_element_grid.maxPerLine;

		for(int i=0; i < num; i++){
            int mm = i == mTotalVolume - 1 ? m : m_element_grid.maxPerLine;
			for(int j=0; j < mm; j++)
			{
				Vector3 targetPos = new Vector3 (m_element_grid.cellWidth * i, -m_element_grid.cellHeight * j, 0);
				if(m_element_grid.arrangement == UIGrid.Arrangement.Vertical){
					targetPos = new Vector3 (m_element_grid.cellWidth * j, -m_element_grid.cellHeight * i, 0);
				}

                Vector3 orgpos = Vector3.zero;
                // Animated elements start one panel width to the right and tween to their slot in
                // 0.2 s, each line delayed a further 0.05 s.
                if (m_element_grid.needPlayAnim && i < m_element_grid.playAnimNum)
                {
                    orgpos = targetPos;
                    targetPos = new Vector3(targetPos.x + m_scroll_panel.width, targetPos.y);
                }
                
				GameObject element = Common.res.AddChildLocal (m_element_grid.gameObject, elementPrefabName, targetPos);
				element.AddComponent<UIDragScrollView>();

                if (m_element_grid.needPlayAnim && i < m_element_grid.playAnimNum)
                {
                    TweenPosition pt = TweenPosition.Begin(element, 0.2f, orgpos);
                    pt.delay = i * 0.05f;
                }

				UIScrollViewLooperElement ele = element.GetComponent<UIScrollViewLooperElement>();
                
				if (ele == null) { throw new System.Exception("loop element没有挂载UIDraggableLooperElement脚本"); }
                if (index >= 0 && index < mAllVOList.Count)
                {
                    ele.vo = mAllVOList[index];
                    if (elementUpdateCall != null) { elementUpdateCall(element); }
                }
                else
                {
                    ele.vo = null;
                    ele.gameObject.SetActive(false);
                }

               

				mlist.Add (element);
                elementsList.Add(element);
                
				index ++;
			}
            m_element_grid.needPlayAnim = false;
		}

        // When the whole list fits in the pool, the panel stays restricted and Update never
        // recycles.
        if (mAllVOList.Count <= mlist.Count)
        {
            m_scrollview.restrictWithinPanel = true;
        }

		mLeftIndex = 0;
		mRightIndex = loopVolume-1;
	}

	private void setLoopPos(){
		lastlocalPosition = m_scroll_panel.transform.localPosition;	
		lastClipOffset = m_scroll_panel.clipOffset;
	}

	public void clearLoopPos(){
		lastlocalPosition = mAwakePos;	
		lastClipOffset = mAwakeClipOffset;
	}


	public void Clear(){
		setLoopPos ();
		
		elementUpdateCall = null;
		mlist.Clear ();
        mAllVOList.Clear();
		mTranPosList.Clear ();
        elementsList.Clear();
		mLeftIndex = 0;
		mRightIndex = 0;
        
		ResetPosition ();
		MyTools.DestroyChildren (m_element_grid.gameObject);
		//其他变量一定要修改至初始化状态
	}


    private bool ifRemove = false;
    public void ResetPosition()
    {
        m_scroll_panel.transform.localPosition = mAwakePos;
        m_scroll_panel.clipOffset = mAwakeClipOffset;
        DisableSpring();
    }

    public void ScrollToPos()
    {
        m_scroll_panel.transform.localPosition = lastlocalPosition;
        m_scroll_panel.clipOffset = lastClipOffset;
    }

	public void DisableSpring(){
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) {
			sp.enabled = false;	
		}
	}
}
