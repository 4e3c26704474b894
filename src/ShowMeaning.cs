using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the player beside GamePlay and shows the meaning of the stage's word in MeaningText.
/// </summary>
public class ShowMeaning : MonoBehaviour {
	public Text MeaningText;

	public void BeginMeaning () {
		MeaningText.text = WordsScript.meanings [GetComponent<GamePlay> ().word];
	}
}
