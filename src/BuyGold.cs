/// <summary>
/// Starts in-app purchases through AndroidPlugin and applies their results. SetBuySuccess maps a
/// product name either to turning ads off or to a coin grant written to PlayerPrefs, and SetBuyFail
/// logs the failure. GoToGold, GoBack and BuyItem forward a message of the same name to
/// scriptWithMethodToInvoke when one is assigned; GoToGold and GoBack first reset this panel's
/// position. CtrlButton enables or disables three child buttons, which it finds by path under this
/// transform.
/// </summary>
[System.Serializable]
public class BuyGold:UnityEngine.MonoBehaviour {
	/// <summary>
	/// Receives the GoToGold, GoBack and BuyItem messages. When it is null, GoToGold and GoBack
	/// only reset the position and BuyItem does nothing.
	/// </summary>
	public UnityEngine.GameObject scriptWithMethodToInvoke;
	public UnityEngine.GameObject RechangeGameObject;
	public BuyGold ()
	{
	}

	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void Buy (string name)
	{
			// This only hands the product name to the plugin and grants nothing here; coins are
			// added in SetBuySuccess.
			AndroidPlugin.Purchase(name);	
	}

	public virtual void SetBuySuccess (string name)
	{
		// Names are matched exactly, so an unknown name falls through every branch and changes
		// nothing. Setting "AD" to 1 records the ad removal in PlayerPrefs alongside hiding the
		// banner.
		if(name == "removead")
		{
				AndroidPlugin.ShowHideAdBanner(false);
                UnityEngine.PlayerPrefs.SetInt("AD", 1);

		}
		else if(name == "1000")
		{
			// TotalCoin and HaveGotCoin each grow by the pack size, and each is read with a
			// default of 0. A TotalCoin of 300 becomes 1300.
			UnityEngine.PlayerPrefs.SetInt("TotalCoin",UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 1000);
			UnityEngine.PlayerPrefs.SetInt("HaveGotCoin",UnityEngine.PlayerPrefs.GetInt("HaveGotCoin", 0) + 1000);
			
			// Raises the shared GoldEle.changeCoin flag only after both prefs hold the new totals.
			GoldEle.changeCoin =  true;	
            


		}
		else if(name == "5000")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin", UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 5000);
			UnityEngine.PlayerPrefs.SetInt("HaveGotCoin",UnityEngine.PlayerPrefs.GetInt("HaveGotCoin", 0) + 5000);
			
			GoldEle.changeCoin =  true;		
		}
		else if(name == "12000")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin", UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 12000);
            UnityEngine.PlayerPrefs.SetInt("HaveGotCoin",UnityEngine.PlayerPrefs.GetInt("HaveGotCoin", 0) + 12000);
			
			GoldEle.changeCoin =  true;		

		}
		else if(name == "25000")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin", UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 25000);
            UnityEngine.PlayerPrefs.SetInt("HaveGotCoin", UnityEngine.PlayerPrefs.GetInt("HaveGotCoin", 0) + 25000);
			
			GoldEle.changeCoin =  true;		
		}
		else if(name == "85000")
		{
            UnityEngine.PlayerPrefs.SetInt("TotalCoin", UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 85000);
            UnityEngine.PlayerPrefs.SetInt("HaveGotCoin", UnityEngine.PlayerPrefs.GetInt("HaveGotCoin", 0) + 85000);
			GoldEle.changeCoin =  true;			

		}
		else if(name == "smscharge1000")
		{
			// Grants the same 1000 coins as the "1000" pack, then also forwards BuyItem and leaves
			// the panel through GoBack.
			UnityEngine.PlayerPrefs.SetInt("TotalCoin",UnityEngine.PlayerPrefs.GetInt("TotalCoin", 0) + 1000);
			UnityEngine.PlayerPrefs.SetInt("HaveGotCoin",UnityEngine.PlayerPrefs.GetInt("HaveGotCoin", 0) + 1000);
			
			GoldEle.changeCoin =  true;	
            BuyItem();
			GoBack();
				
		}
	}

	public virtual void SetBuyFail (string name)
	{
		print("fail:" + name);
		
		if(name == "smscharge1000")
		{ 
			// Only the SMS product leaves the panel on failure; any other failed purchase is only
			// logged.
			GoBack();
		}
	}

	public virtual void GoToGold ()
	{
		ReSetPosition();
		if(scriptWithMethodToInvoke != null){
			scriptWithMethodToInvoke.SendMessage("GoToGold") ;
		}
		
	}

	public virtual void GoBack ()
	{
		ReSetPosition();
		if(scriptWithMethodToInvoke != null){
			scriptWithMethodToInvoke.SendMessage("GoBack") ;
		}
	}

	public virtual void ReSetPosition ()
	{
		((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)0,(float)(60),(float)0);
	}

	public virtual void CtrlButton (bool enabled)
	{
		((UIButton) (object)((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("ButtonReplay")).GetComponent(typeof(UIButton)))).controlIsEnabled = enabled;
		((UIButton) (object)((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("SMS").FindChild("MordGold")).GetComponent(typeof(UIButton)))).controlIsEnabled = enabled;
		((UIButton) (object)((UnityEngine.Component) ((UnityEngine.Component) this.transform.FindChild("SMS").FindChild("SendSMS")).GetComponent(typeof(UIButton)))).controlIsEnabled = enabled;
	}

	public virtual void BuyItem ()
	{       
		if(scriptWithMethodToInvoke != null){
			scriptWithMethodToInvoke.SendMessage("BuyItem") ;
		}
	}

}
