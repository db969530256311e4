/*
 * Shows world n's background by setting its renderer's texture to texBg[n].
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelectBgCtrl : MonoBehaviour
{
	public Texture2D[] texBg;

	public virtual void SetBg(int world)
	{
		renderer.material.mainTexture = texBg[world];
	}
}
