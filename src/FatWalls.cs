/*
 * Every 24 seconds, starting after one second, sets this wall's height scale to 0.1 while any of
 * the three fatFactor objects is active in the hierarchy, and back to 1 otherwise. The L flag,
 * checked before R, picks which pair of stored local positions is used. With neither flag set, the
 * position is left unchanged.
 */
using UnityEngine;

public class FatWalls : MonoBehaviour
{
    public GameObject fatFactor;
    public GameObject fatFactor2;
    public GameObject fatFactor3;
    public bool L;
    public bool R;
    public Vector3 LNPosition;
    public Vector3 LSPosition;
    public Vector3 RNPosition;
    public Vector3 RSPosition;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("chekFactor", 1, 24);
    }

    void chekFactor()
    {
        if(fatFactor.activeInHierarchy || fatFactor2.activeInHierarchy || fatFactor3.activeInHierarchy)
        {
            // Only the y scale changes; x and z keep their current values.
            transform.localScale = new Vector3(transform.localScale.x, 0.1f, transform.localScale.z);
            if(L)
            {
                transform.localPosition = LSPosition;
            }
            else if (R)
            {
                transform.localPosition = RSPosition;
            }
        }
        else
        {
            transform.localScale = new Vector3(transform.localScale.x, 1f, transform.localScale.z);
            if (L)
            {
                transform.localPosition = LNPosition;
            }
            else if (R)
            {
                transform.localPosition = RNPosition;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
