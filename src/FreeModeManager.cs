/*
 * Runs a timed free-drive session. Awake enables one random spawn point, Start sets up the
 * countdown text and a non-spatial AudioSource, and while timeLimit is set each Update ticks a
 * minutes:seconds clock down on _text. At zero, TimeFailed plays the loss clip, shows the finish
 * menu, disables the controls and ParkingManager, freezes the Player rigidbody, and calls
 * ad.ad_instance.showDefaultAd one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FreeModeManager : MonoBehaviour {
	public GameObject[] Vehicle;
	public GameObject[] SpwanPoint;

	private int position;



	public Text _text;
	public float minutes;
	public GameObject FinishMenu;
	public Text Coins_Text;
	public GameObject TimerCountMen;
	public GameObject Controller;

	float endTime;
	public Text CountDownText;

	public AudioClip clipSucces;
	public AudioClip clipLost;
	private AudioSource As;

	public bool timeLimit= false;

	public GameObject TimeDownMenu;

	public int check_points;

	public static FreeModeManager FreeMode_Instance;

	public float seconds = 59f;

	void Awake()
	{
		if (!FreeMode_Instance) 
		{
			FreeMode_Instance = this;
		}



		// Integer Range excludes the upper bound, so indices 0 to 10 come out and SpwanPoint needs
		// at least eleven entries.
		position = Random.Range (0, 11);
		SpwanPoint [position].SetActive (true);

	}


	IEnumerator Start () 
	{
		if(timeLimit)
			TimeDownMenu.SetActive(true);
		else
			TimeDownMenu.SetActive(false);

		endTime = Time.time + 4.0f;
		CountDownText.text = "3";



		// As only exists after Start, so TimeFailed must not run before it.
		As = gameObject.AddComponent<AudioSource>();
		As.spatialBlend = 0.0f;
		As.playOnAwake = false;
		As.loop	= false;


		yield return new WaitForSeconds(0.03f);



	}


	void Update()
	{
		if (timeLimit) 
		{
			TimeDown ();
		}

	} 

	public void TimeFailed()
	{
		// The time-out ends the time limit, so it happens once.
		timeLimit = false;
		As.clip = clipLost;
		As.Play();
		FinishMenu.SetActive(true);
		TimerCountMen.SetActive (false);
		CountDownText.gameObject.SetActive(false);
		Controller.SetActive(false);
		GetComponent<ParkingManager> ().enabled = false;
		_text.text = "00:00";
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic=true;


	
		StartCoroutine (DelayAD ());



	}


	IEnumerator DelayAD() {
		yield return new WaitForSeconds (1f);
		ad.ad_instance.showDefaultAd ();
	}

	public void TimeDown()
	{

		// At a minute boundary the seconds refill to 59 and one minute is taken off, so 1:00
		// becomes 0:59. With no minutes left, both are pinned to zero and the check below ends the
		// run.
		if (seconds <= 0) 
		{

			seconds = 59;

			if (minutes >= 1) 
			{
				minutes -= 1;
			}
			else
			{
				minutes = 0;
				seconds=0;
				_text.text = minutes.ToString("f0") +":"+"0"+ seconds.ToString("f0")  ;
			}

		}
		else  
		{  
			seconds -= Time.deltaTime;


			string minCheck;
			string secCheck;


			if(minutes<10)
			{
				minCheck = "0"+ minutes.ToString();
			}
			else
			{
				minCheck = minutes.ToString();
			}
				


			// Seconds are floored for display, so 9.7 shows as "09".
			if(seconds<10)
			{
				secCheck = "0"+Mathf.FloorToInt (seconds).ToString();
			}
			else
			{
				secCheck = Mathf.FloorToInt (seconds).ToString();
			}


			_text.text = minCheck + ":" + secCheck;
		       

		}  

	


		if (minutes <= 0 && seconds <= 0) {
			TimeFailed ();
		}

	}








}
