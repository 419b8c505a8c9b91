/*
 * Loads the scene at build index 2 in the background, widening the bar with load progress until
 * the scene may activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingBar_AT : MonoBehaviour {

	AsyncOperation ao;
	public GameObject bar;

	// Use this for initialization
	void Start () {

		// WaitForSeconds runs in scaled time, so a zero time scale would stall the delay below.
		Time.timeScale = 1;
		bar.transform.localScale = new Vector3 (0f, 1f, 1f);
		StartCoroutine(loadLevelProgress());

	}

	public IEnumerator loadLevelProgress() {

		yield return new WaitForSeconds (0.5f);
		ao = SceneManager.LoadSceneAsync (2);
		Debug.Log (ao.progress);
		ao.allowSceneActivation = false;

		while (!ao.isDone)
		{

			bar.transform.localScale = new Vector3( ao.progress, 1f, 1f);

			// With activation held back, progress stops at 0.9 and isDone stays false, so only
			// this branch ends the loop.
			if ( ao.progress >= 0.9f)
			{

				bar.transform.localScale = new Vector3( 1f, 1f, 1f);
				ao.allowSceneActivation = true;

			}

		yield return null;
		}
		Debug.Log (ao.progress);
		yield return null;
	}

}
