/*
 * Runs a one-time tutorial the first time msp.littleLife() returns true. It slows time, reveals
 * the medicine and arrow, and fades in a dark curtain. When tutorComplete is set, it restores
 * everything, records the PlayerPrefs key and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class MedicineTutorial : MonoBehaviour
{
	public MSPFps msp;
	public GameObject medicine;
	public GameObject arrow;
	public bool tutorActive;
	public bool tutorComplete;
	public tk2dSprite curtain;
	
	bool _dontUse;
	bool _curtainShowed;
	void Start()
	{
		// The saved key makes the tutorial appear only once across sessions.
		if(PlayerPrefs.HasKey("MedicineTutorial"))
		{
			Destroy(this.gameObject);
			return;
		}
		_curtainShowed = false;
		_dontUse = true;
		tutorComplete = false;
		tutorActive = false;
		medicine.SetActive(false);
	}
	void Update()
	{
		if(tutorComplete)
		{
			StopAllCoroutines();
			curtain.transform.localPosition = new Vector3(0, 4000, -1);
			medicine.gameObject.transform.localPosition += new Vector3(0, 0, 2);
			arrow.SetActive(false);
			Time.timeScale = 1f;
			PlayerPrefs.SetInt("MedicineTutorial", 1);
			Destroy(this.gameObject);
		}
	if(msp.littleLife() && !tutorActive)
		{
			Time.timeScale = 0.15f;
			tutorActive = true;
			medicine.SetActive(true);
			arrow.SetActive(true);
		}
		if(tutorActive && !_curtainShowed)
		{
			_curtainShowed = true;
			// This z shift is undone by the +2 applied on completion.
			medicine.gameObject.transform.localPosition -= new Vector3(0, 0, 2);
			StartCoroutine(ShowCurtain(0.2f, 0f, 1f, 0.9f));
		}
	}
	
	public IEnumerator ShowCurtain(float time, float from, float to, float koef)
	{
		curtain.transform.localPosition = new Vector3(0, 163, -1);
		float delta = to - from;
		float t = 0;
		while(t < time)
		{
			float nt = Mathf.Clamp01(t / time);
			// Sine easing: with time 0.2, from 0, to 1 and koef 0.9, alpha is sin(π/4) × 0.9 ≈
			// 0.64 at t = 0.1 and ends at 0.9.
			nt = Mathf.Sin(nt * Mathf.PI * 0.5f);
			curtain.color = new Color(0,0,0, (from + nt*delta) * koef);
			yield return 0;
			t += tk2dUITime.deltaTime;
		}
		curtain.color = new Color(0,0,0, to*koef);
		yield return 0;
		// Only a fade-out parks the curtain off-screen afterward.
		if(from > to)
			curtain.transform.localPosition = new Vector3(0, 4000, -1);
	}
}
