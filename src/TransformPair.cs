/*
 * Holds a label with two Transform references, serializable by Unity.
 */
using System;
using UnityEngine;

[Serializable]
public class TransformPair
{
    public string name;
    public Transform objectToApply;
    public Transform defaultTransform;
}
