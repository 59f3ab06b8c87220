using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the eye flags every frame. With both eyes there is no overlay, with one the overlay is 70%
/// black, and with none it is opaque black.
/// </summary>
public class EyeSystem : MonoBehaviour
{
    public Image blindnessOverlay;
    public bool leftEye = true; // Левый глаз
    public bool rightEye = true; // Правый глаз

    void Update()
    {
        // Активируем блэк-оверлей, если хотя бы один глаз потерян
        blindnessOverlay.gameObject.SetActive(!leftEye || !rightEye);

        // Устанавливаем полностью черный, если оба глаза потеряны
        if (!leftEye && !rightEye)
        {
            blindnessOverlay.color = Color.black; // Полностью черный
        }
        // Лёгкий туман, если потерян один глаз
        else if (!leftEye || !rightEye)
        {
            blindnessOverlay.color = new Color(0, 0, 0, 0.7f); // Полупрозрачно-черный
        }
    }

    // Метод для потери глаза
    public void LoseEye(bool isLeftEye)
    {
        // Nothing in this class sets an eye back to true, so the loss lasts.
        if (isLeftEye)
            leftEye = false; // Потеря левого глаза
        else
            rightEye = false; // Потеря правого глаза
    }
}
