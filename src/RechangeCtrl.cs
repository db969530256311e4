/// <summary>
/// A component with empty Start and Update; it adds no behaviour of its own.
/// </summary>
[System.Serializable]
public class RechangeCtrl:UnityEngine.MonoBehaviour {
	public RechangeCtrl ()
	{
	}

	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}

}
