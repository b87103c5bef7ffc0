/*
 * Shows tutorial lines one at a time in this object's Text, using the mobile set on iOS and
 * Android and the computer set elsewhere. Start shows the first line. Each NextInstruction call
 * advances to the next line until the computer list runs out, then destroys the object.
 */
using UnityEngine;

public class BTutorialText : MonoBehaviour
{
	public string[] ComputerInstructions;
	public string[] MobileInstructions;
	private int m_intInstructionIndex;
	
	private void Start()
	{
		NextInstruction();
	}
	
	public void NextInstruction()
	{
		// The end is judged by ComputerInstructions alone, so MobileInstructions needs at least as
		// many entries.
		if(m_intInstructionIndex >= ComputerInstructions.Length)
		{
			Destroy(gameObject);
		}			
		else
		{
			//IOS or Android
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
				GetComponent<UnityEngine.UI.Text>().text = MobileInstructions[m_intInstructionIndex];
			else
				GetComponent<UnityEngine.UI.Text>().text = ComputerInstructions[m_intInstructionIndex];
		}
		
		m_intInstructionIndex++;
	}
}
