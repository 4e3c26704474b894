/*
 * Runs the in-game power-up bar for kid mode. On start it fills slots with the power-ups the
 * player has enabled and locks the slot toggles beyond the unlocked count. Each slot click then
 * becomes a one-shot effect. SetPowerUpIcons writes an icon and a hidden label into each slot, and
 * the click handlers read that label back to pick the effect, so the label strings are the only
 * link between setup and use. Timed effects run as coroutines: they change static movement, damage
 * or display settings, drain the slot's fill image once a second and write fixed values back at
 * the end. The magnet and guide effects start helper coroutines by string name so those helpers
 * can be stopped and restarted every second.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class PowerUpsInGame_KidMode : MonoBehaviour {
	/// <summary>
	/// The four slot toggles. SetPowerUpIcons locks the ones past the unlocked count, and each
	/// click handler locks its own toggle so a slot fires once.
	/// </summary>
	public Toggle powerUp1,powerUp2,powerUp3,powerUp4;
	public Transform PowerUps;
	public GameObject WordText;
	/// <summary>
	/// Index of the next slot child under PowerUps to fill. Start resets it to 0 and
	/// SetPowerUpIcons advances it once per filled slot, so filled slots are contiguous from child
	/// 0.
	/// </summary>
	private int i;
	public GameObject Player;
	/// <summary>
	/// Taken from Player in Start. The guide effect draws its two-point line with it.
	/// </summary>
	LineRenderer lineRenderer;
	private GameObject[] L;
	private GameObject WrongLetter;
	/// <summary>
	/// Used by FullHealth to refresh the health display after health is set.
	/// </summary>
	public Health_Damage hs;
	public Sprite IsImage,CoImage,HfImage,SImage,MpImage,LgImage,IjImage,SwImage;
	void Start () {
		// Must be 0 before SetPowerUpIcons runs, because that method reads it as the first slot to
		// fill.
		i = 0;
		SetPowerUpIcons(GlobalVariables.selectCount);
		lineRenderer = Player.GetComponent<LineRenderer>();
		// With two points both at the origin the line has zero length, so nothing is drawn until
		// the guide effect moves them. ShowLine and LineGuide put the points back here when they
		// finish.
		lineRenderer.SetVertexCount(2);
		lineRenderer.SetPosition(0, new Vector3(0, 0, 0));
		lineRenderer.SetPosition(1, new Vector3(0, 0, 0));
	}
	/// <summary>
	/// count is the number of unlocked slots. Case 0 locks all four toggles, cases 1 to 3 lock the
	/// toggles past count, and case 4 locks none. Any other value leaves everything as it is. In
	/// cases 1 to 4, each enabled flag in a fixed order (speed, continue, health, shield, magnet,
	/// guide, jump, show word) takes the next slot. For example, count 2 with only shield and guide
	/// enabled puts shield in child 0 and guide in child 1 and leaves i at 2. Filling is not
	/// limited by count, so PowerUps needs a child for every enabled flag.
	/// </summary>
	void SetPowerUpIcons(int count){
		switch (count) {
		case 0:
			powerUp1.interactable = false;
			powerUp2.interactable = false;
			powerUp3.interactable = false;
			powerUp4.interactable = false;
			break;
		case 1:
			powerUp2.interactable = false;
			powerUp3.interactable = false;
			powerUp4.interactable = false;
			if(GlobalVariables.increaseSpeed){
				// Shows the slot and gives the same sprite to the icon image and to the inner fill
				// image beneath it. It then writes the label that the click handlers compare
				// against.
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				// Fading to alpha 0 over zero seconds hides the label at once. The text is still
				// readable by code, which the click handlers rely on.
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				// The index advances only inside the flag check, so the next enabled power-up goes
				// into the next slot.
				i++;
			}
			if(GlobalVariables.allowContinue){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
                PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
                i++;
			}
			if(GlobalVariables.healthFull){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.shield){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.magnet){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.guide){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.increaseJump){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.showWord){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			break;
		// Fills slots exactly as case 1 does; only the set of locked toggles differs.
		case 2:
			powerUp3.interactable = false;
			powerUp4.interactable = false;
			if(GlobalVariables.increaseSpeed){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.allowContinue){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
                PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
                i++;
			}
			if(GlobalVariables.healthFull){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.shield){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.magnet){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.guide){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.increaseJump){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.showWord){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			break;
		// Only the fourth toggle is locked here; the slots fill the same way.
		case 3:
			powerUp4.interactable = false;
			if(GlobalVariables.increaseSpeed){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.allowContinue){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
                PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
                i++;
			}
			if(GlobalVariables.healthFull){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.shield){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.magnet){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.guide){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.increaseJump){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.showWord){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			break;	
		// All four toggles stay usable; the slots fill the same way.
		case 4:
			if(GlobalVariables.increaseSpeed){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.allowContinue){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
                PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
                i++;
			}
			if(GlobalVariables.healthFull){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.shield){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.magnet){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.guide){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
 				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.increaseJump){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			if(GlobalVariables.showWord){
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0,0,true);
				i++;
			}
			break;		
		// Counts outside 0 to 4 lock nothing and fill nothing.
		default:
			break;
		}
		
	}
	/// <summary>
	/// Locks the toggle first so the slot fires once, then picks the effect from the label text set
	/// in SetPowerUpIcons. The match is exact, including the newline. Effects with a duration run
	/// as coroutines on this component and receive the slot's transform so they can drain its fill
	/// image. A label that matches no case leaves the slot locked and does nothing else.
	/// </summary>
	public void PowerUp1Clicked(){
		powerUp1.interactable = false;
		switch (powerUp1.transform.GetChild(0).GetComponentInChildren<Text>().text) {
		case "Increase\nSpeed":
			StartCoroutine(DoubleSpeed(GlobalVariables.increaseSpeedTime,powerUp1.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp1.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp1.transform);
			break;
		case "Shield":
			StartCoroutine(NoDamage(GlobalVariables.shieldTime,powerUp1.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine(MagneticPower(GlobalVariables.magnetTime,powerUp1.transform));
			break;
		case "Guide":
			StartCoroutine(LineGuide(GlobalVariables.guideTime,powerUp1.transform));
			break;
		case "Increase\nJump":
			StartCoroutine(IncreaseJumpPower(GlobalVariables.increaseJumpTime,powerUp1.transform));
			break;
		case "Show\nWord":
			StartCoroutine(ShowWord(GlobalVariables.showWordTime,powerUp1.transform));
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Same dispatch as PowerUp1Clicked, for the second toggle.
	/// </summary>
	public void PowerUp2Clicked(){
		powerUp2.interactable = false;
		switch (powerUp2.transform.GetChild(0).GetComponentInChildren<Text>().text) {
		case "Increase\nSpeed":
			StartCoroutine(DoubleSpeed(GlobalVariables.increaseSpeedTime,powerUp2.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp2.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp2.transform);
			break;
		case "Shield":
			StartCoroutine(NoDamage(GlobalVariables.shieldTime,powerUp2.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine(MagneticPower(GlobalVariables.magnetTime,powerUp2.transform));
			break;
		case "Guide":
			StartCoroutine(LineGuide(GlobalVariables.guideTime,powerUp2.transform));
			break;
		case "Increase\nJump":
			StartCoroutine(IncreaseJumpPower(GlobalVariables.increaseJumpTime,powerUp2.transform));
			break;
		case "Show\nWord":
			StartCoroutine(ShowWord(GlobalVariables.showWordTime,powerUp2.transform));
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Same dispatch as PowerUp1Clicked, for the third toggle.
	/// </summary>
	public void PowerUp3Clicked(){
		powerUp3.interactable = false;
		switch (powerUp3.transform.GetChild(0).GetComponentInChildren<Text>().text) {
		case "Increase\nSpeed":
			StartCoroutine(DoubleSpeed(GlobalVariables.increaseSpeedTime,powerUp3.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp3.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp3.transform);
			break;
		case "Shield":
			StartCoroutine(NoDamage(GlobalVariables.shieldTime,powerUp3.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine(MagneticPower(GlobalVariables.magnetTime,powerUp3.transform));
			break;
		case "Guide":
			StartCoroutine(LineGuide(GlobalVariables.guideTime,powerUp3.transform));
			break;
		case "Increase\nJump":
			StartCoroutine(IncreaseJumpPower(GlobalVariables.increaseJumpTime,powerUp3.transform));
			break;
		case "Show\nWord":
			StartCoroutine(ShowWord(GlobalVariables.showWordTime,powerUp3.transform));
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Same dispatch as PowerUp1Clicked, for the fourth toggle.
	/// </summary>
	public void PowerUp4Clicked(){
		powerUp4.interactable = false;
		switch (powerUp4.transform.GetChild(0).GetComponentInChildren<Text>().text) {
		case "Increase\nSpeed":
			StartCoroutine(DoubleSpeed(GlobalVariables.increaseSpeedTime,powerUp4.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp4.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp4.transform);
			break;
		case "Shield":
			StartCoroutine(NoDamage(GlobalVariables.shieldTime,powerUp4.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine(MagneticPower(GlobalVariables.magnetTime,powerUp4.transform));
			break;
		case "Guide":
			StartCoroutine(LineGuide(GlobalVariables.guideTime,powerUp4.transform));
			break;
		case "Increase\nJump":
			StartCoroutine(IncreaseJumpPower(GlobalVariables.increaseJumpTime,powerUp4.transform));
			break;
		case "Show\nWord":
			StartCoroutine(ShowWord(GlobalVariables.showWordTime,powerUp4.transform));
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// time is a value parameter, so counting it down leaves the global duration unchanged.
	/// </summary>
	IEnumerator DoubleSpeed(int time,Transform t){
		// Level4 uses the swim controller, which has its own speed scale, so both the boosted
		// value and the restored value depend on the scene.
		if (SceneManager.GetActiveScene ().name == "Level4") {
			ThirdPersonCharacterSwim.m_MoveSpeedMultiplier = 25f;
		} else {
			ThirdPersonCharacter.m_MoveSpeedMultiplier = 4f;
		}
		while (time > 0) {
			time--;
			// The fill drops by 1/increaseSpeedTime before each one-second wait. With a time of 5
			// it reads 0.8, 0.6, 0.4, 0.2 and 0 at seconds 0 to 4, and speed is restored at second
			// 5.
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f/GlobalVariables.increaseSpeedTime;
			yield return new WaitForSeconds(1f);
		}
		// The restore writes fixed values, not the values that were in place before the boost.
		if (SceneManager.GetActiveScene ().name == "Level4") {
			ThirdPersonCharacterSwim.m_MoveSpeedMultiplier = 18f;
		} else {
			ThirdPersonCharacter.m_MoveSpeedMultiplier = 2.5f;
		}
	}
    private void IncreaseContinue(Transform t){
		// Sets the continue count to the configured value rather than adding to it.
		GamePlay_KidMode.continueCount = GlobalVariables.increaseContinue;
		// Subtracting 1 empties the fill in one step, because Image.fillAmount is clamped to the
		// range 0 to 1.
		t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount--;
	}
	private void FullHealth(Transform t){
		// Sets the shared health value to 1, then calls SetHealthColor so the display shows the
		// new value.
		Health_Damage.currentHealth = 1;
		hs.SetHealthColor();
		t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount--;
	}
	/// <summary>
	/// Child 10 of the player is shown as the shield visual, and the code depends on that child
	/// order. In every scene the shield blocks damage for its time, drains its slot and then turns
	/// the visual off again.
	/// </summary>
	IEnumerator NoDamage(int time,Transform t){
		Player.transform.GetChild(10).gameObject.SetActive(true);
		while (time > 0) {
			// Both flags are written again on every tick. If other code turns damage back on
			// during the shield, it is switched off again within a second.
			GamePlay_KidMode.canReceiveDamage = false;
			GamePlay_KidMode.canReceiveMagicDamage = false;
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.shieldTime;
			yield return new WaitForSeconds(1f);
		}
		// Damage is switched back on at the end regardless of what the flags were before the
		// shield started.
		GamePlay_KidMode.canReceiveDamage = true;
		GamePlay_KidMode.canReceiveMagicDamage = true;
		Player.transform.GetChild(10).gameObject.SetActive(false);
	}
	/// <summary>
	/// Once a second, searches a 35-unit sphere around the player for a collider whose name is the
	/// current target's name plus "(Clone)", the suffix Unity gives instantiated copies. It pulls
	/// the first match toward the player, so at most one object moves per tick.
	/// </summary>
	IEnumerator MagneticPower(int time,Transform t){
		while (time > 0) {
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f/GlobalVariables.magnetTime;
			Collider[] hitColliders = Physics.OverlapSphere (Player.transform.position, 35f);
			// This loop's i is a local that hides the slot-index field, so the field is left
			// unchanged.
			for (int i = 0; i < hitColliders.Length; i++) {
				if (hitColliders[i].name == GamePlay_KidMode.current + "(Clone)") {
					// Started by name so that StopCoroutine with the same string can end it after
					// the wait.
					StartCoroutine ("MoveFunction", hitColliders[i].gameObject);
					break;
				}
			}
			yield return new WaitForSeconds(1f);
			// Stopping by name ends every MoveFunction started by name on this component, so each
			// pull lasts about one second before the next search.
			StopCoroutine ("MoveFunction");
		}
	}
	IEnumerator MoveFunction(GameObject L){
		// Each frame moves L a fraction timeSinceStarted of its remaining distance to the player.
		// That fraction grows by 0.2 per second of frame time, so after half a second it is about
		// 0.1 and the pull speeds up the longer it runs. Within the one-second window
		// MagneticPower allows, the fraction reaches only about 0.2.
		float timeSinceStarted = 0f;
		while (true) {
			// Unity's null check is also true for a destroyed object, so a target that is
			// collected or removed during the pull ends this coroutine.
			if (L == null) {
				yield break;
			}
			timeSinceStarted += Time.deltaTime * 0.2f;
			L.transform.position = Vector3.Lerp(L.transform.position, Player.transform.position, timeSinceStarted);
			yield return null;
		}
	}
	/// <summary>
	/// Once a second, looks up the current target by its clone name and starts a line that follows
	/// it. The earlier ShowLine run is stopped first, so one line runs at a time.
	/// </summary>
	IEnumerator LineGuide(int time,Transform t){
		while (time > 0) {
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f/GlobalVariables.guideTime;
			StopCoroutine ("ShowLine");
			// GameObject.Find returns null when no matching active object exists. In that case
			// ShowLine collapses the line and ends on its first step.
			StartCoroutine ("ShowLine", GameObject.Find (GamePlay_KidMode.current + "(Clone)"));
			yield return new WaitForSeconds(1f);
		}
		// Stopping ShowLine and collapsing the line after the loop clears it even if the last
		// target still exists.
		StopCoroutine ("ShowLine");
		lineRenderer.SetPosition(0, new Vector3(0, 0, 0));
		lineRenderer.SetPosition(1, new Vector3(0, 0, 0));
	}
	/// <summary>
	/// Redraws the line from the player to G every frame until the coroutine is stopped or G is
	/// gone.
	/// </summary>
	IEnumerator ShowLine(GameObject G){
		while (true) {
			// This also catches a destroyed target, because Unity's equality check treats it as
			// null.
			if (G == null) {
				lineRenderer.SetPosition(0, new Vector3(0, 0, 0));
				lineRenderer.SetPosition(1, new Vector3(0, 0, 0));
				yield break;
			}
			lineRenderer.SetPosition (0, Player.transform.position);
			lineRenderer.SetPosition (1, G.transform.position);
			yield return null;
		}
	}
	IEnumerator IncreaseJumpPower(int time,Transform t){
		// Sets only ThirdPersonCharacter, in every scene, and writes a fixed 12 back at the end.
		ThirdPersonCharacter.m_JumpPower = 15f;
		while (time > 0) {
			time--;
			// Drains 1/increaseJumpTime per tick and reaches 0 on the last tick, one second before
			// the jump power is restored.
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f/GlobalVariables.increaseJumpTime;
			yield return new WaitForSeconds(1f);
		}
		ThirdPersonCharacter.m_JumpPower = 12f;
	}
	IEnumerator ShowWord(int time,Transform t){
		// WordText stays visible for time seconds while the slot drains, then is hidden again.
		WordText.SetActive (true);
		while (time > 0) {
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f/GlobalVariables.showWordTime;
			yield return new WaitForSeconds(1f);
		}
		WordText.SetActive (false);
	}
}
