/*
 * Sets the Animator idle flag from another object's rigidbody speed, and shoves this object back
 * while it overlaps colliders tagged obs.
 */
using UnityEngine;

public class playerspeed : MonoBehaviour
{
    float speed;
    public GameObject player;
    private Animator anim;
    bool isenter;

    void Start()
    {
        this.isenter = false;
        this.anim = GetComponent<Animator>();
    }

    void Update()
    {
        this.speed = player.rigidbody.velocity.magnitude;       
		
        // Only an exactly stopped body counts as idle; any motion clears it.
        if (this.speed == 0) 
		{			
            this.anim.SetBool("Isidle", true);
        }
        else if (this.speed > 0) 
		{
            this.anim.SetBool("Isidle", false);
        }
		else if (this.speed <0.1) 
		{
			this.anim.SetBool("isrun",true);
		}
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "obs")
        {
            Debug.Log("Dog ENters");
            // Translate defaults to local space, so this steps one unit along the object's own
            // negative z.
            transform.Translate(0f, 0f, -1f);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "obs")
        {
            Debug.Log("Dog ENters");
            transform.Translate(0f, 0f, -1f);
        }
    }
}
