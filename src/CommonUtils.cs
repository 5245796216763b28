using UnityEngine;

public class CommonUtils
{
    public static void ResetLocalPosition(GameObject go)
    {
        go.transform.localPosition = Vector3.zero;
    }
}
