[System.Serializable]
public class ChangeChinese:UnityEngine.MonoBehaviour {
	public UnityEngine.Texture getChineseTexture;
	public string price = "￥4.00";
	public string text = "ad";
	public virtual void Start ()
	{
		bool isChineseLanguage = UnityEngine.Application.systemLanguage.ToString() == "Chinese";
		print("isChineseLanguage:" + UnityEngine.Application.systemLanguage);
		if (isChineseLanguage) {
            UnityEngine.Font chineseFont = null;
            UnityEngine.Material chinaeseMaterial = null;
            chineseFont=((object) UnityEngine.Resources.Load("Chinese/ChineseFont")) as UnityEngine.Font;
            chinaeseMaterial=((object) UnityEngine.Resources.Load("Chinese/ChineseMaterial")) as UnityEngine.Material;
			((UnityEngine.Component) ((UnityEngine.Component)this.transform.FindChild("GoldEleBuy"))).renderer.material.mainTexture = getChineseTexture;
			
			((UnityEngine.TextMesh) (object) ((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("price")).GetComponent(typeof(UnityEngine.TextMesh)))).text = price;
			((UnityEngine.TextMesh) (object) ((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("price")).GetComponent(typeof(UnityEngine.TextMesh)))).font = chineseFont;
			((UnityEngine.TextMesh) (object) ((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("price")).GetComponent(typeof(UnityEngine.TextMesh)))).characterSize = 0.25f;
			((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("price"))).renderer.material = chinaeseMaterial;
			
			((UnityEngine.TextMesh) (object) ((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("item")).GetComponent(typeof(UnityEngine.TextMesh)))).text = text;
			((UnityEngine.TextMesh) (object) ((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("item")).GetComponent(typeof(UnityEngine.TextMesh)))).font = chineseFont;
			((UnityEngine.TextMesh) (object) ((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("item")).GetComponent(typeof(UnityEngine.TextMesh)))).characterSize = 0.25f;
			((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("item"))).renderer.material = chinaeseMaterial;
		}
		}
	
	public virtual void Update ()
	{
		
	}

}
