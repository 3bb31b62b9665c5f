/*
 * Handles Escape: a first release shows the panel, and a second release while the panel is shown
 * quits the application.
 */
using UnityEngine;

public class Escape : MonoBehaviour
{
    public GameObject panel;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(panel.activeInHierarchy)
            {
                Application.Quit();
            }
            else
            {
                panel.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Exits the same way as a second Escape release, and can be called from outside this
    /// component.
    /// </summary>
    public void Quit()
    {
        Application.Quit();
    }
}
