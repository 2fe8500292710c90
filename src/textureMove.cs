using UnityEngine;

public class textureMove : MonoBehaviour
{
    public float scrollSpeed = 0.5f;
    public Renderer rend;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Offset grows with game time without wrapping, so the texture must repeat to scroll
        // smoothly.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
