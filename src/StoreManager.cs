/*
 * Makes the StoreManager whose Start ran last reachable through the static instance field.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class StoreManager : MonoBehaviour
{
    public static StoreManager instance;  
  
   
    void Start()
    {
        instance = this;

       

    }

    void Update()
    {       
    }   
            
}
