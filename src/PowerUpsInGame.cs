/*
 * Shows the power-ups chosen before play as icons in an in-game bar and runs each one's effect
 * when its toggle is clicked. Start fills the free slots under PowerUps in a fixed order from
 * flags in GlobalVariables, and leaves as many toggles usable as GlobalVariables.selectCount says.
 * Each icon gets a hidden label, and the click handlers switch on that label to pick the effect.
 * Timed effects are coroutines that change shared static values on the character and GamePlay
 * classes, drain the toggle's inner fill image once a second, and then set those values back. The
 * guide and magnet effects also start short-lived helper coroutines by name and stop them by name
 * each second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PowerUpsInGame : MonoBehaviour
{
	/// <summary>
	/// The click handlers read each toggle's label at transform.GetChild(0), the same path
	/// SetPowerUpIcons writes under each PowerUps child, so the toggles need that child layout.
	/// </summary>
	public Toggle powerUp1;
	public Toggle powerUp2;
	public Toggle powerUp3;
	public Toggle powerUp4;
	/// <summary>
	/// Slots are filled from child 0 upward, one per set flag, so this object needs at least as
	/// many children as there are flags set.
	/// </summary>
	public Transform PowerUps;
	public GameObject WordText;
	/// <summary>
	/// Index of the next free slot under PowerUps, advanced by SetPowerUpIcons. The loop counter in
	/// MagneticPower is a separate local with the same name, so it leaves this value alone.
	/// </summary>
	int i;
	/// <summary>
	/// Holds the LineRenderer used by the guide, is the centre of the magnet's search sphere, and
	/// owns the eleventh child that the shield switches on and off.
	/// </summary>
	public GameObject Player;
	LineRenderer lineRenderer;
	GameObject[] L;
	GameObject WrongLetter;
	/// <summary>
	/// After FullHealth writes the static health value, it asks this instance to refresh the health
	/// colour.
	/// </summary>
	public Health_Damage hs;
	/// <summary>
	/// Each sprite belongs to one power-up and is set on both the outer image and the inner fill
	/// image of that power-up's slot.
	/// </summary>
	public Sprite IsImage;
	public Sprite CoImage;
	public Sprite HfImage;
	public Sprite SImage;
	public Sprite MpImage;
	public Sprite LgImage;
	public Sprite IjImage;
	public Sprite SwImage;

	/// <summary>
	/// i is reset before SetPowerUpIcons runs because that method indexes slots with it.
	/// </summary>
	void Start()
	{
		i = 0;

		SetPowerUpIcons(GlobalVariables.selectCount);

		// Both points start at the origin, which gives a zero-length line, so nothing shows until
		// the guide effect moves the points.
		lineRenderer = Player.GetComponent<LineRenderer>();
		lineRenderer.SetVertexCount(2);
		lineRenderer.SetPosition(0, new Vector3(0f, 0f, 0f));
		lineRenderer.SetPosition(1, new Vector3(0f, 0f, 0f));
	}

	/// <summary>
	/// First decides how many toggles stay clickable, then fills slots. For example, count 2 turns
	/// off toggles 3 and 4. If increaseSpeed and shield are the only flags set, slot 0 becomes
	/// Increase Speed and slot 1 becomes Shield, whatever the count.
	/// </summary>
	void SetPowerUpIcons(int count)
	{
		switch(count)
		{
		// With count 0 no slot is filled and every toggle is turned off. A count above 4 or below
		// 0 matches no case, so toggles keep the state they had in the scene and no icons are set.
		case 0:
			powerUp1.interactable = false;
			powerUp2.interactable = false;
			powerUp3.interactable = false;
			powerUp4.interactable = false;
			break;
		// Cases 1 to 4 run the same eight flag blocks in the same order. They differ only in which
		// toggles are turned off first.
		case 1:
			powerUp2.interactable = false;
			powerUp3.interactable = false;
			powerUp4.interactable = false;

			if(GlobalVariables.increaseSpeed)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				// The inner image at GetChild(0).GetChild(0) is the fill that the effect
				// coroutines later drain through fillAmount.
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				// This text is the key the click handlers switch on, so it must match their case
				// strings exactly, including the line break.
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				// A fade to alpha 0 over 0 seconds hides the label at once, but its text stays
				// readable for the click handlers.
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				// Moves to the next slot, so the next set flag does not overwrite this one.
				i++;
			}
			if(GlobalVariables.allowContinue)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.healthFull)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.shield)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.magnet)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.guide)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.increaseJump)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.showWord)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			break;
		case 2:
			powerUp3.interactable = false;
			powerUp4.interactable = false;

			if(GlobalVariables.increaseSpeed)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.allowContinue)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.healthFull)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.shield)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.magnet)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.guide)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.increaseJump)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.showWord)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			break;
		case 3:
			powerUp4.interactable = false;

			if(GlobalVariables.increaseSpeed)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.allowContinue)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.healthFull)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.shield)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.magnet)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.guide)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.increaseJump)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.showWord)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			break;
		// With count 4 no toggle is turned off here, and all four keep their scene state.
		case 4:
			if(GlobalVariables.increaseSpeed)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IsImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nSpeed";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.allowContinue)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = CoImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Continue";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.healthFull)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = HfImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Health\nFull";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.shield)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Shield";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.magnet)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = MpImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Magnetic\nPower";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.guide)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = LgImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Guide";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.increaseJump)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = IjImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Increase\nJump";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			if(GlobalVariables.showWord)
			{
				PowerUps.GetChild(i).gameObject.SetActive(true);
				PowerUps.GetChild(i).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = SwImage;
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().text = "Show\nWord";
				PowerUps.GetChild(i).GetChild(0).GetComponentInChildren<Text>().CrossFadeAlpha(0f, 0f, true);
				i++;
			}
			break;
		}
	}
	
	/// <summary>
	/// The toggle is turned off before the effect starts, so each toggle works once. The effect is
	/// chosen from the toggle's hidden label. A label that matches no case still leaves the toggle
	/// turned off. The toggle's own transform is passed on so the effect drains that toggle's fill
	/// image.
	/// </summary>
	public void PowerUp1Clicked()
	{
		powerUp1.interactable = false;

		switch(powerUp1.transform.GetChild(0).GetComponentInChildren<Text>().text)
		{
		case "Increase\nSpeed":
			StartCoroutine (DoubleSpeed(GlobalVariables.increaseSpeedTime, powerUp1.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp1.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp1.transform);
			break;
		case "Shield":
			StartCoroutine (NoDamage(GlobalVariables.shieldTime, powerUp1.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine (MagneticPower(GlobalVariables.magnetTime, powerUp1.transform));
			break;
		case "Guide":
			StartCoroutine (LineGuide(GlobalVariables.guideTime, powerUp1.transform));
			break;
		case "Increase\nJump":
			StartCoroutine (IncreaseJumpPower(GlobalVariables.increaseJumpTime, powerUp1.transform));
			break;
		case "Show\nWord":
			StartCoroutine (ShowWord(GlobalVariables.showWordTime, powerUp1.transform));
			break;
		}
	}
	/// <summary>
	/// Works the same way as PowerUp1Clicked, but for the second toggle.
	/// </summary>
	public void PowerUp2Clicked()
	{
		powerUp2.interactable = false;

		switch(powerUp2.transform.GetChild(0).GetComponentInChildren<Text>().text)
		{
		case "Increase\nSpeed":
			StartCoroutine (DoubleSpeed(GlobalVariables.increaseSpeedTime, powerUp2.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp2.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp2.transform);
			break;
		case "Shield":
			StartCoroutine (NoDamage(GlobalVariables.shieldTime, powerUp2.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine (MagneticPower(GlobalVariables.magnetTime, powerUp2.transform));
			break;
		case "Guide":
			StartCoroutine (LineGuide(GlobalVariables.guideTime, powerUp2.transform));
			break;
		case "Increase\nJump":
			StartCoroutine (IncreaseJumpPower(GlobalVariables.increaseJumpTime, powerUp2.transform));
			break;
		case "Show\nWord":
			StartCoroutine (ShowWord(GlobalVariables.showWordTime, powerUp2.transform));
			break;
		}
	}
	/// <summary>
	/// Works the same way as PowerUp1Clicked, but for the third toggle.
	/// </summary>
	public void PowerUp3Clicked()
	{
		powerUp3.interactable = false;
		
		switch(powerUp3.transform.GetChild(0).GetComponentInChildren<Text>().text)
		{
		case "Increase\nSpeed":
			StartCoroutine (DoubleSpeed(GlobalVariables.increaseSpeedTime, powerUp3.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp3.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp3.transform);
			break;
		case "Shield":
			StartCoroutine (NoDamage(GlobalVariables.shieldTime, powerUp3.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine (MagneticPower(GlobalVariables.magnetTime, powerUp3.transform));
			break;
		case "Guide":
			StartCoroutine (LineGuide(GlobalVariables.guideTime, powerUp3.transform));
			break;
		case "Increase\nJump":
			StartCoroutine (IncreaseJumpPower(GlobalVariables.increaseJumpTime, powerUp3.transform));
			break;
		case "Show\nWord":
			StartCoroutine (ShowWord(GlobalVariables.showWordTime, powerUp3.transform));
			break;
		}
	}
	/// <summary>
	/// Works the same way as PowerUp1Clicked, but for the fourth toggle.
	/// </summary>
	public void PowerUp4Clicked()
	{
		powerUp4.interactable = false;
		
		switch(powerUp4.transform.GetChild(0).GetComponentInChildren<Text>().text)
		{
		case "Increase\nSpeed":
			StartCoroutine (DoubleSpeed(GlobalVariables.increaseSpeedTime, powerUp4.transform));
			break;
		case "Continue":
			IncreaseContinue(powerUp4.transform);
			break;
		case "Health\nFull":
			FullHealth(powerUp4.transform);
			break;
		case "Shield":
			StartCoroutine (NoDamage(GlobalVariables.shieldTime, powerUp4.transform));
			break;
		case "Magnetic\nPower":
			StartCoroutine (MagneticPower(GlobalVariables.magnetTime, powerUp4.transform));
			break;
		case "Guide":
			StartCoroutine (LineGuide(GlobalVariables.guideTime, powerUp4.transform));
			break;
		case "Increase\nJump":
			StartCoroutine (IncreaseJumpPower(GlobalVariables.increaseJumpTime, powerUp4.transform));
			break;
		case "Show\nWord":
			StartCoroutine (ShowWord(GlobalVariables.showWordTime, powerUp4.transform));
			break;
		}
	}
	
	/// <summary>
	/// Raises a static speed multiplier on the controller used by the current scene, then counts
	/// down one step per second while draining the fill image, and finally writes back a fixed
	/// value.
	/// </summary>
	IEnumerator DoubleSpeed(int time, Transform t)
	{
		// The scene named Level4 uses the swim controller, so its multiplier is set instead of the
		// walking one.
		if(SceneManager.GetActiveScene().name == "Level4")
		{
			ThirdPersonCharacterSwim.m_MoveSpeedMultiplier = 25;
		}
		else
		{
			ThirdPersonCharacter.m_MoveSpeedMultiplier = 4;
		}
		
		// The fill drops before each wait, so the first step shows at once. If time is 0 or less,
		// the loop is skipped and the boost is undone in the same frame.
		while (time > 0)
		{
			time--;
			// The step uses the global duration rather than the counter. The callers pass that
			// same global, so with a duration of 10 there are ten steps of 0.1 and the fill goes
			// from 1 down to 0.
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.increaseSpeedTime;
			yield return new WaitForSeconds(1);
		}
		
		// The scene is checked again here. The values written back (18 and 2.5) are fixed numbers,
		// not the values that were in effect before the boost.
		if(SceneManager.GetActiveScene().name == "Level4")
		{
			ThirdPersonCharacterSwim.m_MoveSpeedMultiplier = 18;
		}
		else
		{
			ThirdPersonCharacter.m_MoveSpeedMultiplier = 2.5f;
		}
	}
	
	/// <summary>
	/// Replaces the continue count with GlobalVariables.increaseContinue instead of adding to it.
	/// There is no duration, so the fill is emptied in one step.
	/// </summary>
	void IncreaseContinue(Transform t)
	{
		GamePlay.continueCount = GlobalVariables.increaseContinue;
		t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1;
	}
	
	void FullHealth(Transform t)
	{
		// Sets the shared static health to 1. This writes the value directly and does not go
		// through hs.
		Health_Damage.currentHealth = 1;
		hs.SetHealthColor();
		t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1;
	}
	
	/// <summary>
	/// Switches on the player's eleventh child for the length of the effect, and blocks both normal
	/// and magic damage for the whole time.
	/// </summary>
	IEnumerator NoDamage(int time, Transform t)
	{
		Player.transform.GetChild(10).gameObject.SetActive(true);
		
		while (time > 0)
		{
			// Both flags are set again at each tick, so if other code turns them back on during
			// the shield, they are overridden within a second.
			GamePlay.canReceiveDamage = false;
			GamePlay.canReceiveMagicDamage = false;
			
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.shieldTime;
			yield return new WaitForSeconds(1);
		}
		
		// Both flags are set to true at the end, whatever they were before the shield started.
		GamePlay.canReceiveDamage = true;
		GamePlay.canReceiveMagicDamage = true;
		
		Player.transform.GetChild(10).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Once a second, searches around the player for the current target letter and pulls the first
	/// match toward the player until the next tick.
	/// </summary>
	IEnumerator MagneticPower(int time, Transform t)
	{
		while (time > 0)
		{
			time--;

			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.magnetTime;

			// The search is a sphere of radius 35 units centred on the player, and it checks
			// colliders only.
			Collider[] hitColliders = Physics.OverlapSphere(Player.transform.position, 35f);
			for(int i = 0; i < hitColliders.Length; i++)
			{
				// Unity names instantiated copies with a "(Clone)" suffix, so this finds spawned
				// copies of the prefab named in GamePlay.current. Only the first match is pulled
				// each second.
				if(hitColliders[i].name == GamePlay.current + "(Clone)")
				{
					// Started with the string overload so that StopCoroutine("MoveFunction") below
					// can stop it. That string form only stops coroutines started by name.
					StartCoroutine ("MoveFunction", hitColliders[i].gameObject);
					break;
				}
			}

			yield return new WaitForSeconds(1);

			// Stops every MoveFunction run on this behaviour, so each pull lasts at most about one
			// second before a new search.
			StopCoroutine ("MoveFunction");
		}
	}
	
	/// <summary>
	/// Moves the object toward the player every frame by a growing fraction of the remaining
	/// distance, so the pull speeds up over time.
	/// </summary>
	IEnumerator MoveFunction(GameObject L)
	{
		float timeSinceStarted = 0f;
		while (true)
		{
			// A destroyed Unity object compares equal to null, so the pull ends quietly if the
			// letter is removed, for example when it is collected.
			if(L == null){ yield break; }
			
			// At 60 frames a second the first step moves about 0.33% of the gap, and after one
			// second the fraction is about 0.2. Lerp clamps the fraction at 1, which would be
			// reached after five seconds, but the run is stopped long before that.
			timeSinceStarted += Time.deltaTime * 0.2f;
			L.transform.position = Vector3.Lerp(L.transform.position, Player.transform.position, timeSinceStarted);
			yield return null;
		}
	}
	
	/// <summary>
	/// A new ShowLine is started every second toward whatever object then has the current letter's
	/// clone name, so a new target letter is picked up within a second. The earlier ShowLine is
	/// stopped first, so one line runs at a time.
	/// </summary>
	IEnumerator LineGuide(int time, Transform t)
	{
		while (time > 0)
		{
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.guideTime;
			StopCoroutine ("ShowLine");
			StartCoroutine ("ShowLine", GameObject.Find (GamePlay.current + "(Clone)"));
			yield return new WaitForSeconds(1);
		}

		// After the last tick the running ShowLine is stopped, and the line is collapsed to the
		// origin so it no longer shows.
		StopCoroutine ("ShowLine");
		lineRenderer.SetPosition(0, new Vector3(0f, 0f, 0f));
		lineRenderer.SetPosition(1, new Vector3(0f, 0f, 0f));
	}
	
	/// <summary>
	/// Every frame, draws the line from the player to the target. When the target is null, the line
	/// is collapsed and the coroutine ends.
	/// </summary>
	IEnumerator ShowLine(GameObject G)
	{
		while (true)
		{
			// G is also null when GameObject.Find in LineGuide found no object with that name, so
			// in that case the line is cleared right away.
			if(G == null){ 
				lineRenderer.SetPosition(0, new Vector3(0f, 0f, 0f));
				lineRenderer.SetPosition(1, new Vector3(0f, 0f, 0f));
				yield break; 
			}
			
			lineRenderer.SetPosition(0, Player.transform.position);
			lineRenderer.SetPosition(1, G.transform.position);
			yield return null;
		}
	}
	
	/// <summary>
	/// Only the walking controller's static jump power is changed, with no check for Level4. The
	/// value written back is a fixed 12, not the value from before.
	/// </summary>
	IEnumerator IncreaseJumpPower(int time, Transform t)
	{
		ThirdPersonCharacter.m_JumpPower = 15f;

		while (time > 0)
		{
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.increaseJumpTime;
			yield return new WaitForSeconds(1);
		}

		ThirdPersonCharacter.m_JumpPower = 12f;
	}
	
	/// <summary>
	/// Shows WordText for the given number of seconds while the fill drains. With a time of 0 or
	/// less, it is shown and hidden in the same frame.
	/// </summary>
	IEnumerator ShowWord(int time, Transform t)
	{
		WordText.SetActive (true);
		
		while (time > 0)
		{
			time--;
			t.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount -= 1f / GlobalVariables.showWordTime;
			yield return new WaitForSeconds(1);
		}

		WordText.SetActive (false);
	}
}
