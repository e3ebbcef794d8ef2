/*
 * Drives battle-scene visuals. While the role is on the plane, the airplane glides toward a target
 * position. setRoleState shows the plane and hands it to the battle camera. Other setters toggle
 * the quad and du layers, and keep a mask above the role. Most toggles act only when their value
 * changes.
 */
using UnityEngine;

public class BattleController : MonoBehaviour {
	
	public GameObject m_role_layer;
	public GameObject m_battle_item_layer;

	public GameObject m_go_ariplane;
	public GameObject m_go_fj;

	public GameObject m_mask_layer;


	private Vector3 mAirplaneToPos = Vector3.zero;
	private Quaternion mAirQuat = Quaternion.identity;
	private Vector3 lastPlanePos = Vector3.zero;
	private bool mIsOnPlane;

	public GameObject m_du_layer;
	public GameObject m_quad_layer;
	public Material m_quad;

	private bool m_need_show_quad = false;
	public bool need_show_quad{
		get{ return m_need_show_quad; }
		set{

			if(m_need_show_quad == value){
				return;
			}

			m_need_show_quad = value;
			m_quad_layer.SetActive(m_need_show_quad);
		}
	}
	
	public GameObject m_fog_projector;

	void Awake(){
		m_quad.color = Color.white;
	}

	/// <summary>
	/// With needset true the plane jumps to pos at once; otherwise Update eases it there.
	/// </summary>
	public void setAirplaneToPos(Vector3 pos , bool needset){
		mAirplaneToPos = pos;

		if(needset){
			m_go_ariplane.transform.localPosition = mAirplaneToPos;
			lastPlanePos = mAirplaneToPos;
		}
		
	}

	public Quaternion airplaneToQuat{
		get{ return mAirQuat; }
		set{
			mAirQuat = value;
			m_go_fj.transform.localRotation = mAirQuat;
		}
	}

	public bool isOnPlane{
		get{ return mIsOnPlane; }
		set{

			
			// Entering or leaving the plane state snaps the plane to the target, so it never
			// glides from an old spot.
			if(mIsOnPlane != value){
				mIsOnPlane = value;
				m_go_ariplane.transform.localPosition = mAirplaneToPos;
				lastPlanePos = mAirplaneToPos;
				m_go_ariplane.gameObject.SetActive(mIsOnPlane);
			}
		}
	}

	void Update(){
		if(mIsOnPlane){
			
			// Each frame the plane covers 7*deltaTime of the gap; at 60 fps that is about 12% per
			// frame.
			m_go_ariplane.transform.localPosition = Vector3.Lerp(m_go_ariplane.transform.localPosition,mAirplaneToPos,Time.deltaTime*7f);
		}
	}

	public void setRoleState(ERoleState state){
		m_role_layer.SetActive(true);
		
		m_go_ariplane.SetActive (state == ERoleState.onplane);
		// Any state other than onplane hides the plane and stops its movement. Only onplane
		// retargets the camera.
		isOnPlane = state == ERoleState.onplane;
		switch(state){
		case ERoleState.onplane:
			Common.ui.mBattleCamera.setTargetTranPlane(m_go_ariplane.transform);
			break;
		}
	}

	private bool mIsFollowPlayer;
	public bool isFollowPlayer{
		get{ return mIsFollowPlayer; }
		set{

			if(mIsFollowPlayer == value){
				return;
			}
			mIsFollowPlayer = value;
		}
	}

	private bool m_need_draw_dulayer;
	public bool need_draw_dulayer{
		set{

			if(m_need_draw_dulayer == value){
				return;
			}
			m_need_draw_dulayer = value;

			m_du_layer.SetActive(m_need_draw_dulayer);
		}
	}
	
	private Vector3 mask_pos = Vector3.zero;
	public void setMask(Vector3 role_pos){
		mask_pos.x = role_pos.x;
		// The mask sits at a fixed height of 5 over the role's x and z.
		mask_pos.y = 5f;
		mask_pos.z = role_pos.z;

		m_mask_layer.transform.localPosition = mask_pos;
	}
}
