/*
 * Checks that the bar clamps assigned values into 0 to 1 and that the fill and thumb follow the
 * value.
 */
using UnityEngine;
using Xunit;

public class MyProgressBarTests
{
    [Fact]
    public void ValueIsClampedAndMovesFillAndThumb()
    {
        MyProgressBar bar = new GameObject("Bar").AddComponent<MyProgressBar>();
        bar.fore = new GameObject("Fore").AddComponent<SpriteRenderer>();
        bar.thumb = new GameObject("Thumb").AddComponent<SpriteRenderer>();

        bar.value = 1.5f;
        Assert.Equal(1f, bar.value);
        bar.value = -0.5f;
        Assert.Equal(0f, bar.value);
        // At 0.25, the fill's x scale and the thumb's local x both equal the value, and the fill's
        // y scale stays 1.
        bar.value = 0.25f;
        Assert.Equal(0.25f, bar.fore.transform.localScale.x);
        Assert.Equal(1f, bar.fore.transform.localScale.y);
        Assert.Equal(0.25f, bar.thumb.transform.localPosition.x);
    }
}
