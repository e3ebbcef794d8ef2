/*
 * Clips child particle systems to an NGUI panel's clip region. Setting target_panel copies the
 * panel's finalClipRegion and writes the converted rectangle into each child renderer's material
 * as "_Area".
 */
using UnityEngine;
  
public class ParticleCAreaClip : MonoBehaviour
{
		private UIPanel m_target_panel;
		private Vector4 mClipArea = new Vector4 (0f, 0f, 0f, 0f);
	 
		public UIPanel target_panel {
				set {
						this.m_target_panel = value;
					
						mClipArea = m_target_panel.finalClipRegion;
					
						foreach (ParticleSystem ps in this.gameObject.GetComponentsInChildren<ParticleSystem>()) {
								// Renderer.material gives a per-renderer material instance, so
								// each particle system receives its own _Area.
								Material mat = ps.GetComponent<Renderer> ().material;
								mat.SetVector ("_Area", this.CalcClipArea ());
						}
				}
		}
	 
		private Vector4 CalcClipArea ()
		{
				Vector4 cr = mClipArea;
				// finalClipRegion holds the center in x, y and the size in z, w. It is converted
				// to min and max corners, so (0, 0, 200, 100) gives (-100, -50, 100, 50).
				Vector4 vec = new Vector4 () {
						x = cr.x - cr.z / 2f,
						y = cr.y - cr.w / 2f,
						z = cr.x + cr.z / 2f,
						w = cr.y + cr.w / 2f
				};
			
				// Get world height ratio.
				UIRoot root = Common.ui.uiRoot;
				Vector3 diff = m_target_panel.transform.position - root.transform.position;
				float WorldHeight = 2f;
				// Treats UIRoot.manualHeight as two world units: with 720, corner -100 scales to
				// about -0.278, and the panel's offset from the root is then added.
				float Ratio = WorldHeight / root.manualHeight;

				Vector4 result = new Vector4 () {
						x = diff.x + vec.x * Ratio,
						y = diff.y + vec.y * Ratio,
						z = diff.x + vec.z * Ratio,
						w = diff.y + vec.w * Ratio
				};
				return result;
		}
}
