// Stand-in for EZ GUI's button. A tap on a scene's button calls its script's method by name, which is
// GameObject.SendMessage (the example's "press"); the scripts only switch it on and off.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool controlIsEnabled = true;
}
