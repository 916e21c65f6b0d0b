/*
 * Plays a timed intro once per scene start: after 7 seconds the ground car and its camera give way
 * to the converter, 1.5 seconds later to the flying car and its camera, and after 6 more seconds
 * the enemy spawner runs for 3 seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MainMenuLive : MonoBehaviour {
    public GameObject groundcar;
    public GameObject converter;
    public GameObject groundcam;
    public GameObject flyingcarcam;
    public GameObject flyingcar;
    public GameObject enemyspawner;
    // Use this for initialization
    void Start () {
        StartCoroutine(SceneStart());
	}
	
    IEnumerator SceneStart()
    {
        yield return new WaitForSeconds(7f);
        groundcar.SetActive(false);
        converter.SetActive(true);
        groundcam.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        converter.SetActive(false);
        flyingcar.SetActive(true);
        flyingcarcam.SetActive(true);
        yield return new WaitForSeconds(6f);
        // Keeps the car's current pitch and yaw but sets its roll to zero.
        flyingcar.transform.localRotation = Quaternion.Euler(flyingcar.transform.eulerAngles.x, flyingcar.transform.eulerAngles.y, 0f);
        enemyspawner.SetActive(true);
        yield return new WaitForSeconds(3f);
        enemyspawner.SetActive(false);
    }
}
