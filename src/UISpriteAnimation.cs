using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays this object's Image through the sprites, one every frameTime seconds, looping while the
/// object is active.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] private Sprite[] sprites;
    [SerializeField] private float frameTime = 0.1f;
    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void Func_PlayUIAnim()
    {
        // Starts again from the first sprite.
        StopAllCoroutines();
        StartCoroutine(PlayUIAnim());
    }

    IEnumerator PlayUIAnim()
    {
        for (int frame = 0; ; frame = (frame + 1) % sprites.Length)
        {
            image.sprite = sprites[frame];
            yield return new WaitForSeconds(frameTime);
        }
    }
}
