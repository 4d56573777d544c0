/*
 * Shows or hides groups of objects on a bike model (drones, speed boosters, head-start and mega
 * head-start boosters), each held in its own array and switched as a whole by a matching method.
 */
using UnityEngine;
using RGSK;

public class BikeDummy: MonoBehaviour {

    public BikeType bikeType;

    public GameObject[] drones;

    public GameObject[] speedBoosters;

    public GameObject[] headStartBoosters;

    public GameObject[] megaHeadStartBoosters;

    /// <summary>
    /// Sets every drone object to the same state; an empty array does nothing, and a null entry
    /// throws.
    /// </summary>
    public void ActivateDrones(bool activate)
    {
        for (int i = 0; i < drones.Length; i++)
        {
            drones[i].SetActive(activate);
        }
    }

    public void ActivateSpeedBoost(bool activate)
    {
        for (int i = 0; i < speedBoosters.Length; i++)
        {
            speedBoosters[i].SetActive(activate);
        }
    }

    public void ActivateHeadStart(bool activate)
    {
        for (int i = 0; i < headStartBoosters.Length; i++)
        {
            headStartBoosters[i].SetActive(activate);
        }
    }

    public void ActivateMegaHeadStart(bool activate)
    {
        for (int i = 0; i < megaHeadStartBoosters.Length; i++)
        {
            megaHeadStartBoosters[i].SetActive(activate);
        }
    }

}
