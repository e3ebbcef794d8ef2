/*
 * Shows one battle pick-up. It loads the model from the GetBattleItemTools pool into the item
 * layer and places the object at the item's position. It lights one effect layer chosen by
 * equipment level, and spins the model each frame unless it is a treasure chest or fbbox. mLoadId
 * tags each load, so a callback that arrives after the item changed or was disposed gives its
 * model back to the pool instead of attaching it.
 */
using UnityEngine;

public class BattleEquipItem : MonoBehaviour {

	public GameObject m_item_layer;
	public GameObject m_effect_layer;
	public GameObject m_effect_layer_wuzi;

	public GameObject m_effect_equip_lv1;
	public GameObject m_effect_equip_lv2;

	public GameObject m_effect_equip_lv3;

	private GameObject item_go;

	private BattleItemVO mvo;

	private int mLoadId = 0;

	private bool mIsShowInClinet = false;
	private float r = 0f;
	private bool isSet = false;
	private bool mIsTureInview= true;
	private Quaternion to = Quaternion.identity;

	void Update(){

		if(mvo == null)
			return;

		if(!mIsShowInClinet)
			return;

		if(mvo.type != (int)EBattleItemType.treasurechest
		   && mvo.type != (int)EBattleItemType.fbbox){

			// r advances one degree per frame and wraps at 360, so a full turn takes 360 frames.
			r ++;
			if(r >= 360){
				r = 0f;
			}

			to = Quaternion.Euler(new Vector3(0f,r,0f));
			m_item_layer.transform.localRotation = to;
		} else {
			// Chests and fbboxes are set upright once, and isSet keeps them from being reset every
			// frame.
			if(!isSet){
				m_item_layer.transform.localRotation = Quaternion.identity;
				isSet = true;
			}
		}
	}

	public bool isTureInview{
		set{
			if(mIsTureInview == value){
				return;
			}

			mIsTureInview = value;
			gameObject.SetActive(mIsTureInview);
		}
	}

	public BattleItemVO vo{
		get{ return mvo; }
		set{
			mvo = value;
			mLoadId++;

			if(mvo == null){
				MyTools.DestroyChildren(m_item_layer);
				m_effect_layer_wuzi.SetActive(false);
				m_effect_layer.SetActive(false);
				m_effect_equip_lv1.SetActive(false);
				m_effect_equip_lv2.SetActive(false);
				m_effect_equip_lv3.SetActive(false);
				return;
			}

			MyTools.DestroyChildren(m_item_layer);
			
			// reqVo and reqId capture this request. Any later vo set or disposeItem bumps mLoadId,
			// and the callback compares against it.
			BattleItemVO reqVo = mvo;
			int reqId = mLoadId;
			GetBattleItemTools.Instance().getBattleItemFromPool(mvo,(asset)=>{
				if(asset != null){
					if(reqId != mLoadId){
						GetBattleItemTools.Instance().putBackBattleItemToPool(reqVo, asset as GameObject);
						return;
					}
					item_go = asset as GameObject;
					item_go.transform.parent = m_item_layer.transform;
					item_go.transform.localPosition = Vector3.zero;
					item_go.transform.localRotation = Quaternion.identity;
					item_go.transform.localScale = Vector3.one;
				}
			});

			transform.localPosition = mvo.pos;
			// lv picks the effect: -1 for fbbox, 0 for other non-equipment, and the level for
			// equipment. For example, equipment at level 2 enables only m_effect_equip_lv2; levels
			// above 3 enable none.
			int lv = 0;

			if(mvo.type == (int)EBattleItemType.equip){
				lv = mvo.local_equip.lv;
			}else if(mvo.type == (int)EBattleItemType.fbbox){
				lv = -1;
			}

			m_effect_layer_wuzi.SetActive(lv == -1);
			m_effect_layer.SetActive(lv == 0);
			m_effect_equip_lv1.SetActive(lv == 1);
			m_effect_equip_lv2.SetActive(lv == 2);
			m_effect_equip_lv3.SetActive(lv == 3);

			isShowInClinet = true;
		}
	}

	public bool isShowInClinet{
		set{
			mIsShowInClinet = value;
		}

	}

	public void disposeItem(){
		if(item_go != null){

			GetBattleItemTools.Instance().putBackBattleItemToPool(mvo, item_go);
			item_go = null;
		}

		// Bumping mLoadId makes any load still pending go back to the pool when it arrives.
		mLoadId++;
		mvo = null;
		r = 0f;

		isTureInview = false;
		isShowInClinet = false;
		isSet = false;
		m_effect_layer_wuzi.SetActive(false);
		m_effect_layer.SetActive(false);
		m_effect_equip_lv1.SetActive(false);
		m_effect_equip_lv2.SetActive(false);
		m_effect_equip_lv3.SetActive(false);
	}
}
