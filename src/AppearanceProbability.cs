using UnityEngine;

/// <summary>Spawn probability settings of an infinite object.</summary>
public class AppearanceProbability : MonoBehaviour
{
}
