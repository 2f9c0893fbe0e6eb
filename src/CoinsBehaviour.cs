/*
 * Spins a pickup every frame and can sway it across x. A coin that meets the player's PowerRange
 * trigger while the player is in the Magnet state is pulled toward the player. OnEnable restores
 * the local position cached in Awake, so a re-enabled object starts again at its original spot and
 * stops moving.
 */
using UnityEngine;

public class CoinsBehaviour : MonoBehaviour {
	private Transform _transform;
	private Transform _playerTransform;
	public bool moveLeftRight;
	public Vector3 rotatationAxis;
	public bool isActivated;
	public bool isCoin;
	private MainScript mainScript;

	private Vector3 localPos;
	private bool move;
	private int startAngle;
	
	void Awake() {
		this._transform = transform;
		this.localPos = this._transform.localPosition;
		this._playerTransform = GameObject.Find("MainPlayer").transform;
		this.mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		// With int arguments the upper bound is excluded, so startAngle is 5 to 19; it shifts the
		// sine phase so coins do not sway in step.
		this.startAngle = Random.Range(5, 20);
	}

	void OnEnable () {
		this.move = false;
		this._transform.localPosition = this.localPos;
	}

	void Update () {
		this._transform.Rotate(rotatationAxis * Time.deltaTime * 200f);

		#region Move the coins towards the player when he has magnet
		if(this.move)
			this._transform.position = Vector3.Lerp(this._transform.position, this._playerTransform.position, Time.deltaTime * 10.0f);
		#endregion

		#region Make the Coins sway from Left to Right  
		// World x becomes 3·sin(5(t+startAngle)), a swing of ±3 units, and it overwrites the x
		// produced by the magnet lerp above.
		if(this.moveLeftRight)
			this._transform.position = new Vector3(Mathf.Sin((Time.time + this.startAngle) * 5 ) * 3, this._transform.position.y, this._transform.position.z);
		#endregion 
	}

	void OnTriggerEnter(Collider col){
		// All three conditions are checked only at the moment of entry; once move is set it stays
		// true until the next OnEnable.
		if(this.isCoin && col.tag == "PowerRange" && this.mainScript.playerState == PlayerState.Magnet){
			this.move = true;
		}
	}

}
