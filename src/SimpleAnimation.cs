/*
 * Gives the object a small push to the right at Start. Then, only if it is named Moving Lava Wall,
 * it moves it 0.025 units right on each pass of a loop that runs until active is cleared.
 */
using UnityEngine;
using System.Collections;

public class SimpleAnimation : MonoBehaviour
{
    public bool active = true;

    public void Start()
    {
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.03f, 0));
        StartCoroutine(SimpleAnimationCoroutine());
    }


    public IEnumerator SimpleAnimationCoroutine(){
        while (active){
            if (this.gameObject.name == "Moving Lava Wall"){
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + 0.025f, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            }
            yield return new WaitForSeconds(0.001f);
        }
    }
}
