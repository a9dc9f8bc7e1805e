/*
 * Controls the player character. While input is allowed it moves by joystick as the pointer is
 * held, and sets Param_Anim to 1 on press, 2 on release and 3 at the finish. Moving while
 * gamemanager.stopmovement is set shows the danger marker and schedules Die one second later. Die
 * turns the body into a ragdoll and reports a fail to canvasmanager. Touching a Finish trigger
 * ends the game and reports a win.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class player : MonoBehaviour
{
    public VariableJoystick variableJoystick;
    public Transform playerRig;
    public float playerSpeed = 5f;
    public Animator anim;
    public Rigidbody[] rbs;
    bool isDead;
    public GameObject bloodParticle;
    public GameObject popParticle;
    public GameObject danger;
    public TextMeshPro number;
    [Header("Shop")]
    public Transform hatsParent;

    private void Start()
    {
        // Collects every child Rigidbody and makes them kinematic with zero force, so the animator
        // drives the body until death.
        rbs = GetComponentsInChildren<Rigidbody>();
        AddForce(true,0);
        // The integer overload excludes the upper bound, so the label runs from 100 to 899.
        number.text = Random.Range(100,900).ToString();
        SetHats();
    }

    public void SetHats()
    {
        foreach(Transform t in hatsParent)
        {
            t.gameObject.SetActive(false);
        }
        // Everything is hidden first, then the stored index selects one child by position. The
        // default 0 shows the first child.
        int hatnumber = PlayerPrefs.GetInt("hat", 0);
        hatsParent.GetChild(hatnumber).gameObject.SetActive(true);
    }
    

    void Update()
    {
        if (!gamemanager.Instance.gameEnd && canvasmanager.Instance.startGame)
        {
            if (Input.GetMouseButton(0))
            {
                if(gamemanager.Instance.stopmovement && !isDead && !gamemanager.Instance.gameEnd)
                {
                    danger.SetActive(true);
                    // Die checks isDead, so only the first scheduled call that runs has any
                    // effect.
                    Invoke("Die", 1f);
                }

                if(!isDead)
                    Movement();
            }
        
            if (Input.GetMouseButtonDown(0))
            {
                anim.SetInteger("Param_Anim", 1);
                anim.SetTrigger("ChangeAnim");
            }

            if (Input.GetMouseButtonUp(0))
            {
                anim.SetInteger("Param_Anim", 2);
                anim.SetTrigger("ChangeAnim");
            }
        }
    }
    
    public void Run()
    {
        anim.SetInteger("Param_Anim",1);
        anim.SetTrigger("ChangeAnim");
    }

    public void AddForce(bool kinematic,float force)
    {
        foreach (Rigidbody rb in rbs)
        {
            if (kinematic)
            {
                rb.isKinematic = true;
            }
            else
            {
                rb.isKinematic = false;
            }
            // Pushes along the character's backward direction; with a force of 0 from Start this
            // does nothing.
            rb.AddForce(-transform.forward * force, ForceMode.Impulse);
        }
    }

    public void Die()
    {
        if (!isDead)
        {
            danger.SetActive(false);
            bloodParticle.SetActive(true);
            anim.enabled = false;
            AddForce(false, 10);
            playerSpeed = 0f;
            // Stops Movement in Update and makes any later Die call return.
            isDead = true;
            canvasmanager.Instance.Fail();
        }
    }

    public void Movement()
    {
        Vector3 dir = Vector3.forward * variableJoystick.Vertical + Vector3.right * variableJoystick.Horizontal;
        // Atan2 of (x, z) measures the heading from forward. For example, joystick right (1, 0)
        // gives 90° and straight up gives 0°.
        float angle = Mathf.Atan2(variableJoystick.Horizontal, variableJoystick.Vertical);

        playerRig.rotation = Quaternion.Euler(0, angle * Mathf.Rad2Deg, 0);

        // The direction keeps the joystick's magnitude, so a partial tilt moves more slowly.
        transform.Translate(dir * playerSpeed * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Finish")
        {
            anim.SetInteger("Param_Anim", 3);
            anim.SetTrigger("ChangeAnim");
            // Stops all input handling in Update, including the stopmovement death check.
            gamemanager.Instance.gameEnd = true;
            popParticle.gameObject.SetActive(true);
            playerSpeed = 0f;
            canvasmanager.Instance.Win();
        }
    }

}
