/*
 * Moves between the main menu, level select and play. Start hides the bow and shows the menu
 * scene, Play and BackToMenu swap the two canvases, and Liv1 enters the level.
 */
using UnityEngine;
using System.Collections;

public class GameManagerControll: MonoBehaviour {
	
	public GameObject CanvasMenu;
	public GameObject CanvasLivelli;
	public GameObject Bow;
	public GameObject MenuScene;
	public Transform SpawnPoint;
	public Transform level1;
	void Start () {
		Bow.SetActive (false);
		MenuScene.SetActive (true);
	}

	public void Play()
	{
		CanvasMenu.SetActive (false);
		CanvasLivelli.SetActive (true);
	}
	public void Liv1()
	{
		CanvasMenu.SetActive (false);
		CanvasLivelli.SetActive (false);
		Bow.SetActive (true);
		MenuScene.SetActive (false);
		// Removes leftover objects tagged ragdoll and ragdoll2 before the level spawns.
		GameObject[] cos = GameObject.FindGameObjectsWithTag("ragdoll");
		foreach (GameObject eliminare in cos){
			Destroy(eliminare);
		}
		GameObject[] cos2 = GameObject.FindGameObjectsWithTag("ragdoll2");
		foreach (GameObject eliminare in cos2){
			Destroy(eliminare);
		}
		// Sets normal time flow, because a time scale of 0 would also stall the scaled wait in
		// WaitLiv1.
		Time.timeScale = 1;
		StartCoroutine (WaitLiv1 ());
	}

	IEnumerator WaitLiv1(){
		yield return new WaitForSeconds (2.0f);
		Instantiate(level1, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
	}

	public void BackToMenu()
	{
		CanvasMenu.SetActive (true);
		CanvasLivelli.SetActive (false);
	}
	void Update () {
	
	}
}
