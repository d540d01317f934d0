/*
 * On start, treats its Text's content as a key and swaps in the localized value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LocalizationText : MonoBehaviour
{
    void Start()
    {
       string key = GetComponent<Text>().text;
       GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
       
    }
}
