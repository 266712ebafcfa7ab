using UnityEngine;

public class GameProgram : MonoBehaviour
{
	public CommandIcon[] icons;

	void Start ()
	{
		// Every icon shares one handler, which reads the clicked icon's type.
		foreach (CommandIcon icon in icons)
		{
			icon.OnClick = SendCommand;
		}
	}

	/// <summary>
	/// Sends the icon's command to every head, so a real-time head runs it on its next physics step.
	/// </summary>
	void SendCommand(CommandIcon icon)
	{
		foreach (HeadControl head in HeadControl.headList)
		{
			head.AddCommand(icon.type);
		}
	}
}
