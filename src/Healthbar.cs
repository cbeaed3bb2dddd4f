/*
 * Scales the bar's x by the value given, so 0.5 gives half width.
 */
using UnityEngine;

public class Healthbar : MonoBehaviour
{   
    public Transform bar;

    //set healthbar size
    public void SetSize(float sizeNormalized)
    {
        bar.localScale = new Vector3(sizeNormalized, 1f);
    }
}
