using UnityEngine;

public class cupChange : MonoBehaviour
{
    public GameObject Cup2;

    public static cupChange _cupChange;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a child named exactly "cup2", or Start throws.
        Cup2 = transform.Find("cup2").gameObject;
    }
   
}
