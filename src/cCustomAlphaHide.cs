using UnityEngine;


public class cCustomAlphaHide : MonoBehaviour
{
    public float AlphaSpeed = 1f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
