/*
 * Runs the start menu. The disclaimer panel shows first, and a coroutine switches to the menu
 * after two seconds. Button methods then show exactly one of the menu, bindings or us panels, quit
 * the application, or load the Floor 1 scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManage : MonoBehaviour
{
    [SerializeField] private GameObject disclamer;
    [SerializeField] private GameObject menu;
    [SerializeField] private GameObject bindings;
    [SerializeField] private GameObject us;

    void Start()
    {
        disclamer.SetActive(true);
        menu.SetActive(false);
        bindings.SetActive(false);
        us.SetActive(false);
        // If a button shows another panel during the first two seconds, the coroutine still calls
        // ShowMenu when it finishes and switches back to the menu.
        StartCoroutine(DelayMenu());
    }

    IEnumerator DelayMenu()
    {
        yield return new WaitForSeconds(2f);
        ShowMenu();
    }
    
    public void ShowMenu()
    {
        disclamer.SetActive(false);
        menu.SetActive(true);
        bindings.SetActive(false);
        us.SetActive(false);
    }
    public void ShowUs()
    {
        disclamer.SetActive(false);
        menu.SetActive(false);
        bindings.SetActive(false);
        us.SetActive(true);
    }
    public void ShowBindings()
    {
        disclamer.SetActive(false);
        menu.SetActive(false);
        bindings.SetActive(true);
        us.SetActive(false);
    }
    public void Exit()
    {
        // Application.Quit has no effect when running inside the Unity Editor.
        Application.Quit();
    }

    public void Play()
    {
        SceneManager.LoadScene("Floor 1");
    }
    private void OnDestroy()
    {
        StopAllCoroutines();
    }
}
