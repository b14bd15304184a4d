using UnityEngine;

public class SortingLayerssss : MonoBehaviour {

    void OnEnable()
    {
        for(int i = 0; i < transform.childCount; i++)
        {
            // Lifts each child's order by 200 unless it is already 200 or more, so 50 becomes 250
            // and stays there on later enables.
            if(transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder < 200)
            {
                SpriteRenderer sr = transform.GetChild(i).GetComponent<SpriteRenderer>();
                sr.sortingOrder += 200;
            }
        }
    }
}
