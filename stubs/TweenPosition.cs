// Stand-in for NGUI's TweenPosition: while enabled it moves its object from `from` to `to` over `duration` seconds.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float factor;

    void Update()
    {
        factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
        transform.position = Vector3.Lerp(from, to, factor);
    }
}
