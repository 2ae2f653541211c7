/*
 * Handles a fire button that works only once the game has started. Each accepted tap briefly shows
 * a muzzle spark, swaps the button sprite, plays a sound and, after 0.05 s, spawns a bullet prefab
 * that moves along the fire position's forward axis. The tap also sets a flag that the next Update
 * consumes with a single 90-unit raycast, which records the hit point when the collider is tagged
 * "enemy".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ArmyJeepFire : MonoBehaviour
{
    private bool isFire;
    RaycastHit hit;
    public GameObject spark;
    GameObject instantiatedBullet;
    Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);
    public Transform muzzleTransform;
    public GameObject fireBtn;
    public Transform bulletFirePosition;
    public Sprite fireSprite;
    public Sprite firePressed;
    public SoundManager sound;
    GameObject bullet;
    Vector3 HitPosition;
    void Start()
    {
        // The prefab is loaded once here, and DelayedShot instantiates it, so a prefab with this
        // exact name must sit under a Resources folder.
        bullet = (GameObject)Resources.Load("Bulletttt");
    }
    void Update()
    {
        if (isFire)
        {
            if (Physics.Raycast(transform.position, transform.forward, out hit, 90f))
            {
                Debug.DrawRay(transform.position, transform.forward * 90, Color.red);
                if (hit.collider.tag == "enemy")
                {
                    HitPosition = hit.point;
                }
            }
           
            // The flag is cleared whether or not the ray hits, so each click yields at most one
            // raycast.
            isFire = false;
        }
    }
    public void FireBtnClick()
    {
        // Clicks before gameStart becomes true are ignored entirely.
        if (Constants.gameStart) {
            isFire = true;
            spark.SetActive(true);
            StartCoroutine(DisableSpark());
            StartCoroutine(ChangeSprite());
            sound.FireSound();
            StartCoroutine(DelayedShot(0.05f));
        }
    }
    IEnumerator DisableSpark()
    {
        yield return new WaitForSeconds(0.09f);
        spark.SetActive(false);
    }
    IEnumerator DelayedShot(float delay)
    {
        yield return new WaitForSeconds(delay);
        instantiatedBullet = (GameObject)Instantiate(bullet, bulletFirePosition.position, bulletFirePosition.rotation);
        // TransformDirection turns the local forward vector of length 100 into world space, so the
        // bullet moves at 100 units per second along the fire position's forward axis.
        instantiatedBullet.GetComponent<Rigidbody>().velocity = bulletFirePosition.TransformDirection(Vector3.forward * 100f);
        StopCoroutine("DelayedShot");
    }
    IEnumerator ChangeSprite()
    {
        // The pressed sprite stays for 0.1 s, slightly longer than the 0.09 s spark.
        fireBtn.GetComponent<Image>().sprite = firePressed;
        yield return new WaitForSeconds(0.1f);
        fireBtn.GetComponent<Image>().sprite = fireSprite;
    }
}
