using UnityEngine;

//레벨 3 뱀서 상태에서 플레이어가 평범한 피해를 당했을 때 읽히는 이미지를 파괴
public class noDamageDestroy : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Removed once weapon level 3 is owned, checked every frame.
        if (Inventory.weaponOwned == 3)
            Destroy(gameObject);
	
	}
}
