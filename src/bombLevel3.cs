using UnityEngine;

public class bombLevel3 : MonoBehaviour {

public bool control;

    // Use this for initialization
        
    void Awake () {
        if (Inventory.weaponOwned == 3)
            renderer.enabled = true;
	}


    // Update is called once per frame
    void Update () {

        if (Inventory.weaponOwned == 3 && !control)
            change();
      
	}

    //레벨 3에서는 붉은 색 폭탄으로
    public virtual void change(){
        renderer.enabled = true;
        // Marks change as done so that Update calls it only once per object.
        control = true;
    }
}
