using UnityEngine;

namespace Examples {
	public class TwoDGun : MonoBehaviour {

		public Rigidbody2D rocket;				// Prefab of the rocket.
		public float speed = 20f;				// The speed the rocket will fire at.

		TwoDPlayerControl playerCtrl;			// Reference to the PlayerControl script.
		Animator anim;					// Reference to the Animator component.


		/// <summary>
		/// The Animator and TwoDPlayerControl live on the root object, not on the gun itself.
		/// </summary>
		void Awake()
		{
			// Setting up the references.
			anim = transform.root.gameObject.GetComponent<Animator>();
			playerCtrl = transform.root.GetComponent<TwoDPlayerControl>();
		}


		void Update () {
			// If the fire button is pressed...
			if (TouchControlsKit.TCKInput.GetAction("shootButton",TouchControlsKit.EActionEvent.Down)) {
				// ... set the animator Shoot trigger parameter.
				anim.SetTrigger("Shoot");


				// If the player is facing right...
				if(playerCtrl.facingRight)				
				{
					// ... instantiate the rocket facing right and set it's velocity to the right. 
					Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(Vector3.zero));
					bulletInstance.velocity = new Vector2(speed, 0);
				}
				else
				{
					// Otherwise instantiate the rocket facing left and set it's velocity to the left.
					Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,180f)));
					// The 180-degree turn about z points the rocket left; the negative velocity
					// alone makes it travel left.
					bulletInstance.velocity = new Vector2(-speed, 0);
				}
			}
		}
	}
}
