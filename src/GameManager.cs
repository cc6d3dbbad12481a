/*
 * Runs a two-player level where only one player is active at a time, chosen by checkMove, which
 * Space or btnChangeMove toggles. On-screen buttons set held flags, and FixedUpdate turns them
 * into movement calls on the player that was chosen when the button went down. FixedUpdate also
 * keeps the active player inside the camera's horizontal view. Update watches for three outcomes:
 * a destroyed player means a loss; both players past pointSetWin after checkWin is armed means a
 * win; checkWinAfterCubDown starts a delayed check. Outcomes show panels on GameManagerDemo,
 * request interstitial ads and usually freeze time with timeScale 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SDK.Api;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Set by the first GameManager to wake, and later ones leave it unchanged; the players read
	/// checkMove and checkWin through it.
	/// </summary>
	public static GameManager instance;
	/// <summary>
	/// True means red is active and false means blue; this picks the target of the buttons, jump
	/// and the viewport clamp, and bluePlayer reads the keyboard only when it is false.
	/// </summary>
	public bool checkMove;
	public int count;
	public bool checkWin;
	public Transform pointSetWin;
	public redPlayer _redPlayer;
	public bluePlayer _bluePlayer;
	public GameObject _maincamera;
	public GameObject _camera;

	public bool checkUSungShoot;
	public bool checkUSungShootLoop;
	public bool iswin;
	public bool isgameover;
	public bool checkWinAfterCubDown;
	public bool check1in2;
	public bool checkCupMoveRight;
	/*title ads*/
	public InterstitialAdControl adsgamewin;
	public InterstitialAdControl adsgameover;
	public InterstitialAdControl adsbacktomenu;
	public bool _adsWin;
	public bool _adsGameover;
	public bool _adsBacktomenu;
	public Vector3 _dir;
	// Use this for initialization

	void Awake ()
	{
		if (instance != null) {
			return;
		}
		instance = this;
	}

	void Start ()
	{
		/*title ads*/
		adsgamewin = new InterstitialAdControl ();
		adsgameover = new InterstitialAdControl ();
		adsbacktomenu = new InterstitialAdControl ();

		if (SceneManager.GetActiveScene ().buildIndex >= 2) {
			Debug.Log ("at");
			AudioControl.Instance.OpenSound ("out");
		}
		check1in2 = false;
		checkUSungShoot = false;
		checkUSungShootLoop = false;
		checkWin = false;
		checkMove = true;
		checkCupMoveRight = true;
		// Needs scene objects named exactly redPlayer and bluePlayer; a missing one makes Find
		// return null and the GetComponent call throw.
		_redPlayer = GameObject.Find ("redPlayer").GetComponent<redPlayer> ();
		_bluePlayer = GameObject.Find ("bluePlayer").GetComponent<bluePlayer> ();
	}

	// Update is called once per frame
	void Update ()
	{
		// A destroyed player compares equal to null through Unity's overloaded ==. Losing either
		// player starts the lose panel once, guarded by isgameover, and ends every later frame here.
		if (_redPlayer == null && isgameover == false || _bluePlayer == null && isgameover == false || (_redPlayer == null && _bluePlayer == null && isgameover == false)) {
			StartCoroutine (_displayPanelLose ());
			isgameover = true;
			return;
		}
		if (_redPlayer == null || _bluePlayer == null) {
			return;
		}

		changeMove ();


		// checkWin is armed when either player touches pointEnd. Winning then needs both players past
		// pointSetWin on x, and iswin ensures it starts once.
		if (checkWin == true) {
			if (_redPlayer.transform.position.x > pointSetWin.transform.position.x) {
				if (_bluePlayer.transform.position.x > pointSetWin.transform.position.x && iswin == false) {
					StartCoroutine (setgamewin ());
					iswin = true;
				}
			}
		}
		// Cleared at once, so each setting starts the five-second check only one time.
		if (checkWinAfterCubDown == true) {
			StartCoroutine (setgameOver ());
			checkWinAfterCubDown = false;
		}
	}

	public void changeMove ()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			checkMove = !checkMove;
		}
			

	}

	public void replay ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}



	/// <summary>
	/// WaitForSeconds counts scaled time, so this check never resumes if time was frozen during the
	/// wait.
	/// </summary>
	private IEnumerator setgameOver ()
	{
		yield return new WaitForSeconds (5f);
		if (_redPlayer.transform.position.x > pointSetWin.transform.position.x) {
			if (_bluePlayer.transform.position.x > pointSetWin.transform.position.x && iswin == false) {
				GameManagerDemo.Instance.WinPanel.SetActive (true);
				iswin = true;
				Time.timeScale = 0;
				yield break;
			}
		}
		// Loses when at least one player is strictly left of pointSetWin; the win branch above
		// shows no ad.
		if (_redPlayer.transform.position.x > pointSetWin.transform.position.x && _bluePlayer.transform.position.x < pointSetWin.transform.position.x && isgameover == false	|| _redPlayer.transform.position.x < pointSetWin.transform.position.x && _bluePlayer.transform.position.x > pointSetWin.transform.position.x && isgameover == false || _redPlayer.transform.position.x < pointSetWin.transform.position.x && _bluePlayer.transform.position.x < pointSetWin.transform.position.x && isgameover == false) {
			GameManagerDemo.Instance.LosePanel.SetActive (true);
			adsgameover.loadAndShowAds ("game_over");
			isgameover = true;
			Time.timeScale = 0;
		}
	}

	private IEnumerator setgamewin ()
	{
		GameObject.Find ("cubDownLv1").gameObject.GetComponent<Rigidbody2D> ().gravityScale = 0.5f;
		AudioControl.Instance.OpenSound ("vedich");
		yield return new WaitForSeconds (2f);
		// Time is frozen only after the wait, because a scaled-time wait at timeScale 0 would
		// never finish and the panel would not show.
		Time.timeScale = 0f;
		adsgamewin.loadAndShowAds ("win_game");
		GameManagerDemo.Instance.WinPanel.SetActive (true);
	}

	/// <summary>
	/// Lose path for a destroyed player; it waits one second and, unlike setgameOver, leaves time
	/// running.
	/// </summary>
	private IEnumerator _displayPanelLose ()
	{
		instance.checkUSungShoot = false;
		yield return new WaitForSeconds (1f);
		adsgameover.loadAndShowAds ("game_over");
		GameManagerDemo.Instance.LosePanel.SetActive (true);
	}


	void FixedUpdate ()
	{
		if (_redPlayer == null || _bluePlayer == null) {
			return;
		}

		// Held flags move the player on each physics step, so distance per second stays the same
		// whatever the frame rate.
		if (checkMoveRedPlayerLeft) {
			_redPlayer.btnLeft ();
		}
		if (checkMoveRedPlayerRight) {
			_redPlayer.btnRight ();
		}
		if (checkMoveBluePlayerLeft) {
			_bluePlayer.btnLeft ();
		}
		if (checkMoveBluePlayerRight) {
			_bluePlayer.btnRight ();
		}

		if (checkMove) {
			_redPlayer._set ();
		} else {
			_bluePlayer._set ();
		}
	}

	/// <summary>
	/// Held-button state: btnLeft or btnRight sets the flag for the active player and clears the
	/// other player's flag, and each stays true until _upBtutton clears all four.
	/// </summary>
	public bool checkMoveRedPlayerLeft, checkMoveBluePlayerLeft, checkMoveRedPlayerRight, checkMoveBluePlayerRight;

	public void btnLeft ()
	{
		if (checkMove) {
			checkMoveRedPlayerLeft = true;
			checkMoveBluePlayerLeft = false;
		} else {
			checkMoveBluePlayerLeft = true;
			checkMoveRedPlayerLeft = false;
		}
	}

	public void btnRight ()
	{
		if (checkMove) {
			checkMoveRedPlayerRight = true;
			checkMoveBluePlayerRight = false;
		} else {
			checkMoveBluePlayerRight = true;
			checkMoveRedPlayerRight = false;
		}
	}

	public void btnChangeMove ()
	{
		checkMove = !checkMove;
	}

	public void _upBtutton ()
	{
		checkMoveBluePlayerLeft = false;
		checkMoveBluePlayerRight = false;
		checkMoveRedPlayerLeft = false;
		checkMoveRedPlayerRight = false;
	}

	public void btnJump ()
	{
		// The sound plays on every press; the player's own btnJump decides whether a jump happens.
		AudioControl.Instance.OpenSound ("jump");
		if (checkMove) {
			_redPlayer.btnJump ();
		} else {
			_bluePlayer.btnJump ();
		}
	}
}
