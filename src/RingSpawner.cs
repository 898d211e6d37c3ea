using UnityEngine;

public class RingSpawner : MonoBehaviour
{
    // Dollars paid for each ring taken.
    public int reward;

    // The rings under this spawner, shown one at a time in this order.
    public GameObject[] rings;

    private int next;

    void Start()
    {
        SpawnNext();
    }

    public void SpawnNext()
    {
        // After the last ring nothing more is shown.
        if (next < rings.Length)
        {
            rings[next].SetActive(true);
            next++;
        }
    }
}
