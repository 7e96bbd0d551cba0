/*
 * Drives an Animator from the keyboard. W sets Speed to 1. A and D turn the object about Y at 25
 * degrees per second and set Speed to -1. No key also sets -1.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour
{
  
    Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.SetFloat("Direction", -1f);
        anim.SetFloat("Speed", -1f);

    }

    // Update is called once per frame
    void Update()
    {

        // The keys are checked in order, so holding W blocks turning with A or D.
        if (Input.GetKey(KeyCode.W))
        {
            anim.SetFloat("Speed", 1f);

        }
        else if (Input.GetKey(KeyCode.A))
        {
            transform.Rotate(0, -(Time.smoothDeltaTime * 25), 0);
            anim.SetFloat("Speed", -1f);
        }
        else if (Input.GetKey(KeyCode.D))
        {

            transform.Rotate(0, Time.smoothDeltaTime * 25, 0);
            anim.SetFloat("Speed", -1f);
        }
        else
        {
            anim.SetFloat("Speed", -1f);

        }



    }


}
