using UnityEngine;

namespace Examples {
	public class TwoDPlayerControl : MonoBehaviour {

		[HideInInspector]
		public bool facingRight = true;			// For determining which way the player is currently facing.
	}
}
