/*
 * Lazily created singleton pool of AttributeAddItem objects. A get dequeues an inactive item,
 * creating three when the pool is first empty and one at a time afterwards. A put deactivates the
 * item and re-enqueues it. curCount tracks how many items are out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttributeAddItemTools{ 

	private static AttributeAddItemTools _instance = null;
	public int curCount = 0;
	Queue<AttributeAddItem> attrQueue = new Queue<AttributeAddItem> ();
	int all_attr_count = 0;

	public static AttributeAddItemTools Instance(){
		
		if (_instance == null) {
			
			_instance = new AttributeAddItemTools ();
		}
		return _instance;
	}


	public AttributeAddItem getAttrItemFromPoolById(GameObject parent){
		int qcout = attrQueue.Count;
		if (qcout == 0) {
			int count = 1;
			// New items go under the parent passed on this call. Reused items keep whatever parent
			// they were created under.
			if(all_attr_count == 0){
				count = 3;
			}
			all_attr_count += count;
			for (int i = 0; i < count; i++) {
				AttributeAddItem go = Common.res.AddChildLocalBattle (parent, "UI/Battle/AttributeAddItem").GetComponent<AttributeAddItem> ();
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.gameObject.SetActive(false);
				attrQueue.Enqueue (go);
			}
		} 
		
		var item=attrQueue.Dequeue();
		curCount++;
		return item;
	}
	
	public void putAttrItemBackPoolById(AttributeAddItem attr){
		attr.gameObject.SetActive(false);
		attr.transform.localPosition = Vector3.zero;
		curCount--;
		attrQueue.Enqueue (attr);
	}

	/// <summary>
	/// Drops the queued references and resets the counters without destroying the GameObjects.
	/// </summary>
	public void clearQueue(){
		all_attr_count = 0;
		curCount = 0;
		attrQueue.Clear ();
	}
}
