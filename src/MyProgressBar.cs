/*
 * Drives a sprite progress bar from a value clamped to 0..1. The fore sprite is scaled on x to
 * that value and the optional thumb is moved to that x. So 1.5 is stored and drawn as 1, and 0.3
 * gives a scale of 0.3.
 */
using UnityEngine;

public class MyProgressBar : MonoBehaviour
{
    public SpriteRenderer back;
    public SpriteRenderer fore;
    public SpriteRenderer thumb;
    private float Value = 0f;
    public float value
    {
        get
        {
            return Value;
        }
        set
        {
            Value = value;
            if (Value > 1f)
            {
                Value = 1f;
            }
            else if (Value < 0)
            {
                Value = 0;
            }
            fore.transform.localScale = new Vector3(Value, 1, 1);
            if (thumb != null)
            {
                thumb.transform.localPosition = new Vector3(Value, 0, 0);
            }
        }
    }
}
