/*
 * Pulses the alpha of the tip mesh up and down while shown. The isShow setter scales the object to
 * a fixed size or to zero, and disposeItem resets the fade state.
 */
using UnityEngine;

public class AirGas : MonoBehaviour {

	public MeshRenderer m_mesh_tip;
	private bool mIsShow = false;

	private float colora;
	private Color from = Color.white;
	private Vector3 show = new Vector3 (182f, 38f, 1f);
	private float fadeDir = 1f;
	private float speed = 0.01f;
	public bool isShow{
		set{
			mIsShow = value;
			if(mIsShow){

				transform.localScale = show;
			}else{
				
				transform.localScale = Vector3.zero;
			}

			from.a = 1f;
			m_mesh_tip.material.color = from;
		}
	}

	void Update(){

		if(mIsShow){
			// colora bounces between 0 and 1, changing by speed each frame. At 0.01 one full rise
			// and fall takes about 200 frames.
			colora += fadeDir * speed;
			
			if(colora > 1f){
				colora = 1f;
				fadeDir = -1f;
			}
			if(colora < 0){
				colora = 0f;
				fadeDir = 1f;
			}
			
			from.a = colora;
			m_mesh_tip.material.color = from;
		}
	}

	public void disposeItem(){
		isShow = false;
		colora = 0f;
		fadeDir = 1f;
		speed = 0.1f;
	}
}
