/*
 * Empty scene component: its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
