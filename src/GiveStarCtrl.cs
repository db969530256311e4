/// <summary>
/// Handles a rate prompt. Each button sets the GiveStar pref, 1 for No and Yes and 0 for Later, and
/// Yes also opens the rating through AndroidPlugin. All three then go through KillMe.
/// </summary>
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
		UnityEngine.MonoBehaviour.print((object)("ButtonNo"));
		UnityEngine.PlayerPrefs.SetInt("GiveStar",1);
		KillMe();
	}
	
	private void ButtonLater ()
	{
		UnityEngine.MonoBehaviour.print((object)("ButtonLater"));
		UnityEngine.PlayerPrefs.SetInt("GiveStar",0);
		KillMe();
	}
	
	private void ButtonYes ()
	{
		UnityEngine.MonoBehaviour.print((object)("ButtonYes"));
		AndroidPlugin.Rate(GameConstants.RateAddress);
		UnityEngine.PlayerPrefs.SetInt("GiveStar",1);
		KillMe();
	}
	
	private void KillMe ()
	{
		// Opens the complete popup first, then moves the prompt to y=200 instead of destroying it,
		// so the object stays alive.
		gameLogic.PromptAndShowCompletePopup();	
		((UnityEngine.Component)this).transform.position=new UnityEngine.Vector3((float)0,(float)(200),(float)0);
		
	}

}
