using UnityEngine;

/// <summary>
/// Removes this object as soon as the weapon level is exactly 2.
/// </summary>
public class damageDestroy : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        //레벨 1,2는 3레벨 이미지 삭제
        if (Inventory.weaponOwned == 2)
            Destroy(gameObject);
	
	}
}
