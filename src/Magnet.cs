using UnityEngine;

public class Magnet : MonoBehaviour
{
    //VARIABLES
    public static Transform player;
    public static float force = 12;
    public bool inRangeOfPlayer;
    public bool moveAllowed;
    
    // Start is called before the first frame update
    public virtual void Start()
    {
        // Static, so every magnet shares the player found by the last Start to run.
        player = GameObject.Find("Liquid 0").GetComponent<Transform>();
        if (PlayerPrefs.GetInt("UseMagnets") == 0)
        {
            // Only the particles are removed; the pull still applies.
            Destroy(GetComponent<ParticleSystem>());
        }
    }
    
    //WHEN COLLISIONS ARE UPDATED
    public void FixedUpdate()
    {
        //MOVES THE MAGNET TOWARD THE POSITION OF FORCE
        if(moveAllowed)
        {
            // Each axis gets the full force on its own, so a diagonal pull is about 17 (12 times
            // root 2). Equal coordinates push in the positive direction.
            if (player.position.x < GetComponent<Transform>().position.x)
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-force, 0), ForceMode2D.Force);
            
                
            else
                GetComponent<Rigidbody2D>().AddForce(new Vector2(force, 0), ForceMode2D.Force);
            
            
            if (player.position.y < GetComponent<Transform>().position.y)
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -force), ForceMode2D.Force);
            
                
            else
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, force), ForceMode2D.Force);
        }
    }

    //WHEN A TRIGGER STAYS IN ANOTHERS
    public virtual void OnTriggerStay2D(Collider2D t)
    {
        // The pull applies only while Liquid 0 stays inside this trigger.
        if (t.gameObject.name == "Liquid 0")
            moveAllowed = true;
    }

    //WHEN A TRIGGER EXIT ANOTHERS
    public virtual void OnTriggerExit2D(Collider2D t)
    {
        if (t.gameObject.name == "Liquid 0")
            moveAllowed = false;
    }
}
