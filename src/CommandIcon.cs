using UnityEngine;

public class CommandIcon : MonoBehaviour 
{
	//Variables 
	public CommandList.Command type;

	/// <summary>
	/// The handler receives the clicked icon, so one method can serve every icon and read its type.
	/// </summary>
	public delegate void CommandIconCallBack(CommandIcon icon);
	public CommandIconCallBack OnClick;

	//attached on the object, it need to be detect the clicking
	//no include invisibility object
	void OnMouseDown()
	{
		//!= null -> make sure that GameProgram script is exist for easy testing
		if (OnClick != null)
		{
			OnClick(this);
		}
	}

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
