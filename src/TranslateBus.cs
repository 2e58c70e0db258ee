/*
 * Moves the object along its local forward axis at speed units per second, but only while
 * collision.checkAnimation and CountDown.check_count_over are both true, so the default -8 drives
 * it backward.
 */
using UnityEngine;

public class TranslateBus : MonoBehaviour {
    private float timer;
    private float timerMax;
    private bool resetSpeed;

    public float speed = -8;

    void Start(){
        speed = -8;
        resetSpeed = false;
        timerMax = 2f;
    }

    void Update () {
        if (resetSpeed) {
            timer += Time.deltaTime;

            // The timer starts at the first Bus or Car trigger and later triggers do not restart
            // it, so -8 returns 2 s after the first one.
            if (timer >= timerMax) {
                speed = -8;
                timer = 0;
                resetSpeed = false;            
            }
        }
     
           if (collision.checkAnimation&&CountDown.check_count_over==true) {        
            transform.Translate (Vector3.forward * speed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Bus") {            
            speed = 0f;
            resetSpeed = true;                     
        }
        else if (other.gameObject.tag == "Car") {            
            speed = -6f;
            resetSpeed = true;                      
        }
    }
}
