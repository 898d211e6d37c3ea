/*
 * Switches the Animator bool "Menu" to choose the camera's animation: true at Start and in
 * PlayMainMenuAnimation, false in PlayGarageAnimation.
 */
using UnityEngine;

public class CameraAnimator : MonoBehaviour {

    Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        anim.SetBool("Menu", true);
	}
	
    public void PlayGarageAnimation()
    {
        anim.SetBool("Menu", false);
    }
    public void PlayMainMenuAnimation()
    {
        anim.SetBool("Menu", true);
    }
}
