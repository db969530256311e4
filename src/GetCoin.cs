/// <summary>
/// Requests free coins through AndroidPlugin.GetFreeCoin. GetFreeCoinsSuccess then adds 500, 1000,
/// 2000 or 5500 to the TotalCoin pref, chosen by the name passed in. Unknown names add nothing, and
/// failures are only logged.
/// </summary>
[System.Serializable]
public class GetCoin:UnityEngine.MonoBehaviour {
	public GetCoin ()
	{
	}

	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void Get (string name)
	{	

	 	AndroidPlugin.GetFreeCoin(name);
	}

		public virtual void GetFreeCoinsSuccess (string name)
	{

		if(name == "500")
		{
            // Unlike BuyGold, only TotalCoin grows here; HaveGotCoin and GoldEle.changeCoin are
            // left untouched.
            UnityEngine.PlayerPrefs.SetInt("TotalCoin",UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 500);

		}
		else if(name == "1000")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin",UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 1000);

		}
		else if(name == "2000")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin",UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 2000);

		}
		else if(name == "5500")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin",UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 5500);

		}
	}

	public virtual void GetFreeCoinsFail (string name)
	{
		UnityEngine.MonoBehaviour.print((object)("fail:"+name));
	}

}
