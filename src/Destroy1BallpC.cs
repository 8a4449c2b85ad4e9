/*
 * Every pC seconds arms one removal. The next OnCollisionStay call deactivates at most one
 * touching object tagged Ball that is not named Bin, and only while the player's selection list is
 * empty. The list is the same instance as SelectBalls.selectedBalls, so changes made there are
 * seen here.
 */
using System.Collections.Generic;
using UnityEngine;

public class Destroy1BallpC : MonoBehaviour
{
    public float pC;

    bool onColDest;
    // Start is called before the first frame update
    List<GameObject> listOfObToDestroy = new List<GameObject>();

    void Start()
    {
        listOfObToDestroy = GameObject.Find("Player").GetComponent<SelectBalls>().selectedBalls;
        InvokeRepeating("ActiveDestroy", pC, pC);
        
    }

    void Update()
    {
        
    }

    void ActiveDestroy()
    {
        onColDest = true;
    }

    void OnCollisionStay(Collision collisionInfo)
    {
        
        if (onColDest)
        {
            // The flag is cleared before the list is checked, so a tick that falls during a
            // selection is used up without removing anything.
            onColDest = false;
            if (listOfObToDestroy.Count == 0)
            {
                foreach (ContactPoint contact in collisionInfo.contacts)
                {
                    if ((contact.otherCollider.tag == "Ball") && (contact.otherCollider.name != "Bin"))
                    {
                        if ((contact.otherCollider.GetComponent<Ball>().selected == false) || (contact.otherCollider.GetComponent<Ball>().isToBeDestroy == false) || (contact.otherCollider.GetComponent<Ball>().isToBeDestroy == false))
                        {
                            contact.otherCollider.gameObject.SetActive(false);
                            break;
                        }
                    }
                }
            }
        }
    }

}
