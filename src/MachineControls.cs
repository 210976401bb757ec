	/*
	 * Moves a jointed machine from on-screen buttons: each frame while the left mouse button is
	 * held, the name of the selected UI object picks an arm and a direction. Arms 0 to 2 turn
	 * about local x. Up, Left and U2 turn toward Vector3.left while the rotation's x stays above
	 * that arm's clampUpperValues entry. Down, Right and D2 turn the other way while x stays below
	 * clampLowerValues. BR and BL spin arm 3 about y without a limit. Movement starts the sounds
	 * AudioSource unless it is already playing.
	 */
	using UnityEngine;
	using UnityEngine.EventSystems;

	public class MachineControls : MonoBehaviour

	{
		public Transform[] arms;
		private float clamp;
		public float[] clampUpperValues;
		public float[] clampLowerValues;
		public float turnSpeed;
		private  AudioSource machineAudio;

		// Use this for initialization
		void Start () {
			if(arms.Length>2)
			{
				// Arm 2 gets its BoxCollider two seconds after Start, and only when at least three
				// arms are assigned.
				Invoke ("AddCollider", 2f);
			}

			machineAudio = GameObject.Find ("sounds").GetComponent<AudioSource> ();
		}

		void AddCollider()
		{
			arms [2].gameObject.AddComponent<BoxCollider> ();
		}

		// Update is called once per frame
		void Update () {
			if(Input.GetMouseButton(0) && EventSystem.current.currentSelectedGameObject!=null)
			{
				if (EventSystem.current.currentSelectedGameObject.name == "Up" ) {
					// localRotation.x is the quaternion component, not degrees: for a turn about x
					// alone it equals sin(angle/2), so 0.5 means 60 degrees.
					clamp = arms[0].localRotation.x;
					if (arms.Length>0 && clamp >clampUpperValues[0] && clampUpperValues.Length>0) {
						// Speed is in degrees per second; with turnSpeed 30 at 60 frames per
						// second each frame turns 0.5 degrees.
						arms [0].Rotate (Vector3.left * turnSpeed * Time.deltaTime);

						if (machineAudio != null && !machineAudio.isPlaying) {
							machineAudio.Play ();
							Debug.LogError (";sfjkasjafasdjfpsadj");
						}
					}

				}
				if (EventSystem.current.currentSelectedGameObject.name == "Down" ) {

					clamp = arms[0].localRotation.x;
					if (arms.Length>0 && clamp <clampLowerValues[0] && clampLowerValues.Length>0) {
						arms [0].Rotate (Vector3.right * turnSpeed * Time.deltaTime);

						if (machineAudio != null && !machineAudio.isPlaying) {
							machineAudio.Play ();
							Debug.LogError (";sfjkasjafasdjfpsadj");
						}
					}
				
				}

				if(EventSystem.current.currentSelectedGameObject.name=="Right"){

					clamp = arms[1].localRotation.x;
					if (arms.Length>1 && clamp < clampLowerValues[1] && clampLowerValues.Length>1) {
						arms [1].Rotate (Vector3.right * turnSpeed * Time.deltaTime);
						if (!machineAudio.isPlaying)
							machineAudio.Play ();
					}

				}

				if(EventSystem.current.currentSelectedGameObject.name=="Left"){

					clamp = arms[1].localRotation.x;


					if (arms.Length>1 && clamp > clampUpperValues[1] && clampUpperValues.Length>1) {
						arms [1].Rotate (Vector3.left * turnSpeed * Time.deltaTime);
						if (!machineAudio.isPlaying)
							machineAudio.Play ();

					}

				}

				if (EventSystem.current.currentSelectedGameObject.name == "D2") {

					clamp = arms[2].localRotation.x;

					if (arms.Length>2 && clamp < clampLowerValues[2] && clampLowerValues.Length>2) {
						arms [2].Rotate (Vector3.right * turnSpeed * Time.deltaTime);
						if (!machineAudio.isPlaying)
							machineAudio.Play ();

					}
				
				}

				if (EventSystem.current.currentSelectedGameObject.name == "U2") {

					if (clampUpperValues.Length>2) {
						clamp = arms [2].localRotation.x;

						if (arms.Length > 2 && clamp > clampUpperValues [2]) {
							arms [2].Rotate (Vector3.left * turnSpeed * Time.deltaTime);
							if (!machineAudio.isPlaying)
								machineAudio.Play ();
						}
					}

				}
				if (EventSystem.current.currentSelectedGameObject.name == "BR" && arms.Length>3) {
					arms [3].Rotate (Vector3.up * turnSpeed * Time.deltaTime);
					if (!machineAudio.isPlaying)
						machineAudio.Play ();
				}
				if (EventSystem.current.currentSelectedGameObject.name == "BL" && arms.Length>3) {
					arms [3].Rotate (Vector3.down * turnSpeed * Time.deltaTime);
					if (!machineAudio.isPlaying)
						machineAudio.Play ();

				}


			}
		}
	}
