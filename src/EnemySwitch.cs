/*
 * A trigger that turns an Enemy around when it touches an object tagged Wall, Floor or Spike. At
 * Start it takes the enemy from its parent or uses the assigned reference.
 */
using UnityEngine;

public class EnemySwitch : MonoBehaviour
{
    public GameObject enemy;
    public bool enemyIsParent;
    public bool basic;
    public static string enemyTypeNotValid = "Enemy type not specified or valid.";
    public GameObject lastCollision;

    public void Start()
    {
        if (enemyIsParent)
        {
            enemy = transform.parent.gameObject;
        }
        else {
            if (enemy == null)
            {
                Debug.LogError(enemyTypeNotValid);
            }
        }
    }

    public void OnTriggerStay2D(Collider2D t)
    {
        // Only a change of object counts, so staying inside the same wall calls SwitchDirection
        // once. lastCollision updates for every tag, so touching another object and coming back
        // re-arms the turn.
        if (t.gameObject != lastCollision){
            lastCollision = t.gameObject;
            switch (t.gameObject.tag)
            {
                case "Wall":
                    {
                        // Only the basic enemy type is handled; any other setting logs
                        // enemyTypeNotValid instead of turning.
                        if (basic)
                        {
                            enemy.gameObject.GetComponent<Enemy>().SwitchDirection();
                        }
                        else { Debug.LogError(enemyTypeNotValid); }
                        break;
                    }
                case "Floor":
                    {
                        if (basic)
                        {
                            enemy.gameObject.GetComponent<Enemy>().SwitchDirection();
                        }
                        else { Debug.LogError(enemyTypeNotValid); }
                        break;
                    }
                case "Spike":
                    {
                        if (basic)
                        {
                            enemy.gameObject.GetComponent<Enemy>().SwitchDirection();
                        }
                        else { Debug.LogError(enemyTypeNotValid); }
                        break;
                    }
            }
        }
    }
}
