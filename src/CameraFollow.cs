/*
 * Keeps the camera trailing the player at a fixed height and distance, pinned to x = 0 with a
 * fixed downward tilt, and drags a background transform along in depth. Start finds the game
 * manager and the player by name and snaps the camera into place. Update then eases the camera
 * each frame until the game state is GameOver, adding a decaying random shake while
 * startCameraShake is true.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	private GameObject player;
	private Vector3 offset;
	private MainScript mainScript;
	private MovementScript movementScript;
	private Quaternion initialRotation;
	private Quaternion wantedRotation;
	private Vector3 temp;
	private Vector3 bgOffset;
	public Transform bgTransform;

	private Transform _transform;
	public Transform _playerTransform;
	private Vector3 wantedPosition;

	public bool startCameraShake;
	private float shakeAmount = 0.4f;
	private float shakeIntensity = 0.5f;
	private float decreaseFactor = 1.5f; 
	
	void Awake()
	{
		this._transform = transform;
	}

	// Use this for initialization
	void Start () {
		this.mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		this.player = GameObject.Find("MainPlayer");
		this.movementScript = this.player.GetComponent<MovementScript>();

		offset = new Vector3(0.0f, 15.0f, -5.0f);
		initialRotation = transform.rotation;
		// Only the z gap between the background and the camera is kept, so the background follows
		// the camera's depth while its x is pinned to 0 and its y is left alone.
		bgOffset = bgTransform.position - this._transform.position;
		bgOffset.x = 0.0f;
		bgOffset.y = 0.0f;
		this._transform.position = this._playerTransform.position + offset; 
	}
	
	// Update is called once per frame
	void Update () {
		if(this.mainScript.gameState != GameState.GameOver){
			bgTransform.position = new Vector3(0.0f, bgTransform.position.y, this._transform.position.z + bgOffset.z) ; 
			
			// A lerp factor of deltaTime*10 closes about a sixth of the gap per frame at 60 fps; x
			// is zeroed so the camera never follows sideways.
			temp = Vector3.Lerp(this._transform.position, this._playerTransform.position + offset, Time.deltaTime * 10.0f);
			temp.x = 0.0f;
			this._transform.position = temp;
			
			#region Static camera 
			this._transform.rotation = Quaternion.Euler(new Vector3(34.4f, 0.0f, 0.0f ));
			#endregion 

			#region Add Camera Shake on Colliding with a wrong object
			if(this.startCameraShake){
				CameraShake();
			}
			#endregion 
		}
	}
	
	#region Camera Shake
	void CameraShake(){
		// shakeAmount counts down at 1.5 per second, so the first shake (from 0.4) lasts about
		// 0.27 s; later shakes restart from 0.5 and last about 0.33 s.
		if(this.shakeAmount > 0){
			this._transform.position = this._transform.position + Random.insideUnitSphere * shakeIntensity;
			this.shakeAmount -= Time.deltaTime * this.decreaseFactor;
		}else{
			this.startCameraShake = false;
			this.shakeAmount = 0.5f;
		}
	}
	#endregion 
}
