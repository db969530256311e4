[System.Serializable]
public class GiveStarCtrl:UnityEngine.MonoBehaviour {
	public GameLogic gameLogic;
	public GiveStarCtrl ()
	{
	}

	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}
	
	private void ButtonNo ()
	{
		var self = (GiveStarCtrl) (object)this;
		UnityEngine.MonoBehaviour.print((object)("ButtonNo"));
		UnityEngine.PlayerPrefs.SetInt("GiveStar",1);
		self.KillMe();
	}
	
	private void ButtonLater ()
	{
		var self = (GiveStarCtrl) (object)this;
		UnityEngine.MonoBehaviour.print((object)("ButtonLater"));
		UnityEngine.PlayerPrefs.SetInt("GiveStar",0);
		self.KillMe();
	}
	
	private void ButtonYes ()
	{
		GiveStarCtrl self = (GiveStarCtrl) (object)this;
		UnityEngine.MonoBehaviour.print((object)("ButtonYes"));
		AndroidPlugin.Rate(GameConstants.RateAddress);
		UnityEngine.PlayerPrefs.SetInt("GiveStar",1);
		self.KillMe();
	}
	
	private void KillMe ()
	{
		gameLogic.PromptAndShowCompletePopup();	
		((UnityEngine.Component)this).transform.position=new UnityEngine.Vector3((float)0,(float)(200),(float)0);
		
	}

}
