/*
 * Kills the linked Enemy when the Player collides with this object, taking the enemy from the
 * parent when enemyIsParent is set or from the assigned field otherwise.
 */
using UnityEngine;

public class EnemyWeakPoint : MonoBehaviour {

    public GameObject enemy;
    public bool enemyIsParent;

    public void Start()
    {
        if (enemyIsParent)
        {
            enemy = transform.parent.gameObject;
        }
        else
        {
            if (enemy == null)
            {
                Debug.LogError("Enemy GameObject not set.");
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("Player"))
        {
            StartCoroutine(enemy.GetComponent<Enemy>().Death());
        }
    }
}
