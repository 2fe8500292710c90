/*
 * Picks a random color and sprite at start. It moves along local z at speed until nailCtr sets
 * stickmove, and destroys itself once its local y is below -0.185.
 */
using UnityEngine;

public class stickCtr : MonoBehaviour
{
    public float speed;
    public bool stickmove;
    public Color[] clr;
    public Sprite[] spr;

    private void Start()
    {
        GetComponent<SpriteRenderer>().color = clr[Random.Range(0, clr.Length)];
        GetComponent<SpriteRenderer>().sprite = spr[Random.Range(0, spr.Length)];
    }

    void Update()
    {
        if (!stickmove)
            transform.Translate(0, 0, speed * Time.deltaTime);

        if (transform.localPosition.y < -0.185f)
            Destroy(gameObject);
    }
}
