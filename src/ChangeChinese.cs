/// <summary>
/// Switches this purchase panel to Chinese at startup. When the system language is Chinese, it
/// replaces the GoldEleBuy texture with getChineseTexture. It then sets the price and item TextMesh
/// children to the price and text fields, using a font and material loaded from Resources/Chinese
/// and a character size of 0.25. For any other language, Start changes nothing and the scene's own
/// texture and text stay.
/// </summary>
[System.Serializable]
public class ChangeChinese:UnityEngine.MonoBehaviour {
	public UnityEngine.Texture getChineseTexture;
	public string price = "￥4.00";
	public string text = "ad";
	public virtual void Start ()
	{
		// Compares the enum value's name as a string, so only the value named exactly Chinese
		// matches.
		bool isChineseLanguage = UnityEngine.Application.systemLanguage.ToString() == "Chinese";
		print("isChineseLanguage:" + UnityEngine.Application.systemLanguage);
		if (isChineseLanguage) {
			UnityEngine.Font chineseFont = UnityEngine.Resources.Load("Chinese/ChineseFont") as UnityEngine.Font;
			UnityEngine.Material chineseMaterial = UnityEngine.Resources.Load("Chinese/ChineseMaterial") as UnityEngine.Material;
			this.transform.FindChild("GoldEleBuy").renderer.material.mainTexture = getChineseTexture;
			
			((UnityEngine.TextMesh) this.transform.FindChild("price").GetComponent(typeof(UnityEngine.TextMesh))).text = price;
			((UnityEngine.TextMesh) this.transform.FindChild("price").GetComponent(typeof(UnityEngine.TextMesh))).font = chineseFont;
			((UnityEngine.TextMesh) this.transform.FindChild("price").GetComponent(typeof(UnityEngine.TextMesh))).characterSize = 0.25f;
			this.transform.FindChild("price").renderer.material = chineseMaterial;
			
			((UnityEngine.TextMesh) this.transform.FindChild("item").GetComponent(typeof(UnityEngine.TextMesh))).text = text;
			((UnityEngine.TextMesh) this.transform.FindChild("item").GetComponent(typeof(UnityEngine.TextMesh))).font = chineseFont;
			((UnityEngine.TextMesh) this.transform.FindChild("item").GetComponent(typeof(UnityEngine.TextMesh))).characterSize = 0.25f;
			this.transform.FindChild("item").renderer.material = chineseMaterial;
		}
		}
	
	public virtual void Update ()
	{
		
	}

}
