/*
 * Breaks apart on contact with a "ruota"-tagged collider: it detaches its hinge, hides its sprite,
 * spawns PezzoBlood at its pose, raises GameManager and Audiomanager flags and destroys itself.
 * Landing on a "spugna" collider starts a countdown in Update; when targetTime runs out, NotDead
 * is cleared so the wheel no longer kills, and a coroutine raises completion flags 0.1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Blood : MonoBehaviour
{
    public Transform PezzoBlood;
    public static int blood;
    public static int Ok;
    public static int Spugnaok;
    public static bool Alive;
    public static bool NotDead;
    public float speed;
    public bool timerGo;
    public float targetTime = 2.0f;
    // Start is called before the first frame update
    void Start()
    {
        Ok = 1;
        Alive = true;
        NotDead = true;
        Spugnaok = 1;
        speed=1f;
    }

    void  OnTriggerEnter2D(Collider2D other)
    {
        // Ok, Alive and NotDead are static, so they are shared by all instances and reset only in
        // Start.
        if (other.transform.tag == "ruota" && Ok == 1 && Blood.Alive && Blood.NotDead)
        {
            Ok = 0;
            Debug.Log("blood dead");
            GetComponent<HingeJoint2D>().connectedBody = null;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            Instantiate(PezzoBlood, transform.position, transform.rotation);
            blood = 1;
            GameManager.ContattoMorto = 1;
            Alive = false;
            Audiomanager.Cracked = 1;
            Destroy(gameObject);
        }

        if (other.transform.tag == "spugna" && Spugnaok == 1)
        {
            Spugnaok = 0;
            Debug.Log("atterato nella spugna");
            timerGo = true;
            Audiomanager.MaterassoAudio = 1;

        }
    }
    public void timer()
    {
        StartCoroutine(DestroyCompleted());

    }

    IEnumerator DestroyCompleted()
    {
        yield return new WaitForSeconds(0.1f);

        GameManager.GeneraTextCompleted = 1;
        Audiomanager.AudioCompleted = 1;
        Debug.Log("Completato text");
    }

    void Update()
    {

        if (timerGo)
        {
            // Example: with speed 1 and targetTime 2 the countdown lasts about two seconds; speed
            // 2 halves it.
            targetTime -= Time.deltaTime * speed;

            if (targetTime < 0f)
            {
                targetTime = 0f;
                NotDead = false;
                timer();
                timerGo=false;
            }


        }
    }
}
