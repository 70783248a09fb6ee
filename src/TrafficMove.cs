using SWS;
using UnityEngine;

public class TrafficMove : MonoBehaviour
{
    public float maxRange; // расстояние, после превышения которого, объект делается неактивным
    private float distance;
    private Transform player;
    private Transform myTrans;
    private bool calcDist; // расчет нужно делать не каждый кадр, а через один
    private splineMove sm;
    private GameObject child;
    public float maxRangeX2; //квадрат расстояния maxRange
    private bool isShown = true;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        myTrans = transform;
        sm = GetComponent<splineMove>();
        child = myTrans.GetChild(0).gameObject;
        maxRangeX2 = maxRange * maxRange;
    }

    void Update()
    {
        // Distance is checked every other frame, so switching may lag one frame.
        calcDist = !calcDist;

        // игрок находится ближе чем maxRange?
        if (calcDist)
        {
            // Squared distances avoid a square root; maxRangeX2 is recomputed in Start,
            // overwriting any inspector value.
            if ((player.position - myTrans.position).sqrMagnitude < maxRangeX2)
            {
                if (isShown == false)
                {
                    sm.Resume();
                    child.SetActive(true);
                    isShown = true;
                }
            }
            else
            {
                if (isShown)
                {
                    // isShown makes pausing and hiding happen once per crossing of maxRange,
                    // not every check.
                    sm.Pause(600);
                    child.SetActive(false);
                    isShown = false;
                }
            }
        }
    }
}
