using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the magic enemies' holder. A touched enemy undoes for powerDownTime seconds the power its
/// name says: "SpeedDown" slows the run, "JumpDown" lowers the jump. Afterwards the values that
/// GamePlay.Initialize sets come back.
/// </summary>
public class MagicPwerDown : MonoBehaviour {
	public float powerDownTime = 5f;

	public void PowerDowns (string enemyName) {
		// Instantiated enemies carry "(Clone)" after their name.
		if (enemyName.StartsWith ("SpeedDown")) {
			StartCoroutine (SpeedDown ());
		}
		if (enemyName.StartsWith ("JumpDown")) {
			StartCoroutine (JumpDown ());
		}
	}

	IEnumerator SpeedDown () {
		ThirdPersonCharacter.m_MoveSpeedMultiplier = 1.25f;
		yield return new WaitForSeconds (powerDownTime);
		ThirdPersonCharacter.m_MoveSpeedMultiplier = 2.5f;
	}

	IEnumerator JumpDown () {
		ThirdPersonCharacter.m_JumpPower = 6f;
		yield return new WaitForSeconds (powerDownTime);
		ThirdPersonCharacter.m_JumpPower = 12f;
	}
}
