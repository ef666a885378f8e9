/*
 * Enlarges a coin reward label, counts "+N Coins" up in steps of 10 to the given amount, then
 * restores its scale and nearly stops game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LetterTyping : MonoBehaviour {

	public Text MyText;

	public void startPrinting(int temp)
	{
		StartCoroutine (StartTextAnimation(temp));
	}
		

	IEnumerator StartTextAnimation(int loopLength)
	{
		yield return new WaitForSeconds (0.005f);

		MyText.gameObject.transform.localScale = new Vector3(1.4f,1.4f,1.4f);

		// Steps of 10 stop at the last multiple not over loopLength, so 45 ends on "+40".
		for(int i = 0; i <= loopLength; i+=10)
		{
			MyText.text = "+" + i.ToString()+" Coins ";
			yield return new WaitForSeconds (0.0008f);
		}
		MyText.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		Time.timeScale = 0.0000001f;

	}
		
}
