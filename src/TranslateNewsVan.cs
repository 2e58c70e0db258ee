/*
 * Translates the object along its local forward axis at speed per second, -8 by default, only
 * while collision.checkAnimation and CountDown.check_count_over are true.
 */
using UnityEngine;

public class TranslateNewsVan : MonoBehaviour {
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
        // Tags are compared as strings; an object tagged neither Bus nor Car leaves speed and the
        // timer unchanged.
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
