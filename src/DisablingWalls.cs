/*
 * Counts hits on a wall. remainingCracks is reset to cracks on enable, and minusOneCrack
 * deactivates the wall once it reaches zero or below.
 */
using UnityEngine;

public class DisablingWalls : MonoBehaviour
{
    public int cracks;
    int remainingCracks;
    // Start is called before the first frame update
    void Start()
    {
        remainingCracks = cracks;
    }

    private void OnEnable()
    {
        remainingCracks = cracks;
    }

    public void minusOneCrack()
    {
        remainingCracks--;
        if (remainingCracks <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }

}
