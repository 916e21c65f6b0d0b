using UnityEngine;
using DG.Tweening;

public class MC_AutoRotate : MonoBehaviour {



  

    public Vector3 rotation;


    // Update is called once per frame
    void Update () {
        // Rotation is in degrees per second, so (0, 90, 0) turns a quarter turn each second.
        transform.Rotate(rotation * Time.deltaTime);

    }
}
