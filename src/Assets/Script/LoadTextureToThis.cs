/*
 * On start, sets the attached UITexture's image from AssetMgr by key; icons wins over textures,
 * and with neither set nothing loads.
 */
using UnityEngine;

public class LoadTextureToThis : MonoBehaviour {

	public bool icons;
	public bool textures;
	public string key;
	void Start () {
		UITexture ut = this.GetComponent<UITexture>();
		if(ut!=null)
		{
			if(icons)
			{
				ut.mainTexture = AssetMgr.LoadIcon(key);
			}else
			if(textures)
			{
				ut.mainTexture = AssetMgr.LoadTexture(key);
			}
		}
	}
}
