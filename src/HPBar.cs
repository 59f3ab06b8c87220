/*
 * Shows a fraction as an Image that fills vertically from the bottom. Start sets up the fill, and
 * SetProgress clamps the value and applies it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPBar : MonoBehaviour
{
    [SerializeField] public Image fillImage;



    private void Start()
    {
        fillImage.type = Image.Type.Filled;
        fillImage.fillMethod = Image.FillMethod.Vertical;
        fillImage.fillOrigin = (int)Image.OriginVertical.Bottom;
    }
    public void SetProgress(float value)
    {
        // Values outside 0 to 1 are clamped. For example, 1.4 fills the bar and -0.2 empties it.
        fillImage.fillAmount = Mathf.Clamp01(value);
    }
}
