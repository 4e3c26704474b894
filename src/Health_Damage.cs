/*
 * Lowers a static health value when the player touches objects tagged Enemy or Level6Enemy. Each
 * hit flashes a screen overlay, sets animator damage or death parameters, and mirrors health into
 * GlobalVariables.health, a fill bar and a coloured label. Start seeds health from GlobalVariables
 * in the six level scenes and resets it to 1 when outside (0,1]. SetHealthColor is the one place
 * that pushes health to the UI and to disk. A hit needs either canReceiveDamage flag set, and a
 * non-fatal hit clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
/// <summary>
/// applies enemy damage to the player and updates the health display.
/// </summary>
public class Health_Damage : MonoBehaviour
{
	public 	float 	speed  ;
	/// <summary>
	/// Alpha 0.1 keeps the red overlay faint.
	/// </summary>
	public Color FlashColor = new Color(1f, 0f, 0f, 0.1f) ;  
	public Image ScreenFlash ;  
	
	public GUIText GameOverText ;		
	public GUIText LivesLeft ;		
	private Animator animator ;
	public AudioClip Thud ;
	
	//Screen Flash	
	private	float flashSpeed = 2f;
	/// <summary>
	/// Set by the damage handlers and cleared by the next Update, so the full flash colour shows
	/// for one frame.
	/// </summary>
	private bool damaged; 
	public Transform HealthBar ;
	public GameObject HealthText ;
	/// <summary>
	/// Static, so it is shared by all instances and kept across scene loads. Full is 1 and an Enemy
	/// hit removes 0.25, so four hits go from 1 to 0.
	/// </summary>
	public static float currentHealth ;
	public static int count_life = 3 ;


	public GameObject WordText;
	public GameObject FourWayPad ;
	public GameObject Joystick ;
	
	public GameObject Jump ;

	void Start()
	{
		animator = GetComponent<Animator> ();

		if (SceneManager.GetActiveScene ().name == "Level1" || SceneManager.GetActiveScene ().name == "Level2" || SceneManager.GetActiveScene ().name == "Level3" ||
			SceneManager.GetActiveScene ().name == "Level4" || SceneManager.GetActiveScene ().name == "Level5" || SceneManager.GetActiveScene ().name == "Level6") {
			// In the six level scenes health comes from GlobalVariables; elsewhere the value left
			// from the last scene is used.
			currentHealth = GlobalVariables.health ;
		}

		// Out-of-range values reset to full. After a death leaves 0, or -0.75 from a Level6Enemy
		// hit at 0.25, the next Start sets 1 and saves it in a level scene.
		if(currentHealth > 1f || currentHealth <= 0f){
			currentHealth = 1f ;
			GlobalVariables.health = currentHealth ;
			if (SceneManager.GetActiveScene ().name == "Level1" || SceneManager.GetActiveScene ().name == "Level2" || SceneManager.GetActiveScene ().name == "Level3" ||
				SceneManager.GetActiveScene ().name == "Level4" || SceneManager.GetActiveScene ().name == "Level5" || SceneManager.GetActiveScene ().name == "Level6")
			{
				GlobalVariables.Save();
			}
		}
		
		HealthBar.GetComponent<Image> ().fillAmount = currentHealth; 
		SetHealthColor () ;
		if(GlobalVariables.dPad){
			FourWayPad.SetActive(true) ;
		}
		else 
		{
			Joystick.SetActive(true) ;
		}
	}
	
	
	
	void Update ()
	{
		
		//If damaged = true, then set colour to the damaged colour else lerp it back to the GO colour
		
		if (damaged) {
			ScreenFlash.color = FlashColor ;

		} else {
			ScreenFlash.color = Color.Lerp(ScreenFlash.color, Color.clear, flashSpeed * Time.deltaTime);
		}
		
		//Reset bool
		damaged = false;
		
		
	}


	
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Level6Enemy") {
			// Either flag allows damage. A non-fatal hit clears GamePlay's flag, and in arcade
			// mode GamePlay_KidMode's too, so further hits are ignored until other code sets them
			// again.
			if(GamePlay.canReceiveDamage || GamePlay_KidMode.canReceiveDamage){
				
				// A BombSphere clone deals damage without the thud sound.
				if(other.gameObject.name != "BombSphere(Clone)"){
					GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(Thud) ;
				}

				damaged = true ;
				// A Level6Enemy removes a full 1, which is lethal from any health up to full.
				if(other.gameObject.tag == "Level6Enemy"){
					currentHealth -= 1f ;
				}
				else {
					currentHealth -= 0.25f ;
				}
				// Death sets IsDead and leaves the damage flags as they are; only a surviving hit
				// sets DamageDone.
				if(currentHealth <= 0){
					//Play DEATH Animation
					animator.SetBool("IsDead",true);
				}
				else {
					animator.SetBool("DamageDone",true);
					GamePlay.canReceiveDamage = false ;
					if(GlobalVariables.isArcadeMode){
						GamePlay_KidMode.canReceiveDamage = false ;
					}
				}
				
				SetHealthColor();
			}
		}
	}
	
	/// <summary>
	/// Same damage rules as OnCollisionEnter, for trigger colliders; a change to one handler needs
	/// the same change in the other.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Level6Enemy") {
			if(GamePlay.canReceiveDamage || GamePlay_KidMode.canReceiveDamage){
				
				if(other.gameObject.name != "BombSphere(Clone)"){
					GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(Thud) ;
				}
				
				damaged = true ;
				
				if(other.gameObject.tag == "Level6Enemy"){
					currentHealth -= 1f ;
				}
				else {
					currentHealth -= 0.25f ;
				}
				
				if(currentHealth <= 0){
					//Play DEATH Animation
					animator.SetBool("IsDead",true);
				}
				else {
					animator.SetBool("DamageDone",true);
					GamePlay.canReceiveDamage = false ;
					if(GlobalVariables.isArcadeMode){
						GamePlay_KidMode.canReceiveDamage = false ;
					}
				}
				SetHealthColor();
			}
		}
	}
	
	
	/// <summary>
	/// The exact comparisons work because quarter steps down from 1 give 0.75, 0.5, 0.25 and 0, all
	/// exact in binary floating point. Any other value leaves the previous label in place.
	/// </summary>
	public void SetHealthColor () {
		HealthBar.GetComponent<Image> ().fillAmount = currentHealth;
		GlobalVariables.health = currentHealth ;
		if (SceneManager.GetActiveScene ().name == "Level1" || SceneManager.GetActiveScene ().name == "Level2" || SceneManager.GetActiveScene ().name == "Level3" ||
			SceneManager.GetActiveScene ().name == "Level4" || SceneManager.GetActiveScene ().name == "Level5" || SceneManager.GetActiveScene ().name == "Level6") {
			GlobalVariables.Save();
		}
		if(currentHealth == 1){
			HealthText.GetComponent<Text>().text = "OH YEAH!" ;
			HealthText.GetComponent<Text>().color = new Color(0,0.78f,0.36f);
			HealthText.GetComponentInParent<Image>().color = new Color(0,0.78f,0.36f);
		}
		if(currentHealth == (3f/4f)){
			HealthText.GetComponent<Text>().text = "YEAH!!" ;
			HealthText.GetComponent<Text>().color = new Color(0.9f,0.72f,0);
			HealthText.GetComponentInParent<Image>().color = new Color(0.9f,0.72f,0);
		}
		if(currentHealth == (2f/4f)){
			HealthText.GetComponent<Text>().text = "OH!!!" ;
			HealthText.GetComponent<Text>().color = new Color(0.9f,0.44f,0);
			HealthText.GetComponentInParent<Image>().color = new Color(0.9f,0.44f,0);
		}
		if(currentHealth == (1f/4f)){
			HealthText.GetComponent<Text>().text = "DAMN!!!" ;
			HealthText.GetComponent<Text>().color = new Color(0.9f,0.26f,0);
			HealthText.GetComponentInParent<Image>().color = new Color(0.9f,0.26f,0);
		}
		if(currentHealth <= 0){
			HealthText.GetComponent<Text>().text = "DEAD!!!" ;
			HealthText.GetComponent<Text>().color = new Color(0.9f,0,0);
			HealthText.GetComponentInParent<Image>().color = new Color(0.9f,0,0);
		}
		
		
	}

	
	/// <summary>
	/// Deals a quarter of damage without checking canReceiveDamage, then shows WordText through
	/// ShowWord.
	/// </summary>
	public void HealthButtonClick()
	{
		GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(Thud) ;
		currentHealth -= 0.25f ;
		if(currentHealth <= 0){
			//Play DEATH Animation
			animator.SetBool("IsDead",true);
			SetHealthColor();
		}
		SetHealthColor();
		// Started by name, so the string must match ShowWord; 10 is passed as its time parameter.
		StartCoroutine("ShowWord",10) ;
	}


	
	/// <summary>
	/// Waits one second per count, so time 10 hides WordText after about 10 seconds. Time 0 or less
	/// hides it in the same frame it is shown.
	/// </summary>
	IEnumerator ShowWord(int time)
	{
		WordText.SetActive(true);
		while (time > 0) {
			time--;
			yield return new WaitForSeconds(1.0f);
		}
		WordText.SetActive(false);
	}
}
