using UnityEngine;

/// <summary>Placement rules of an infinite object.</summary>
public class AppearanceRules : MonoBehaviour
{
}
