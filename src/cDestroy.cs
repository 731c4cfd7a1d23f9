/*
 * Destroys its GameObject 0.1 seconds after fDestroyTime elapses from Start; a value of zero or
 * less schedules nothing.
 */
using UnityEngine;

public class cDestroy : MonoBehaviour
{
    [SerializeField]
    private float fDestroyTime = 0.0f;
    // Use this for initialization
    void Start()
    {
        if(fDestroyTime > 0.0f)
            Invoke("OnDestroy", fDestroyTime);

    }

    void OnDestroy()
    {
        Object.Destroy(gameObject, 0.1f);
    }

}
