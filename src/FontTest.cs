/*
 * Loads the text asset config/chinese once and keeps it in a static field that every instance
 * shares. On Start it asks baseFont to render those characters into its texture, then logs the
 * texture size.
 */
using UnityEngine;

// 修复字体破损
public class FontTest : MonoBehaviour {

    public Font baseFont;

	// Use this for initialization
	void Start () {
        FixBrokenWord();
	}

    static string chineseTxt = null;
    public void FixBrokenWord()
    {
        if (chineseTxt == null)
        {
            TextAsset t = Resources.Load("config/chinese") as TextAsset;
            chineseTxt = t.ToString();
        }

        baseFont.RequestCharactersInTexture(chineseTxt);
        Texture image = baseFont.material.mainTexture;
        Debug.Log(string.Format("texture:{0}   {1}", image.width, image.height));
    }
}
