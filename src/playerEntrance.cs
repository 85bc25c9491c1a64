using UnityEngine;
using System.Collections;

public class playerEntrance : MonoBehaviour {

    public BoxCollider2D myCollider;
    //마을 엔트런스 스크립트. 주민들이 죽으면 player이동

    // Use this for initialization
    public virtual IEnumerator Start ()
    {
        // Sprite and collider stay off for 2 seconds before the Bounce animation plays.
        yield return new WaitForSeconds(2);
        renderer.enabled = true;
        animation.Play("Bounce");
        myCollider = (BoxCollider2D)gameObject.GetComponent(typeof(BoxCollider2D));
        myCollider.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (GameBoard.playerDead == true)
        {
            myCollider.enabled = false;
            StartCoroutine(playerMove());
        }
	
	}

    //모든 플레이어가 사망할 시, 마을 입구로 이동
    public virtual IEnumerator playerMove()
    {
        yield return new WaitForSeconds(2.5f);

        // Fixed gate position in world units, reached 2.5 seconds after the move starts.
        transform.position = new Vector2(290, -250);
    }
}
