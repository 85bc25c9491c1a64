using UnityEngine;

/// <summary>
/// Removes this object once Inventory.maxBombs equals exactly 4.
/// </summary>
public class moreBombsDestroy : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        //분수 아이템 작동시 최대 폭탄 개수 보여주는 이미지 파괴
        if (Inventory.maxBombs == 4)
            Destroy(gameObject);
	
	}
}
