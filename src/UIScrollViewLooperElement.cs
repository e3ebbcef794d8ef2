/*
 * Base for pooled elements; UIScrollViewLooper writes each element's data through the overridable
 * vo.
 */
using UnityEngine;

public class UIScrollViewLooperElement : MonoBehaviour {
	public virtual object vo{ get; set; }
}
