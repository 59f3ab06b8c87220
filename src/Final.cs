/*
 * Sets the time scale back to 1, which pausing and death set to 0, then loads the Start scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Final : MonoBehaviour
{
   public void BackToMenu()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Start");
    }
}
