/*
 * Creates every robot at start, each hidden at a randomly picked spawn point, then shows them one
 * at a time at a fixed rate until maxNumberOfBirth have appeared.
 */
using UnityEngine;

public class LevelSurviveTime : MonoBehaviour {
	
	public float birthCount;
	public GameObject RobotPrefub;
	public int maxNumberOfBirth;
	
	public GameObject[] pointOfBirth;
	
	private int numberOfBirth;
	private TimeScript timeScript;
	private float prevBirth;
	private GameObject[] _robots;
	
	void Start () {
		numberOfBirth = 0;
		prevBirth = Time.time;
		_robots = new GameObject [maxNumberOfBirth+1];
		for (int i = 0; i < maxNumberOfBirth; i++) {
			int k = Random.Range(0, pointOfBirth.Length);
			_robots[i] = Instantiate(RobotPrefub,pointOfBirth[k].transform.position, pointOfBirth[k].transform.rotation) as GameObject;
			_robots[i].SetActive (false);
		}
	}
	
	void Update () {
		// birthCount is births per second: with 2, a robot is shown once more than 0.5 s has
		// passed since the last one. Robots are shown in array order. A birthCount of 0 makes the
		// gap infinite, so no robot ever appears.
		if ((numberOfBirth < maxNumberOfBirth) && (Time.time - prevBirth > 1/birthCount)){
			
			_robots[numberOfBirth].SetActive (true);
			
			prevBirth = Time.time;
			
			numberOfBirth += 1;
		}
		
	}
	
}
