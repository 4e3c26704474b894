/*
 * Makes a pickup that hurts the player on contact. When an object named "Player" enters its
 * trigger, it spawns an explosion, schedules the object tagged "BombBlast" for destruction after
 * one second, and removes itself. It then asks a parent's MagicPwerDown to apply a power-down
 * keyed by this object's name. Start reads the active scene name to decide which mode's damage
 * flags gate that call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MagicEnemy : MonoBehaviour
{
    public Transform ExplosionMobile;
    /// <summary>
    /// Defaults to false, so in any unlisted scene the kid-mode flags decide.
    /// </summary>
    bool isStoryMode;

    private void Start()
    {
        if(SceneManager.GetActiveScene().name == "Level1" || SceneManager.GetActiveScene().name =="Level2" || SceneManager.GetActiveScene().name =="Level3" || SceneManager.GetActiveScene().name =="Level4" || SceneManager.GetActiveScene().name =="Level5" || SceneManager.GetActiveScene().name =="Level6")
        {
            isStoryMode = true;
        }
        if(SceneManager.GetActiveScene().name == "Level1_ArcadeMode" || SceneManager.GetActiveScene().name == "Level2_ArcadeMode" || SceneManager.GetActiveScene().name == "Level3_ArcadeMode" || SceneManager.GetActiveScene().name == "Level4_ArcadeMode" || SceneManager.GetActiveScene().name == "Level5_ArcadeMode" || SceneManager.GetActiveScene().name == "Level6_ArcadeMode")
        {
            isStoryMode = false;
        }


    }
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            Instantiate(ExplosionMobile, this.gameObject.transform.position, Quaternion.identity);
            Destroy(GameObject.FindWithTag("BombBlast"), 1.0f);
            Destroy(this.gameObject);

            // Destroy takes effect at frame end, so the parent lookup below still succeeds.
            if (isStoryMode && GamePlay.canReceiveMagicDamage && GamePlay.canReceiveDamage)
            {
                GetComponentInParent<MagicPwerDown>().PowerDowns(this.gameObject.name);
            }
            if (!isStoryMode && GamePlay_KidMode.canReceiveMagicDamage && GamePlay_KidMode.canReceiveDamage)
            {
                GetComponentInParent<MagicPwerDown>().PowerDowns(this.gameObject.name);
            }
        }

        yield return new WaitForSeconds(1.0f);
    }

}
