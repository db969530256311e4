/// <summary>
/// Shows a two-button confirmation dialog. Awake binds the AnimPlanes on btn[0] and btn[1] with hit
/// rects scaled by screen profile, and Start puts text into the word TextMesh. Update turns a press
/// and release on the same button into No for btn[0] or Yes for btn[1]. Either answer destroys the
/// dialog and, if a target and method name are set, sends that method name to
/// scriptWithMethodToInvoke.
/// </summary>
[System.Serializable]
public class Dialog:UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject scriptWithMethodToInvoke;
	public string methodNo = "";
	public string methodYes = "";
	public string text = "";
	public UnityEngine.GameObject word;
	public UnityEngine.GameObject[] btn;


	private AnimPlane[] commands;

	/// <summary>
	/// Scale for the hit-rect sizes: 0.5 on the 320x480 profile and 1.0 otherwise, so the 103x50
	/// Yes rect becomes 51.5x25 there.
	/// </summary>
	private float xs= default(float);
	
	private int lastPressedControl = -1;

	public virtual void Awake ()
	{	
		commands = new AnimPlane[2];
		if(Utils.GetScreenResProfile() == GameConstants.KScreenRes320480)
		{
			xs = 0.5f;
		}
		else
		{
			xs = 1.0f;
		}
		commands[0] = (AnimPlane) btn[0].GetComponent(typeof(AnimPlane));
		commands[0].SetId(GameConstants.KMenuShopScrollBarBtn);
		commands[0].SetHitRect(Utils.Map3DPlaneTo2D(commands[0].gameObject, 88*xs, 52*xs));

        commands[1] = (AnimPlane) btn[1].GetComponent(typeof(AnimPlane));
        commands[1].SetId(GameConstants.KMenuShopScrollBarBtn);
        commands[1].SetHitRect(Utils.Map3DPlaneTo2D(commands[1].gameObject, 103 * xs, 50 * xs));
	}
	
	public virtual void Start ()
	{
		((UnityEngine.TextMesh) word.GetComponent(typeof(UnityEngine.TextMesh))).text = text;
	}
	
	public virtual void Update ()
	{
			UnityEngine.Vector2 i = (UnityEngine.Vector2) UnityEngine.Input.mousePosition;
			// Flips y so that it is measured from the top of the screen rather than the bottom,
			// where Input.mousePosition starts.
			i.y = UnityEngine.Screen.height - i.y;
			var control = default(int);
			
			UnityEngine.Rect[] rects = new UnityEngine.Rect[commands.Length];
			for (int k = 0; k < rects.Length; k++) {
				rects[k] = commands[k].GetHitRect();

			}
	
			if(UnityEngine.Input.GetMouseButtonDown(0))
			{				
				lastPressedControl = -1;
				control = Utils.HitTest(i, rects);
				if(control >= 0)
				{
					lastPressedControl = control;
					commands[lastPressedControl].Click();
					Utils.PlaySfx("click", 1.0f);
				}
			}
			else if(UnityEngine.Input.GetMouseButtonUp(0))
			{
				if(lastPressedControl >= 0)
				{
					control = Utils.HitTest(i, rects);
					// A tap counts only if it is released over the control it was pressed on;
					// sliding off cancels it.
					if(control == lastPressedControl)
					{
						if(control == 0)
							No();
						else if(control == 1)
							Yes();
					}
				}

				lastPressedControl = -1;
			}
	}
	
	public virtual void Yes ()
	{	
		
		// Destroy takes effect at the end of the frame, so the SendMessage below still runs.
		UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
		if(scriptWithMethodToInvoke != null && methodYes != string.Empty){
			scriptWithMethodToInvoke.SendMessage(methodYes) ;
		}
	}

	public virtual void No ()
	{
		UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
		if(scriptWithMethodToInvoke != null && methodNo != string.Empty){
			scriptWithMethodToInvoke.SendMessage(methodNo) ;
		}
	}

}
