/*
 * Drives a power-up selection screen built on Unity UI. OnEnable builds the view from the lock,
 * selection and level values in GlobalVariables. The toggle callbacks record the chosen power-ups,
 * and Update greys out the rest once four are chosen. Clicking a locked power-up or an upgrade
 * button opens a confirmation panel and stores the clicked name. YesClick or UpgradeYesClick then
 * spends VQ against that name and calls the GlobalVariables save methods. The BuyPowerUP methods
 * and BuyPowerUps unlock power-ups without touching VQ.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class PowerUpPanelScript : MonoBehaviour {

	public GameObject PowerUpPanel;
	public GameObject UnlockPanel,UpgradePanel;
	public GameObject Vq;

	/// <summary>
	/// One toggle per power-up, numbered the same as the PowerUpNLocked covers, the UpgradeN labels
	/// and the lock and selection flags tested in OnEnable.
	/// </summary>
	public Toggle powerUp1;
	public Toggle powerUp2;
	public Toggle powerUp3;
	public Toggle powerUp4;
	public Toggle powerUp5;
	public Toggle powerUp6;
	public Toggle powerUp7;
	public Toggle powerUp8;

	/// <summary>
	/// Covers shown in place of a toggle while its lock flag is set. Unlocking hides the cover and
	/// shows the toggle.
	/// </summary>
	public GameObject PowerUp1Locked;
	public GameObject PowerUp2Locked;
	public GameObject PowerUp3Locked;
	public GameObject PowerUp4Locked;
	public GameObject PowerUp5Locked;
	public GameObject PowerUp6Locked;
	public GameObject PowerUp7Locked;
	public GameObject PowerUp8Locked;

	public GameObject BuyAllPower;

	/// <summary>
	/// Level labels for the upgradable power-ups. Power-up 3 has neither a label nor an upgrade
	/// branch, so there is no Upgrade3.
	/// </summary>
	public GameObject Upgrade1;
	public GameObject Upgrade2;
	public GameObject Upgrade4;
	public GameObject Upgrade5;
	public GameObject Upgrade6;

	public GameObject Upgrade7;
	public GameObject Upgrade8;

	/// <summary>
	/// lockedItem holds the locked-item name from PowerUpLockedClick until YesClick. upgradeItem
	/// holds the power-up name from PowerUpUpgradeClick until UpgradeYesClick. Each confirm acts on
	/// whichever name was stored last.
	/// </summary>
	private string lockedItem,upgradeItem;

	public InAppPurchase iap;
	/// <summary>
	/// Awake runs once per object, so disabling and re-enabling the panel keeps the running
	/// selection count instead of zeroing it again.
	/// </summary>
	void Awake () {
		GlobalVariables.selectCount = 0;

	}

	/// <summary>
	/// Covers and toggles are only switched on here, never off, so the objects start out inactive
	/// in the scene and this method reveals one of each pair.
	/// </summary>
	void OnEnable () {

		if( GlobalVariables.increaseSpeedLock == true ) {

			PowerUp1Locked.SetActive (true);

		} else {

			powerUp1.gameObject.SetActive (true);
			// The level text is written only for unlocked power-ups. Unlocking later writes it
			// again in YesClick or the Buy methods.
			Upgrade1.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u1.ToString();
	
		}

		if( GlobalVariables.allowContinueLock == true ) {

			PowerUp2Locked.SetActive (true);
		
		} else {

			powerUp2.gameObject.SetActive (true);
			Upgrade2.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u2.ToString();

		}

		if( GlobalVariables.healthFullLock == true ) {

			PowerUp3Locked.SetActive (true);
		
		} else {

			powerUp3.gameObject.SetActive (true);

		}

		if( GlobalVariables.shieldLock == true ) {

			PowerUp4Locked.SetActive (true);
		
		} else {

			powerUp4.gameObject.SetActive (true);
			Upgrade4.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u4.ToString();

		}

		if( GlobalVariables.magnetLock == true ) {

			PowerUp5Locked.SetActive (true);
		
		} else {

			powerUp5.gameObject.SetActive (true);
			Upgrade5.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u5.ToString();

		}

		if( GlobalVariables.guideLock == true ) {

			PowerUp6Locked.SetActive (true);
		
		} else {

			powerUp6.gameObject.SetActive (true);
			Upgrade6.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u6.ToString();

		}

		if( GlobalVariables.increaseJumpLock == true ) {

			PowerUp7Locked.SetActive (true);
		
		} else {

			powerUp7.gameObject.SetActive (true);
			Upgrade7.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u7.ToString();

		}

		if( GlobalVariables.showWordLock == true ) {

			PowerUp8Locked.SetActive (true);
		
		} else {

			powerUp8.gameObject.SetActive (true);
			Upgrade8.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u8.ToString();

		}

		// Re-checks the toggles whose selection flags were left set by earlier choices. This is
		// independent of the lock checks above.
		if (GlobalVariables.increaseSpeed == true) {

			powerUp1.isOn = true;

		}

		if (GlobalVariables.allowContinue == true) {

			powerUp2.isOn = true;

		}

		if( GlobalVariables.healthFull == true ) {

			powerUp3.isOn = true;
		}

		if( GlobalVariables.shield == true ) {
			
			powerUp4.isOn = true;

		}
		
		if( GlobalVariables.magnet == true ) {

			powerUp5.isOn = true;
		}

		if( GlobalVariables.guide == true ) {
			
			powerUp6.isOn = true;

		}

		if( GlobalVariables.increaseJump == true ) {

			powerUp7.isOn = true;
		}

		if( GlobalVariables.showWord == true ) {
			
			powerUp8.isOn = true;
			
		}


		// The buy-all offer appears if at least one power-up is still locked. Only BuyPowerUps
		// hides it again.
		if( GlobalVariables.increaseSpeedLock == true || GlobalVariables.allowContinueLock == true  || GlobalVariables.healthFullLock == true || GlobalVariables.shieldLock == true || GlobalVariables.magnetLock == true || GlobalVariables.guideLock == true || GlobalVariables.increaseJumpLock == true || GlobalVariables.showWordLock == true) {

			BuyAllPower.SetActive (true);
			// The price text comes from the static InAppPurchase.powerupPrice as it stands when
			// the panel is enabled.
			BuyAllPower.GetComponentInChildren<Text>().text = "Unlock All Powers\n For "+InAppPurchase.powerupPrice;

		}

	}

	// Update is called once per frame
	void Update () {

		// Caps the selection at four. For example, with three checked, checking a fourth raises
		// selectCount to 4 and this frame disables every unchecked toggle. Unchecking one drops it
		// to 3, and the next branch re-enables all eight. If selectCount ever goes above 4,
		// neither branch runs and interactability stays as last set.
		if (GlobalVariables.selectCount == 4) {

			if( !powerUp1.isOn )
				powerUp1.interactable = false;
	
			if( !powerUp2.isOn )
				powerUp2.interactable = false;
		
			if( !powerUp3.isOn )
				powerUp3.interactable = false;
				
			if( !powerUp4.isOn )
				powerUp4.interactable = false;
		
			if( !powerUp5.isOn )
				powerUp5.interactable = false;
		
			if( !powerUp6.isOn )
				powerUp6.interactable = false;

			if( !powerUp7.isOn )
				powerUp7.interactable = false;
			
			if( !powerUp8.isOn )
				powerUp8.interactable = false;

		}
		if (GlobalVariables.selectCount < 4) {
			
			powerUp1.interactable = true;
			powerUp2.interactable = true;
		
			powerUp3.interactable = true;

			powerUp4.interactable = true;

			powerUp5.interactable = true;
		
			powerUp6.interactable = true;

			powerUp7.interactable = true;
			
			powerUp8.interactable = true;
		
		}

			// The VQ label is rewritten every frame. Purchase methods that skip updating it still
			// show the new balance from the next frame on.
			Vq.GetComponent<Text>().text = "VQ : "+GlobalVariables.vq.ToString();
	}

	/// <summary>
	/// Handles a change of the first toggle by reading its new isOn state. The two tests are
	/// exclusive, so each call moves selectCount by exactly one. The count matches the number of
	/// checked toggles only while every toggle change reaches its method once.
	/// </summary>
	public void CheckPowerUp1(){

		if (powerUp1.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.increaseSpeed = true;
		}
		if (!powerUp1.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.increaseSpeed = false;
			
		}
	}

	/// <summary>
	/// Same pattern as CheckPowerUp1, applied to the continue flag. CheckPowerUp3 through
	/// CheckPowerUp8 follow it for their own flags.
	/// </summary>
	public void CheckPowerUp2(){
		
		if (powerUp2.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.allowContinue = true;

			
		}
		
		if (!powerUp2.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.allowContinue = false;
			
		}
	}
	

	public void CheckPowerUp3(){
		
		if (powerUp3.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.healthFull = true;

			
		}
		
		if (!powerUp3.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.healthFull = false;
			
		}
	}
	

	public void CheckPowerUp4(){
		
		if (powerUp4.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.shield = true;

			
		}
		
		if (!powerUp4.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.shield = false;
			
		}
	}
	

	public void CheckPowerUp5(){
		
		if (powerUp5.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.magnet = true;

			
		}
		
		if (!powerUp5.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.magnet = false;
			
		}
	}
	

	public void CheckPowerUp6(){
		
		if (powerUp6.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.guide = true;

			
		}
		
		if (!powerUp6.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.guide = false;
			
		}
	}

	public void CheckPowerUp7(){
		
		if (powerUp7.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.increaseJump = true;

			
		}
		
		if (!powerUp7.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.increaseJump = false;
			
		}
	}	

	public void CheckPowerUp8(){
		
		if (powerUp8.isOn) {
			
			GlobalVariables.selectCount++;
			GlobalVariables.showWord = true;

			
		}
		
		if (!powerUp8.isOn) {
			
			GlobalVariables.selectCount--;
			GlobalVariables.showWord = false;
			
		}
	}	
	/// <summary>
	/// name must match a locked-cover name such as "PowerUp1Locked". It is stored in lockedItem for
	/// YesClick. An unknown name still opens the panel but leaves its text unchanged.
	/// </summary>
	public void PowerUpLockedClick(string name) {

		lockedItem =  name;

		UnlockPanel.SetActive (true);

		// The prices written into these texts are separate literals from those charged in YesClick
		// (5000 for power-up 1, 25000 for the rest). A price change has to be made in both places.
		if( name == "PowerUp1Locked" ){
			
			// Child index 1 of the unlock panel is taken to hold the message Text. Reordering the
			// panel's children breaks every text update in this class.
			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"INCREASE SPEED\" </color> for <color=cyan>5000 </color> VQ ? \n\n This power increases your speed for a certain amount of time,allowing you to move faster.";

		}

		if( name == "PowerUp2Locked" ){
			
			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"CONTINUE\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used does not reset the stage when dead. ";
			
		}

		if( name == "PowerUp3Locked" ){
			
			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"HEALTH FULL\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used fills up your health to full. ";
			
		}

		if( name == "PowerUp4Locked" ){

			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"SHIELD\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used protects you from damage for a certain amount of time.";

		}

		if( name == "PowerUp5Locked" ){

			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"MAGNETIC POWER\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used pulls the correct letter towards you if they are in the vicinty for a certain amount of time. ";

		}

		if( name == "PowerUp6Locked" ){

			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"LASER GUIDE\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used shows a laser light to the correct letter for a certain amount of time.";

		}

		if( name == "PowerUp7Locked" ){

			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"INCREASE JUMP\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used increases your jump power for a certain amount of time,allowing you to jump higher. ";
			
		}

		if( name == "PowerUp8Locked" ){

			UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to unlock <color=lime>\"SHOW WORD\" </color> for <color=cyan> 25000 </color> VQ ? \n\n This power when used displays the word for a certain amount of time; Useful when you forget the word or the spelling. ";
			
		}

			// Child index 4 is taken to hold the VQ purchase button, whose label shows the static
			// InAppPurchase.vqPrice.
			UnlockPanel.transform.GetChild (4).GetComponentInChildren<Text>().text = "buy 50000 Vq for "+InAppPurchase.vqPrice;

	}

	/// <summary>
	/// Charges VQ for the power-up named in lockedItem. For example, with vq 30000 and lockedItem
	/// "PowerUp3Locked", the else branch passes the 25000 check. It leaves 5000 VQ, hides the panel
	/// and cover, shows toggle 3 and clears healthFullLock.
	/// </summary>
	public void YesClick() {

		// Only power-up 1 uses the lower 5000 price. Every other name falls through to the 25000
		// branch.
		if( lockedItem == "PowerUp1Locked" ) {
			
			if( GlobalVariables.vq < 5000 ){
				
				// On a shortfall the panel stays open with this message replacing the description.
				// lockedItem is kept, so pressing Yes again retries the same item.
				UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " You do not have enough VQ to unlock this item ";
				
			} 

			if(GlobalVariables.vq >= 5000 ) {
				
				GlobalVariables.vq -= 5000;
				
				UnlockPanel.SetActive( false);
				
				PowerUp1Locked.SetActive (false);

				powerUp1.gameObject.SetActive (true);
				
				GlobalVariables.increaseSpeedLock = false;

				// firstPowerUp is cleared only when power-up 1 is unlocked, here or in BuyPowerUP1
				// and BuyPowerUps.
				GlobalVariables.firstPowerUp = false;

				// The VQ label is not refreshed in this branch; Update shows the reduced balance
				// next frame.
				Upgrade1.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u1;

				// Saving follows the flag and VQ changes, so the stored lock state and balance are
				// written together.
				GlobalVariables.Save2 ();

			}
			

		} else {
			
			if( GlobalVariables.vq < 25000 ){
				
				UnlockPanel.transform.GetChild (1).GetComponent<Text> ().text = " You do not have enough VQ to unlock this item ";
				
			} 
			
			// The cost is deducted before lockedItem is matched, so all seven names share this single
			// price check.
			if(GlobalVariables.vq >= 25000 ) {
				
				GlobalVariables.vq -= 25000;
				
				UnlockPanel.SetActive( false);

				if( lockedItem == "PowerUp2Locked" ) {

					PowerUp2Locked.SetActive (false);
				
					powerUp2.gameObject.SetActive (true);

					GlobalVariables.allowContinueLock = false;

					Upgrade2.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u2;
				
				}

				if( lockedItem == "PowerUp3Locked" ) {
					
					PowerUp3Locked.SetActive (false);
					
					powerUp3.gameObject.SetActive (true);
					
					GlobalVariables.healthFullLock = false;
					
				}

				if( lockedItem == "PowerUp4Locked" ) {
					
					PowerUp4Locked.SetActive (false);
					
					powerUp4.gameObject.SetActive (true);
					
					GlobalVariables.shieldLock = false;
					
					Upgrade4.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u4;
					
				}

				if( lockedItem == "PowerUp5Locked" ) {
					
					PowerUp5Locked.SetActive (false);
					
					powerUp5.gameObject.SetActive (true);
					
					GlobalVariables.magnetLock = false;
					
					Upgrade5.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u5;
					
				}

				if( lockedItem == "PowerUp6Locked" ) {
					
					PowerUp6Locked.SetActive (false);
					
					powerUp6.gameObject.SetActive (true);
					
					GlobalVariables.guideLock = false;
					
					Upgrade6.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u6;
					
				}

				if( lockedItem == "PowerUp7Locked" ) {
					
					PowerUp7Locked.SetActive (false);
					
					powerUp7.gameObject.SetActive (true);
					
					GlobalVariables.increaseJumpLock = false;
					
					Upgrade7.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u7;
					
				}

				if( lockedItem == "PowerUp8Locked" ) {
					
					PowerUp8Locked.SetActive (false);
					
					powerUp8.gameObject.SetActive (true);
					
					GlobalVariables.showWordLock = false;
					
					Upgrade8.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u8;
					
				}
				// Refreshes the balance at once rather than waiting for the next Update.
				Vq.GetComponent<Text>().text = "VQ : "+GlobalVariables.vq.ToString();

				GlobalVariables.Save2 ();

			}
			
		}
		
	}

	/// <summary>
	/// Closes the panel without clearing lockedItem. The next PowerUpLockedClick overwrites it.
	/// </summary>
	public void CancelClick() {

		UnlockPanel.SetActive (false);

	}


	/// <summary>
	/// Expects names without the Locked suffix, such as "PowerUp4". There is no text for PowerUp3,
	/// and any name without a text still opens the panel with its previous message.
	/// </summary>
	public void PowerUpUpgradeClick(string name) {
		
		upgradeItem =  name;
		
		UpgradePanel.SetActive (true);
		
		if( name == "PowerUp1" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"INCREASE SPEED\"</color> for <color=cyan> 15000 </color> VQ ? \n\n This will increase its duration by 15 seconds. ";
			
		}

		if( name == "PowerUp2" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"CONTINUE\"</color> for <color=cyan> 15000 </color>  VQ ? \n\n This will increase the number of times you can Continue a stage by 1. ";
			
		}

		if( name == "PowerUp4" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"SHIELD\" </color> for <color=cyan> 15000 </color> VQ ? \n\n This will increase its duration by 15 seconds. ";
			
		}

		if( name == "PowerUp5" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"MAGNETIC POWER\" </color> for <color=cyan> 15000 </color> VQ \n\n This will increase its duration by 15 seconds. ? ";
			
		}

		if( name == "PowerUp6" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"LASER GUIDE\" </color> for <color=cyan> 15000 </color> VQ \n\n This will increase its duration by 15 seconds. ? ";
			
		}

		if( name == "PowerUp7" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"INCREASE JUMP\" </color> for <color=cyan> 15000 </color> VQ \n\n This will increase its duration by 15 seconds. ? ";
			
		}

		if( name == "PowerUp8" ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " Do you want to upgrade <color=lime>\"SHOW WORD\" </color> for <color=cyan> 15000 </color> VQ ? \n\n This will increase its duration by 15 seconds. ";
			
		}

		// Same child-index layout as the unlock panel: 1 for the message, 4 for the VQ purchase
		// button.
		UpgradePanel.transform.GetChild (4).GetComponentInChildren<Text>().text = "buy 50000 Vq for "+InAppPurchase.vqPrice;
		
	}

	/// <summary>
	/// Every upgrade costs 15000 VQ. For example, with vq 20000 and upgradeItem "PowerUp4", 5000 VQ
	/// remains, shieldTime grows by 15, u4 goes up by one and its label is rewritten. With vq
	/// 12000, only the shortfall message is shown and the panel stays open.
	/// </summary>
	public void UpgradeYesClick() {
		
		if( GlobalVariables.vq < 15000 ){
			
			UpgradePanel.transform.GetChild (1).GetComponent<Text> ().text = " You do not have enough VQ to perform this action ";
			
		} 
		
		if(GlobalVariables.vq >= 15000 ) {
			
			GlobalVariables.vq -= 15000;
			
			UpgradePanel.SetActive( false);
			
			if( upgradeItem == "PowerUp1" ) {
				
			
				// Each upgrade adds 15 to the timed power-up's value, matching the 15 seconds
				// promised in the panel text.
				GlobalVariables.increaseSpeedTime += 15;

				GlobalVariables.u1++;

				Upgrade1.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u1;
				
			}

			if( upgradeItem == "PowerUp2" ) {
				
				
				// The continue power-up gains one extra use per upgrade instead of extra time.
				GlobalVariables.increaseContinue ++;
				
				GlobalVariables.u2++;
				
				Upgrade2.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u2;
				
			}

			
			if( upgradeItem == "PowerUp4" ) {
				
				
				GlobalVariables.shieldTime += 15;
				
				GlobalVariables.u4++;
				
				Upgrade4.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u4;
				
			}

			if( upgradeItem == "PowerUp5" ) {
				
				
				GlobalVariables.magnetTime += 15;
				
				GlobalVariables.u5++;
				
				Upgrade5.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u5;
				
			}

			if( upgradeItem == "PowerUp6" ) {
				
				
				GlobalVariables.guideTime += 15;
				
				GlobalVariables.u6++;
				
				Upgrade6.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u6;
				
			}

			if( upgradeItem == "PowerUp7" ) {
				
				
				GlobalVariables.increaseJumpTime += 15;
				
				GlobalVariables.u7++;
				
				Upgrade7.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u7;
				
			}

			if( upgradeItem == "PowerUp8" ) {
				
				
				GlobalVariables.showWordTime += 15;
				
				GlobalVariables.u8++;
				
				Upgrade8.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u8;
				
			}
			Vq.GetComponent<Text>().text = "VQ : "+GlobalVariables.vq.ToString();
			
			// Upgrades call both Save2 and Save3, while unlocks in YesClick call only Save2.
			GlobalVariables.Save2 ();
			GlobalVariables.Save3 ();
		}
		
	}
	
	public void UpgradeCancelClick() {
		
		UpgradePanel.SetActive (false);
		
	}
	

	/// <summary>
	/// Does the same state changes as the successful power-up 1 branch of YesClick, without
	/// checking or deducting VQ. It does not call Save2 or close the unlock panel.
	/// </summary>
	public void BuyPowerUP1(){

		PowerUp1Locked.SetActive (false);
		
		powerUp1.gameObject.SetActive (true);
		
		GlobalVariables.increaseSpeedLock = false;
		
		GlobalVariables.firstPowerUp = false;
		
		Upgrade1.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u1;

	}

	public void BuyPowerUP2(){
		
		PowerUp2Locked.SetActive (false);
		
		powerUp2.gameObject.SetActive (true);
		
		GlobalVariables.allowContinueLock = false;
		
		Upgrade2.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u2;
		
	}

	/// <summary>
	/// Power-up 3 has no level label, so only its cover, toggle and lock flag change.
	/// </summary>
	public void BuyPowerUP3(){
	
		PowerUp3Locked.SetActive (false);
			
		powerUp3.gameObject.SetActive (true);
			
		GlobalVariables.healthFullLock = false;
		
	}

	public void BuyPowerUP4(){
		
		PowerUp4Locked.SetActive (false);
		
		powerUp4.gameObject.SetActive (true);
		
		GlobalVariables.shieldLock = false;
		
		Upgrade4.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u4;
		
	}

	public void BuyPowerUP5(){
		
		PowerUp5Locked.SetActive (false);
		
		powerUp5.gameObject.SetActive (true);
		
		GlobalVariables.magnetLock = false;
		
		Upgrade5.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u5;
		
	}

	public void BuyPowerUP6(){
		
		PowerUp6Locked.SetActive (false);
		
		powerUp6.gameObject.SetActive (true);
		
		GlobalVariables.guideLock = false;
		
		Upgrade6.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u6;
		
	}

	public void BuyPowerUP7(){
		
		PowerUp7Locked.SetActive (false);
		
		powerUp7.gameObject.SetActive (true);
		
		GlobalVariables.increaseJumpLock = false;
		
		Upgrade7.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u7;
		
	}

	public void BuyPowerUP8(){
		
		PowerUp8Locked.SetActive (false);
		
		powerUp8.gameObject.SetActive (true);
		
		GlobalVariables.showWordLock = false;
		
		Upgrade8.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u8;
		
	}

	/// <summary>
	/// Applies all eight single unlocks in one call, in the same way as the BuyPowerUP methods. It
	/// then hides the buy-all offer, which OnEnable shows only while a lock remains.
	/// </summary>
	public void BuyPowerUps(){

		PowerUp1Locked.SetActive (false);
		
		powerUp1.gameObject.SetActive (true);
		
		GlobalVariables.increaseSpeedLock = false;
		
		GlobalVariables.firstPowerUp = false;
		
		Upgrade1.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u1;

		PowerUp2Locked.SetActive (false);
		
		powerUp2.gameObject.SetActive (true);
		
		GlobalVariables.allowContinueLock = false;
		
		Upgrade2.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u2;

		PowerUp3Locked.SetActive (false);
		
		powerUp3.gameObject.SetActive (true);
		
		GlobalVariables.healthFullLock = false;

		PowerUp4Locked.SetActive (false);
		
		powerUp4.gameObject.SetActive (true);
		
		GlobalVariables.shieldLock = false;
		
		Upgrade4.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u4;

		PowerUp5Locked.SetActive (false);
		
		powerUp5.gameObject.SetActive (true);
		
		GlobalVariables.magnetLock = false;
		
		Upgrade5.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u5;

		PowerUp6Locked.SetActive (false);
		
		powerUp6.gameObject.SetActive (true);
		
		GlobalVariables.guideLock = false;
		
		Upgrade6.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u6;

		PowerUp7Locked.SetActive (false);
		
		powerUp7.gameObject.SetActive (true);
		
		GlobalVariables.increaseJumpLock = false;
		
		Upgrade7.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u7;

		PowerUp8Locked.SetActive (false);
		
		powerUp8.gameObject.SetActive (true);
		
		GlobalVariables.showWordLock = false;
		
		Upgrade8.GetComponentInChildren<Text>().text = "Level "+GlobalVariables.u8;

		BuyAllPower.SetActive (false);
	}
}
