using UnityEngine;

/// <summary>
/// Flamethrower held on the left mouse button. It burns the player's own blood while held.
/// </summary>
public class Shooting : MonoBehaviour
{
    [SerializeField] private AudioSource shooting;
    [SerializeField] private GameObject flamethrower;
    [SerializeField] private PlayerStats stats;
    [SerializeField] private float ammoExpense = 0.1f; // Стоимость 
    private bool isShooting; // Флаг для отслеживания стрельбы
    private HandsManager handsManager; // Ссылка на HandsManager

    void Start()
    {
        handsManager = GetComponent<HandsManager>(); // Получаем ссылку на HandsManager
    }

    void Update()
    {
        // Проверка нажатия нужной кнопки
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            isShooting = true;
            StartShooting();
        }

        // Проверка отпускания кнопки
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            isShooting = false;
            StopShooting();
        }

        // Если стреляем, вычитаем патроны
        if (isShooting)
        {
            // Cost is per second. At 0.1, ten seconds of firing costs 1 of 5 blood.
            stats.MinusHP(ammoExpense * Time.deltaTime);
        }
    }

    private void StartShooting()
    {
        flamethrower.SetActive(true);
        // HandsManager must be on this same object.
        handsManager.SetActiveMode(); // Активируем соответствующий HandsManager
        shooting.Play();
    }

    private void StopShooting()
    {
        flamethrower.SetActive(false); // Отключаем огнемет
        handsManager.SetIdleMode(); // Возвращаемся к режиму Idle
    }
}
